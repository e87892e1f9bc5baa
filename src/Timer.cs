/*
 * Measures elapsed level time in seconds from a start mark, minus any time spent paused, and can
 * report periodic ticks. StartTimer sets the mark, pause and resume bracket pauses, and Increment
 * and Decrement shift the mark. The getters compute a new value only while the timer is started
 * and not paused. Otherwise they return the last computed value, which is -1 before any
 * computation.
 */
using UnityEngine;

public class Timer : MonoBehaviour {

    public bool isStarted;
    public bool isPaused;

    private float timeDelay;
    private double start = -1;
    private double startTime = -1;
    private double seconds = -1;
    private double start_paused_seconds = -1;
    private double paused_seconds = -1;

    public void reset()
    {
        isStarted = false;
        start_paused_seconds = 0;
        paused_seconds = 0;
        isPaused = false;

        start = Time.timeSinceLevelLoad;
        startTime = 0;
    }


    public void Stop()
    {
        reset();
        isPaused = false;
        isStarted = false;
    }

    public void StartTimer()
    {
        // Calling StartTimer on a running timer does nothing, so it cannot restart the count.
        if (isStarted)
        {
            return;
        }

        reset();

        startTime = 0;
        start = Time.timeSinceLevelLoad;
        isStarted = true;
        isPaused = false;
    }

    public void pause()
    {
        start_paused_seconds = Time.timeSinceLevelLoad;
        isPaused = true;
    }

    public void resume()
    {
        isPaused = false;
        // For example, pausing at 10 s and resuming at 14 s adds 4 s, which elapsed time then
        // subtracts.
        paused_seconds += Time.timeSinceLevelLoad - start_paused_seconds;
    }

    public void SetTimeDuration(float t)
    {
        timeDelay = t;
    }

    /// <summary>
    /// Moving start forward shortens elapsed time. If start passes the current time, the timer
    /// resets, and a started timer goes on running from there.
    /// </summary>
    public void Increment(float t)
    {
        start += t;
        if (start > Time.timeSinceLevelLoad)
        {
            bool wasStarted = isStarted;
            reset();
            isStarted = wasStarted;
        }
    }

    public void Decrement(float t)
    {
        // Moving start back lengthens elapsed time. If start falls below 0, the timer resets, and
        // that also stops it.
        start -= t;

        if (start < 0)
            reset();
    }

    public int GetElapsedTime()
    {
        if (!isPaused && isStarted)
        {
            seconds = (Time.timeSinceLevelLoad - start - paused_seconds);
            return (int)seconds;
        }

        return (int)seconds;
    }

    public float GetElapsedSeconds()
    {

        if (!isPaused && isStarted)
        {
            seconds = (Time.timeSinceLevelLoad - start - paused_seconds);
            return (float)seconds;
        }

        return (float)seconds;
    }

    public bool Toggle()
    {
        if (!isPaused && isStarted)
        {
            seconds = (Time.timeSinceLevelLoad - start - paused_seconds);
            // Reports true at most once per timeDelay seconds. With timeDelay 5, a poll at 4.9
            // returns false and one at 5.1 returns true and sets startTime to 5.1. The next true
            // then needs 10.1 or later.
            if (seconds - startTime >= timeDelay)
            {
                startTime = seconds;
                return true;
            }

            return false;
        }

        return false;
    }
}

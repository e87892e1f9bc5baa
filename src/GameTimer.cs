using UnityEngine;

/// <summary>
/// Countdown bar drawn with OnGUI. Its width shrinks by shrinkPerSecond pixels per unpaused second
/// since start.
/// </summary>
public class GameTimer:MonoBehaviour{
	
	private bool isStarted = false;

	public bool  isPaused = false;
	
	private float timeDelay;
	
	private double start = -1;
	
	private double startTime = -1;
	
	private double seconds = -1;
	
	private double start_paused_seconds = -1;
	
	private double paused_seconds = -1;
	
	private	float shrinkPerSecond;
	
	public Texture2D texture_gameplay_timebar_clock;
	public Texture2D texture_gameplay_timebar;
	public Texture2D texture_gameplay_timerbar_back;
	
	private Rect timebar_rect ;
	
	/// <summary>
	/// Loads the textures in Awake, as Unity allows no resource loading in a component's
	/// constructor.
	/// </summary>
	void Awake(){
		texture_gameplay_timebar_clock = (Texture2D) Resources.Load("GamePlay/timebar_clock", typeof(Texture2D));
		texture_gameplay_timebar = (Texture2D) Resources.Load ("GamePlay/timebar", typeof(Texture2D));
		texture_gameplay_timerbar_back = (Texture2D) Resources.Load ("GamePlay/timebar_back", typeof(Texture2D));
		timebar_rect = new Rect (Utils.getX(525), Utils.getY(25), Utils.getX(texture_gameplay_timebar.width), Utils.getY(texture_gameplay_timebar.height));
	}
	
	// method which resets the start time to the current time
	public	void ResetTime(){
		timebar_rect.width = Utils.getX(texture_gameplay_timebar.width);
		start = Time.timeSinceLevelLoad;
	}

	void OnGUI(){
		GUI.depth = 2;
		DrawBackground(520, 20, texture_gameplay_timerbar_back,-5,-5);
		DrawTimeBarBackground (525, 25, texture_gameplay_timebar, -5,-5);
		DrawBackground(445, 0, texture_gameplay_timebar_clock, -10,-10);
	}

	void DrawBackground(float x, float y, Texture2D texture_, float offsetX, float offsetY){
		
		offsetX = texture_.width * (offsetX/100);
		offsetY = texture_.height * (offsetY/100);
		
		GUI.DrawTexture(new Rect(Utils.getX(x), Utils.getY(y),Utils.getX(texture_.width), Utils.getY(texture_.height+ offsetY)), texture_ );
	}
	
	void DrawTimeBarBackground(float x, float y, Texture2D texture_, float offsetX, float offsetY){
		
		offsetX = Utils.getX(texture_.width) * (offsetX/100);
		offsetY = Utils.getY(texture_.height) * (offsetY/100);
		if(!isPaused && isStarted)
			timebar_rect.width =Utils.getX(texture_gameplay_timebar.width) - (Utils.getX(shrinkPerSecond)*(float)(Time.timeSinceLevelLoad - start - paused_seconds));
		GUI.DrawTexture(timebar_rect, texture_ );
	}

	
	public void reset(){
		ResetTime ();
		isStarted = false;
		isPaused = false;
		start_paused_seconds = 0;
		paused_seconds = 0;
		start = Time.timeSinceLevelLoad;
		startTime = 0;
	}
	
	
	// method which starts the timer
	public	void StartTime(){
		reset ();
		startTime = 0;
		start = Time.timeSinceLevelLoad;
		isStarted = true;
	}
	
	// method which pauses the timer
	public void Pause(){
		// Pause and Resume must be paired: a second Pause overwrites the start mark, and Resume
		// without Pause adds the time since the last mark.
		start_paused_seconds = Time.timeSinceLevelLoad;
		isPaused = true;
	}
	
	// method which resumes the timer
	public void Resume(){
		isPaused = false;
		paused_seconds += (Time.timeSinceLevelLoad - start_paused_seconds);
	}
	
	// method to set the timer delay
	public void SetTimeDuration(float t){
		timeDelay = t;
		// A duration of zero makes this divide by zero, giving an infinite rate.
		shrinkPerSecond = texture_gameplay_timebar.width / timeDelay;
	}
	
	// increment the timer delay time
	public void Increment(float t){
		start = start + t;
		// Adding time moves start later, so less time has elapsed. If start would move past now,
		// the whole timer resets, and a started timer goes on running from there.
		if(start > Time.timeSinceLevelLoad){
			bool wasStarted = isStarted;
			reset();
			isStarted = wasStarted;
		}
	}
	
	// decrement the timer delay time
	public void Decrement(float t){
		start = start - t;
		if(start < 0){
			reset();
		}
	}
	
	// method which returns the elapsed time since start
	public int GetElapsedTime(){
		if(!isPaused){
			seconds = Time.timeSinceLevelLoad - start - paused_seconds;
			return (int)seconds;
		}
		// While paused, returns the value cached by the last unpaused call.
		return (int) seconds;
	}
	
	/// <summary>
	/// Returns true once each time another timeDelay seconds of unpaused time have passed since the
	/// last true.
	/// </summary>
	public bool Toggle(){
		if(!isPaused){
			seconds = Time.timeSinceLevelLoad - start - paused_seconds;
			
			if(seconds - startTime >= timeDelay){
				startTime = seconds;
				return true;
			}
			
			return false;
		}
		return false;
	}
	
	
	
}

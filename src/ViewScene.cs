/*
 * Plays an intro scene. After 5 s the tiger jumps and then hisses, and the panther sound plays at
 * 6 s. GamePlay loads as soon as the tiger has no animation playing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ViewScene : MonoBehaviour {
	public GameObject Tiger;
	public AudioClip pantherSound;
	// Use this for initialization
	void Start () {
		if (PlayerPrefs.GetInt (GameConstants.remove_Ads_Preference_Tag) !=1) {
		}
		StartCoroutine(TigerAttack());
		StartCoroutine(PlayPantherSound());
	}
	
	// Update is called once per frame
	void Update () {
		// This check runs from the first frame, so if the tiger has no animation playing at start,
		// GamePlay loads at once.
		if(!Tiger.animation.isPlaying)
		{
		Application.LoadLevel("GamePlay");
		}
	}
	IEnumerator TigerAttack()
	{
		yield return new WaitForSeconds(5);
		Tiger.animation.PlayQueued("Jump_Attack2",QueueMode.PlayNow);
		// CompleteOthers starts Hiss2 only after the jump attack finishes.
		Tiger.animation.PlayQueued("Hiss2",QueueMode.CompleteOthers);
	}
	IEnumerator PlayPantherSound()
	{
		yield return new WaitForSeconds(6);
		Camera.main.audio.PlayOneShot(pantherSound);
	}
}

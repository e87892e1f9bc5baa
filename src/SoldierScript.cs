/*
 * Handles a soldier's death when its attack button is pressed. Start hooks the button's TouchDown
 * event and zeroes the static counters. The handler spawns blood, plays the gorilla's attack and
 * the soldier's death, slows time to 0.4, hides controls, adds 15 to the saved score and shows a
 * floating popup. AnimationButtonDelay restores time, cameras and controls afterwards. Update
 * copies the saved score into scoretext every frame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SoldierScript : MonoBehaviour {
	public GameObject BeetAnimationButton;
	public Camera MainCam;
	public Camera cam2;
	public GameObject Blood;
	public GameObject GorrilaObject;
	public static bool pressed;
	public GameObject scoreObject;
	public GameObject hintBtn;
	/// <summary>
	/// Points for one kill, used by both the saved score and the popup.
	/// </summary>
	private int score = 15;
	
	public AudioClip deadSound;
	public AudioClip AttackSound;
	public TextMesh scoretext;
	public static int killMade;
	public static int soldierHitCounts = 0;

	
	void Start () {
		// If several soldiers hold the same button, each receives the press, but only the first
		// one acts because of the static killMade check.
		BeetAnimationButton.GetComponent<DialogButton>().TouchDown_Click_Event+= BeetAnimationButtonAction;
		soldierHitCounts = 0;
		killMade = 0;

	}
	void BeetAnimationButtonAction(GameObject obj)
	{
		// killMade is static and shared. After one kill sets it to 1, every soldier ignores
		// further presses until the next scene load clears it in Start.
		if (SoldierScript.killMade == 0) {
			
			pressed = true;
			this.gameObject.tag = "Untagged";
			GorrilaObject.transform.LookAt (this.gameObject.transform);
			// Turns off the BoxCollider on the third child, index 2.
			this.gameObject.transform.GetChild (2).GetComponent<BoxCollider> ().enabled = false;
			GameObject.Find ("JumpButton").GetComponent<DialogButton> ().enabled = false;
			GameObject.Find ("JumpButton").renderer.enabled = false;
			
			// The close-up camera is used only when HomeEntranceChek is not 1.
			// AnimationButtonDelay later enables MainCam and disables cam2 either way.
			if (GorrilaCollisionScript.HomeEntranceChek != 1) {
				MainCam.enabled = false;
				cam2.enabled = true;
			}
			
			GameObject blood = (GameObject)
				Instantiate (Blood,
			            this.gameObject.transform.GetChild (0).position,
			            this.gameObject.transform.GetChild (0).rotation);
			Destroy (blood, 2f);
			GorrilaObject.animation.Play ("attack_shootreload");
			Time.timeScale = 0.4f;
			
			// The gorilla's controller, the soldier's path following and its parent collider are
			// disabled here. Only the gorilla's controller is enabled again later.
			GorrilaObject.GetComponentInParent<Gorrila> ().enabled = false;
			this.gameObject.GetComponentInParent<Way_Points> ().enabled = false;
			this.gameObject.GetComponentInParent<BoxCollider> ().enabled = false;
			
			this.gameObject.animation.Play ("Daying_on_belt");
			StartCoroutine (AnimationButtonDelay ());
			
			soldierHitCounts = 1;
			BeetAnimationButton.GetComponent<DialogButton> ().enabled = false;
			BeetAnimationButton.renderer.enabled = false;
			hintBtn.SetActive (false);
			DisplayTextOnCollision ();
			Camera.main.audio.PlayOneShot (deadSound);
			Camera.main.audio.PlayOneShot (AttackSound);
			// Adds the private score field, 15, straight to the saved score; the floating text
			// shows the same field.
			PlayerPrefs.SetInt ("scoreValue", (PlayerPrefs.GetInt ("scoreValue") + score));
			scoretext.text=PlayerPrefs.GetInt("scoreValue").ToString();
			PlayerPrefs.Save ();
			Debug.Log ("ninja Score is : " + PlayerPrefs.GetInt ("scoreValue").ToString ());
			killMade = 1;
		}
	}
	
	
	IEnumerator AnimationButtonDelay() {
		// WaitForSeconds counts scaled time. At the 0.4 time scale, this 3 second wait lasts about
		// 7.5 real seconds.
		yield return new WaitForSeconds(3f);
		Debug.Log("Time Scale Will Become 1");
		Time.timeScale = 1;
		MainCam.enabled = true;
		cam2.enabled = false;
		
		GorrilaObject.GetComponentInParent<Gorrila>().enabled = true;
		BeetAnimationButton.GetComponent<DialogButton> ().enabled = true;
		GameObject.Find ("JumpButton").renderer.enabled = true;
		GameObject.Find ("JumpButton").GetComponent<DialogButton> ().enabled = true;
		// Zeroes the gorilla's local rotation, undoing the LookAt toward the soldier.
		GorrilaObject.gameObject.transform.localEulerAngles=Vector3.zero;
		// The hint button comes back only when the saved Level is not 0.
		if(PlayerPrefs.GetInt("Level")!=0){
			hintBtn.SetActive (true);
		}
	}
	void DisplayTextOnCollision()
	{
		GameObject popup = (GameObject)Instantiate (scoreObject, scoreObject.transform.position, scoreObject.transform.rotation);
		popup.renderer.enabled = true;
		TextMesh popupText = popup.GetComponent<TextMesh> ();
		popupText.text = score.ToString ();
		// The popup grows to 0.4 scale in 0.3 s. It drifts right by 0.1 to 0.9 units and up 1 unit
		// over 1 s while fading out, and Destroy removes it after 2 s.
		iTween.ScaleTo (popup, iTween.Hash ("x", 0.4f, "y", 0.4f, "time", 0.3f, "easetype", iTween.EaseType.easeOutBack));
		iTween.MoveTo (popup, iTween.Hash ("x", popup.transform.position.x + UnityEngine.Random.Range (1f, 9f) / 10, "y", popup.transform.position.y + 1f, "time", 1f, "easetype", iTween.EaseType.easeOutBack));
		iTween.FadeTo (popup, iTween.Hash ("alpha", 0, "time", 1f));
		Destroy (popup, 2f);

	}
	
	void Update(){
		// Reads PlayerPrefs every frame, so the text also follows changes to the score made by
		// other scripts.
		scoretext.text=PlayerPrefs.GetInt("scoreValue").ToString();

	}
}

/*
 * Drives the tutorial's tap hints. Each left click is raycast from the cached camera, and the hit
 * collider's name decides the reaction. Hint objects get hidden. SkipText saves "tutorial" as 1
 * and loads GamePlay. AimTouch shows the bow and joystick hints and disables the attack button's
 * collider 0.2 s later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TutorialScript : MonoBehaviour {
	public GameObject cameraObject;
	private Camera cam;
	public GameObject AimAttckButton;
	public GameObject JoyTouch;
	public GameObject BowTouch;
	// Use this for initialization
	void Start () {
		// The rays use this cached camera rather than Camera.main.
		cam =  cameraObject.camera;
	}
	
	// Update is called once per frame
	void Update () {
		
		// Each block casts its own ray from the click position and acts only when the hit collider
		// has its one name.
		if (Input.GetMouseButtonDown (0)) {
			RaycastHit hit;
			Ray ray = cam.ScreenPointToRay (Input.mousePosition);
			if (Physics.Raycast (ray, out hit)) {
				if(hit.collider.name == "JoystickTouch"){
					hit.collider.gameObject.SetActive(false);
				}
			}
		}
		if (Input.GetMouseButtonDown (0)) {
			RaycastHit hit;
			Ray ray = cam.ScreenPointToRay (Input.mousePosition);
			if (Physics.Raycast (ray, out hit)) {
				if(hit.collider.name == "SkipText"){
					Debug.Log("Load Level here");
					PlayerPrefs.SetInt("tutorial",1);
					PlayerPrefs.Save();
					Application.LoadLevel("GamePlay");
				}
			}
		}
		if (Input.GetMouseButtonDown (0)) {
			RaycastHit hit;
			Ray ray = cam.ScreenPointToRay (Input.mousePosition);
			if (Physics.Raycast (ray, out hit)) {
				if(hit.collider.name == "AimTouch"){
					BowTouch.SetActive(true);
					hit.collider.gameObject.SetActive(false);
					JoyTouch.SetActive(true);
					StartCoroutine(disableAimAttackButton());
				}
			}
		}
		if (Input.GetMouseButtonDown (0)) {
			RaycastHit hit;
			Ray ray = cam.ScreenPointToRay (Input.mousePosition);
			if (Physics.Raycast (ray, out hit)) {
				if (hit.collider.name == "BowTouch") {
					hit.collider.gameObject.SetActive (false);

				}
			}
		}
		if (Input.GetMouseButtonDown (0)) {
			RaycastHit hit;
			Ray ray = cam.ScreenPointToRay (Input.mousePosition);
			if (Physics.Raycast (ray, out hit)) {
				if (hit.collider.name == "JoystickTutTouch") {
					hit.collider.gameObject.SetActive (false);
				}
			}
		}
		
	}
	
	/// <summary>
	/// Waits 0.2 s of scaled time after the aim hint is tapped before switching off the attack
	/// button's collider.
	/// </summary>
	IEnumerator disableAimAttackButton()
	{
		yield return new WaitForSeconds (0.2f);
		AimAttckButton.GetComponent<BoxCollider>().enabled=false;
		
	}
	
}

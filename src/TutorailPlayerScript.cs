/*
 * When the player enters the trigger named "ObjectivePoint-1x", shows the aim button and hides
 * that trigger. It also enables the attack button's collider, recentres the joystick and disables
 * its JoyStick script.
 */
using UnityEngine;

public class TutorailPlayerScript : MonoBehaviour {
	public GameObject AimAttckButton;
	public GameObject AimBtuuon;
	public GameObject Joystick;
	// Use this for initialization
	void Start () {
	
	}
	void  OnTriggerEnter(Collider other ){
		if (other.collider.name == "ObjectivePoint-1x") {
			AimBtuuon.SetActive (true);
			other.collider.gameObject.SetActive (false);
			AimAttckButton.GetComponent<BoxCollider>().enabled=true;
			Joystick.transform.rotation=Quaternion.identity;
			Joystick.transform.localPosition=Vector3.zero;
			Joystick.GetComponent<JoyStick>().enabled=false;
		}
		
	}
	// Update is called once per frame
	void Update () {
	
	}
}

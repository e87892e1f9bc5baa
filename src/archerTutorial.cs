/*
 * Runs the archer tutorial as a chain of steps, each started by a button touch or a timed
 * coroutine. Start hides the regular game objects, disables the help, aim and jump buttons and
 * shows the joystick prompt; touching the joystick makes the archer run along its waypoints for 8
 * s, after which the aim button is enabled. Aiming switches to the archer camera and shows the bow
 * button. The first bow shot fires an arrow, then the game objects return and the objective screen
 * replaces the tutorial.
 */
using UnityEngine;
using System.Collections;

public class archerTutorial : MonoBehaviour 
{	
	public GameObject[] disableObjects;
	public GameObject tutorialObject;
	public GameObject AimPOint;
	public GameObject tutorialArrow;
	public GameObject SpawnerPoint;
	public GameObject helpBtn;
	public GameObject AimBtn;
	public GameObject BowBtn;
	public GameObject BowBtn1;
	public GameObject jumpBtn;
	public GameObject JoystickTouchBtn;
	public GameObject ObjectiveScreen;
	public TextMesh joystickText;
	public TextMesh AimButtonText;
	public TextMesh BowText;
	public Camera mainCamera;
	public Camera ArcherCamera;
	// Use this for initialization
	void Start () 
	{
		foreach(GameObject item in disableObjects)
		{
			item.SetActive(false);
		}
		helpBtn.GetComponent<BoxCollider>().enabled = false;
		AimBtn.GetComponent<BoxCollider>().enabled = false;
		jumpBtn.GetComponent<BoxCollider>().enabled = false;
		JoystickTouchBtn.GetComponent<DialogButton>().TouchDown_Click_Event += JoystickTouchBtn_Click_Event;
		AimBtn.GetComponent<DialogButton>().TouchDown_Click_Event += AimBtn_Click_Event;
		BowBtn.GetComponent<DialogButton>().TouchDown_Click_Event += BowBtn_Click_Event;
		StartCoroutine(tutorialRoutine1());	
	}	
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	void JoystickTouchBtn_Click_Event (GameObject obj)
	{
		// The loop mode is set before Play so the run repeats while the archer follows its
		// waypoints.
		gameObject.animation["run"].wrapMode = WrapMode.Loop;
		gameObject.animation.Play("run");
		joystickText.text = " ";
		gameObject.GetComponent<Way_Points>().enabled = true;
		// Turning off the collider keeps a second touch from restarting the run and its 8 s timer.
		JoystickTouchBtn.GetComponent<BoxCollider>().enabled = false;
		StartCoroutine(tutorialRoutine2());
	}
	
	void AimBtn_Click_Event (GameObject obj)
	{
		StartCoroutine(tutorialRoutine4());
	}
	
	void BowBtn_Click_Event (GameObject obj)
	{
		StartCoroutine(tutorialRoutine5());
		// Only the first bow touch counts, so the closing steps run once.
		BowBtn.GetComponent<BoxCollider>().enabled = false;
	}
	
	IEnumerator tutorialRoutine1()
	{
		gameObject.animation.Play("idle");
		joystickText.text = "\t\tUse JoyStick\nto move your Archer";	
		yield return new WaitForSeconds(3.0f);
	}
	
	IEnumerator tutorialRoutine2()
	{
		yield return new WaitForSeconds(8.0f);
		StartCoroutine(tutorialRoutine3());
	}
	
	IEnumerator tutorialRoutine3()
	{
		gameObject.animation.Play("alert_idle");
		gameObject.GetComponent<Way_Points>().enabled =false;
		AimBtn.GetComponent<BoxCollider>().enabled = true;
		AimButtonText.text = "Use this button\nto change Aim view";
		yield return new WaitForSeconds(2.0f);
	}
	
	IEnumerator tutorialRoutine4()
	{
		mainCamera.enabled = false;
		ArcherCamera.enabled = true;
		
		AimPOint.SetActive(true);
		BowBtn.SetActive(true);
		// The aim button is turned off again so the camera switch happens once.
		AimBtn.GetComponent<BoxCollider>().enabled = false;
		gameObject.animation.Play("attack_idle");
		
		yield return new WaitForSeconds(1.0f);
		BowBtn1.SetActive(false);
		
	}
	
	IEnumerator tutorialRoutine5()
	{
		gameObject.animation.Play("attack_shootreload");
		gameObject.animation["attack_shootreload"].wrapMode = WrapMode.Once;
		
		GameObject arrow;

		arrow = Instantiate(tutorialArrow, SpawnerPoint.transform.position, SpawnerPoint.transform.rotation ) as GameObject;
		 Destroy(arrow , 0.9f);
		
		
		yield return new WaitForSeconds(1.0f);
		
		StartCoroutine(tutorialRoutine6());
	}
	
	IEnumerator tutorialRoutine6()
	{
		gameObject.animation.Play("alert_idle");
		// Together with the 1 s wait after the shot, the tutorial ends 2 s after the bow touch.
		yield return new WaitForSeconds(1.0f);
		
		// Restores the objects hidden in Start.
		foreach(GameObject item in disableObjects)
		{
			item.SetActive(true);
		}
		tutorialObject.SetActive(false);
		ObjectiveScreen.SetActive(true);
	}
}

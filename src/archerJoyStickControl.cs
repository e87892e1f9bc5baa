/*
 * Turns the archer about its vertical axis each frame by the joystick's x position; the turn is
 * not scaled by time, so an x of 1 gives 1 degree per frame.
 */
using UnityEngine;

public class archerJoyStickControl : MonoBehaviour {
	
	float finalSpeed;
	JoyStick moveJoystickArcher;
	public GameObject moveJoystickObject2;
	public static float  ArcherRotationX;
	public static float ArcherRotationZ;
	Quaternion previousRotation;

	void Start()
	{
		moveJoystickArcher = moveJoystickObject2.GetComponent<JoyStick>();
		
		ArcherRotationX = 10;
		ArcherRotationZ = 0;
		previousRotation = transform.localRotation; 
	
	}	
	void Update() 
	{
	
		transform.Rotate(0.0f, moveJoystickArcher.GetPosition().x , 0.0f);
	}
	
}

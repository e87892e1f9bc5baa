/*
 * Moves the player's CharacterController from a JoyStick. Speed is scaled by the larger stick
 * axis, turning comes from the horizontal axis, and gravity is applied by hand, with jumps coming
 * from a button event or the Jump input. The stick value and the vertical velocity choose walk,
 * run, attack or idle animations. A forward ray turns the aim point red while it lies on a target.
 * When nothing on ShipsLayer is within 15 units, every enemy found at Start stops following
 * waypoints and idles. GamePlay turns this component on and off to pause movement.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Guarantees that GetComponent&lt;CharacterController&gt; in Start finds a component.
/// </summary>
[RequireComponent(typeof(CharacterController))]
public class Gorrila : MonoBehaviour
{
	public float speed = 5;	
	public float jumpSpeed = 1; 
	public float radius = 5;
	private bool canJump = true;
	private JoyStick moveJoystick;
	public GameObject moveJoystickObject;
	public	GameObject GorrilaObject;
	private CharacterController character;
	private Vector3 moveDirection = Vector3.zero;
	private	Vector3 velocity;
	private	int enemyLayer;
	private	AudioSource mainAudioSource;
	private	DialogButton jumpButton;
	private	int hitCount;
	private	float finalSpeed;
	private float distance;
	public Sprite ArcherRedSprite;
	public Sprite ArcherGreenSprite;
	public SpriteRenderer AimPointSprite;
	/// <summary>
	/// Static, so Start clears it because it would otherwise keep its value across a scene reload.
	/// </summary>
	private static bool aimPointOnTarget = false;
	GameObject[] List_of_Animals;
	public Camera cam1;  
	public Camera cam2; 
	public int chek;
	public GameObject hunter;
	public Vector3 stuff;
	public GameObject camera;
	public AudioClip clickSound;
	private	RaycastHit hit;
	void Start()
	{
		aimPointOnTarget = false ;
		mainAudioSource = camera.GetComponent<AudioSource>();
		moveJoystick = moveJoystickObject.GetComponent<JoyStick>();
		character = GetComponent<CharacterController>();
		
		(jumpButton = GameObject.Find("JumpButton").GetComponent<DialogButton>()).TouchDown_Click_Event+=JumbButton_OnClick;
		// Turns a layer index into a bitmask with a single bit set; layer 8, for example, gives
		// 256.
		enemyLayer = 1 << LayerMask.NameToLayer("ShipsLayer");

		// Collected once, so enemies tagged after Start are not in the list.
		List_of_Animals = GameObject.FindGameObjectsWithTag("Enemy");
	}
	/// <summary>
	/// Jumps only while the move joystick is enabled, which is not the case in aim mode or while
	/// paused.
	/// </summary>
	public	void JumbButton_OnClick(GameObject sender){
      if(moveJoystick.joystickEnabled == true)
		{
			moveDirection.y = jumpSpeed;
			GorrilaObject.rigidbody.AddForce(Vector3.up * 5000);
			GorrilaObject.animation.Play("jump");
		//play Jump aninmation
		}
			
	
				
	}

	
	
	void Update()
	{
		
		Collider[] hitColider =Physics.OverlapSphere(GorrilaObject.transform.position, 15, enemyLayer);
		Debug.Log("hitColider"+hitColider.Length);
		
		// An object whose name is not listed keeps its current animation, but its Way_Points is
		// still switched off.
		if(hitColider.Length == 0)
		{
			for(int i =0 ;i< List_of_Animals.Length;i++)
			{
				
				List_of_Animals[i].gameObject.GetComponent<Way_Points>().enabled = false;
				if(List_of_Animals[i].gameObject.tag == "Enemy")
				{
					switch(List_of_Animals[i].gameObject.name)
					{
						case "LION":
							List_of_Animals[i].gameObject.animation.Play("idle");
							break;
						case "Gorilla":
							List_of_Animals[i].gameObject.animation.Play("Idle Seating");
							break;
						case "Wolf":
							List_of_Animals[i].gameObject.animation.Play("Rest");
							break;
						case "cheetahh":
						case "panther":
							List_of_Animals[i].gameObject.animation.Play("Fight Idle");
							break;
						case "Fox":
							List_of_Animals[i].gameObject.animation.Play("idle_eat");
							break;
							
					}
				}
					
			}
			
			
		}
		Vector2 joystickAxes =new Vector2( Mathf.Abs (moveJoystick.GetPosition().x),Mathf.Abs (moveJoystick.GetPosition().y));
		// For example, speed 5 with a stick of (0.3, -0.8) gives 5 × 0.8 = 4, and the negative y
		// below makes that 4 a backward move.
		finalSpeed = speed * ((joystickAxes.x > joystickAxes.y )?joystickAxes.x:joystickAxes.y);
		
		// Eases a slowed time scale back to normal by 0.03 each frame; from 0.5 it takes 17
		// frames, with the last step clamped from 1.01 to 1.
		if (Time.timeScale < 1)
		{
			Time.timeScale += 0.03f;
			if (Time.timeScale > 1)
				Time.timeScale = 1;
		}

		Vector3 thisFrameMovement = transform.TransformDirection(Vector3.forward);
		
		if (moveJoystick.GetPosition().y < 0)
			character.SimpleMove( thisFrameMovement*-finalSpeed);
		else
			character.SimpleMove( thisFrameMovement*finalSpeed);
		
		//Apply left/right movement
		
			
		transform.Rotate(0, moveJoystick.GetPosition().x, 0);
		
		if(Input.GetButtonDown("Jump"))
		{
			moveDirection.y = jumpSpeed;
			GorrilaObject.rigidbody.AddForce(Vector3.up * 5000);
			GorrilaObject.animation.Play("jump");
		}
		// Hand-applied gravity of 13 units per second squared. A positive moveDirection.y means
		// the player is still rising from a jump, and the animation checks below skip crossfades
		// while it is.
		moveDirection.y -= 13 * Time.deltaTime;
		character.Move(moveDirection * Time.deltaTime);
		
		// Stick values below 0.5 walk at 1.5 speed, reversed when moving backward. At 0.5 or more
		// the player runs, unless CheckRaycasting finds something ahead and plays Attack instead.
		if(Mathf.Abs (moveJoystick.GetPosition().y) > 0)//move backward or forward
		{
			
			if(Mathf.Abs (moveJoystick.GetPosition().y) < 0.5f)
			{
				GorrilaObject.animation["walk"].speed = (moveJoystick.GetPosition().y < 0)?-1.5f:1.5f;
					//if CharacterController is jumping there is no need for crossfading for jump animation
				if(moveDirection.y <= 0)GorrilaObject.animation.CrossFade("walk");
			}
		}
		
		if(Mathf.Abs (moveJoystick.GetPosition().y) >= 0.5f)
		{
			GorrilaObject.animation["run"].speed =1;
			//if CharacterController is jumping there is no need for crossfading for jump animation
			if(moveDirection.y <= 0)
			{
				if(!CheckRaycasting())
					GorrilaObject.animation.CrossFade("run");
			}
		}else
			if(moveJoystick.GetPosition().y == 0 && moveDirection.y <= 0)
			{
				if(!GamePlay.ArcherCameraSwitch)
				{
					GorrilaObject.animation.CrossFade("attack_idle1");
				}else
					GorrilaObject.animation.CrossFade("alert_idle");
			}

		ArcherRayCast_Colision();
		if(aimPointOnTarget == false)
		{
			AimPointSprite.sprite = ArcherGreenSprite;
		}
		if(aimPointOnTarget== true)
		{
			AimPointSprite.sprite = ArcherRedSprite;
		}
			
	}
	/// <summary>
	/// Casts 6 units forward from 2 units above the origin. It returns true and plays Attack only
	/// for a Hurdle or Enemy tag, and writes the result into the shared hit field.
	/// </summary>
	public bool CheckRaycasting()
	{
		Vector3 startpoint  = new Vector3(transform.position.x, transform.position.y + 2f, transform.position.z);
		Debug.DrawRay(startpoint, transform.forward*6, Color.red);
		if(Physics.Raycast(startpoint, transform.TransformDirection(Vector3.forward), out hit, 6))
		{
			Debug.Log("Corocdile_ray hit object:" + hit.transform.name);
			if(hit.transform.tag == "Hurdle" || hit.transform.tag =="Enemy")
			{
				Debug.Log("Rayyyyyyyyyyyyyyyyyyyyyyyyyy");
				GorrilaObject.animation.Play("Attack");
				return true;
			}
		}
		return false;
		
	}
	/// <summary>
	/// Casts 18 units forward from just above the origin. The result sets the static
	/// aimPointOnTarget flag that Update reads to choose the aim sprite.
	/// </summary>
	public bool ArcherRayCast_Colision()
	{
		Vector3 startpoint  = new Vector3(transform.position.x, transform.position.y + 0.23f , transform.position.z);
		
		Debug.DrawRay( startpoint ,transform.forward*17,Color.yellow);
		if(Physics.Raycast(startpoint, transform.TransformDirection(Vector3.forward), out hit, 18))
		{
			// Both tags cannot match at once, so only the second branch can set the flag on a hit.
			// A hit on anything else clears it.
			if(hit.transform.tag == "shield" && hit.transform.tag == "hunt")
			{
				aimPointOnTarget = true;
			}else 
				if(hit.transform.tag == "Enemy"||hit.transform.tag == "hunt"|| hit.transform.tag =="ENinjabody")
			{
				aimPointOnTarget = true;
				Debug.Log("Archer ray is collide with:" + hit.transform.name );
				return true;
				
				
			}else
				aimPointOnTarget = false;
		}else
		{
			aimPointOnTarget = false;
		}
		return false;
	}
	
	/// <summary>
	/// Shows cam2 in place of cam1 for one second, then switches back.
	/// </summary>
	IEnumerator Came_Change ()
	{
		cam1.enabled = false;
		cam2.enabled = true;
		yield return new WaitForSeconds(1);
		cam2.enabled = false;
		cam1.enabled = true;
	}

}

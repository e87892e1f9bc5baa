/*
 * Runs the player character's trigger and collision responses, switching between cam1 and cam2,
 * hiding on-screen controls, spawning blood and starting the GameOver coroutine on fatal hits. A
 * shield contact turns the player toward the shooter, spawns one bullet and hides movement
 * controls. Ninja sword hits shrink PlayerHealth's x scale. Hurdle hits raise
 * GoatCollisionWithObjectType_, set score from the parent's tag and show a floating score popup.
 * Start zeroes the saved score keys and the static flags. Update copies "scoreValue" into
 * scoretext2 every frame and keeps AttackButton hidden once AttackButtonChek is 1.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GorrilaCollisionScript : MonoBehaviour {
		/// <summary>
		/// Points shown by the next popup; goatCollidedWithObjectType overwrites it for each listed
		/// tag, and an unlisted tag keeps the previous value, which starts at 15.
		/// </summary>
		private int score = 15;
		public GameObject scoreObject;
		/// <summary>
		/// Collider that last scored, so repeated contacts with the same collider score only once
		/// until a different one is hit.
		/// </summary>
		GameObject lastHitObject;
		Gorrila goatScript;
		public GameObject bullet;
		public GameObject Blood;
		public GameObject Player1;
		public Camera cam1;
		public Camera cam2;
		public GameObject healthBar;
		public TextMesh Health_Increasing_Animals_text;
		public GameObject Blinking_Button;		 
		public GameObject AttackButton;
		public GameObject fightButton;
		/// <summary>
		/// Set to 1 on a shield hit; from then Update and OnCollisionExit keep AttackButton hidden.
		/// </summary>
		public int AttackButtonChek;
		public static int HomeEntranceChek;
		/// <summary>
		/// Static, so it is shared by every instance; Start resets it to 0 on each scene load.
		/// </summary>
		public static int BuletChek;
		public Camera AnimatedCam;
		public AudioClip FireSound;
		public GameObject hintBtn;
	   public  TextMesh scoretext;
		public AudioClip Gorrilla_DeathSound;
		public AudioClip  LionDeathSound;
		public AudioClip  FoxDeathSound;
		public AudioClip  ApeDeathSound;
		public AudioClip NinjaAtackSound;
		public GameObject Joystick_Obj;
		public GameObject JumpBtn;
		public static bool waterCheck;
		public GameObject PlayerHealth;
		public GameObject mapCamera;
		public GameObject objectiveDialog;
		public GameObject[] EnemyNinja;

	public TextMesh scoretext2;

	/// <summary>
	/// Never assigned, so it stays null.
	/// </summary>
	static Dictionary<string, int> ay;
	

	public static event System.Action<GameObject> GoatCollisionWithObjectType_;
	
	public static int col_chek=0;
		// Use this for initialization
	void Start ()
	{
		// Both score keys are zeroed and saved at scene start, so each run counts from 0.
		PlayerPrefs.SetInt ("newscoreValue", 0);
		PlayerPrefs.Save ();
		Time.timeScale = 1;
		PlayerPrefs.SetInt ("scoreValue", 0);
		scoretext2.text = PlayerPrefs.GetInt ("scoreValue").ToString ();
		PlayerPrefs.Save ();
				AttackButtonChek = 0;

		HomeEntranceChek=0;
		BuletChek=0;
		goatScript = transform.GetComponentInParent<Gorrila> ();	
		
	}
	IEnumerator Bullet_Creator()
	{
		// Waits briefly, then finds the spawned bullet by its clone name and enables the camera on
		// its first child.
		yield return new WaitForSeconds (0.1f);
	GameObject.Find ("AS_Bullet(Clone)").transform.GetChild (0).GetComponent<Camera> ().enabled = true; 

	}

		void OnTriggerEnter(Collider other){

		// Picking up the map shows the map camera, hides the pickup and saves "mapPlace" as 1.
		if (other.collider.tag == "mapPlace") {
			Debug.Log(" . . . map Created . . .");
			mapCamera.SetActive(true);
			GameObject.Find("mapPlace").SetActive(false);
			PlayerPrefs.SetInt("mapPlace",1);
			PlayerPrefs.Save();
		
		}
			if (other.collider.tag == "sheild")
						{
			
			GameObject.Find("AimAttackButton").SetActive(false);

			// Restores normal time in case the game was slowed or paused, then hands control from
			// the Gorrila movement script to the shot sequence on cam2.
			Time.timeScale=1;
			other.collider.gameObject.transform.parent.LookAt(gameObject.transform);

			this.gameObject.GetComponentInParent<Gorrila>().enabled=false;
			cam1.enabled=false;
			cam2.enabled=true;
		
			gameObject.transform.LookAt(other.transform.parent.transform);
			GameObject.FindWithTag("hunt").transform.LookAt(gameObject.transform);
			AttackButtonChek = 1;
		
			// Only the first shield contact spawns a bullet, from the shield's first child; later
			// contacts still play the fire sound.
			if(BuletChek==0){

				Instantiate (bullet, other.collider.gameObject.transform.GetChild(0).position,other.collider.gameObject.transform.GetChild (0).rotation);
				StartCoroutine (Bullet_Creator ());
				
			}
			BuletChek=1;
			Camera.main.audio.PlayOneShot(FireSound);
			JumpBtn.SetActive(false);
			hintBtn.SetActive(false);
			Joystick_Obj.SetActive(false);
						GameObject.Find("PauseButton").SetActive(false);

			}
		}

		void OnTriggerStay(Collider other)
	{	if(other.collider.gameObject.tag == "slide")
		{
			Debug.Log("slider");
			gameObject.animation.Play("M_Climbing_abyss_idle");
			cam1.enabled = false;
			cam2.enabled = true;

		}
		if(other.collider.gameObject.tag == "water")
		{
			// Nothing in this class sets it back to false.
			waterCheck = true;
		}
	}
		void OnTriggerExit(Collider other){

		if(other.collider.gameObject.tag == "slide")
		{
			Debug.Log("slider exit");
			cam1.enabled = true;
			cam2.enabled = false;
		}
	}

		void OnCollisionEnter (Collision collision)
	{
				// Touching a ninja's body is fatal: blood flashes for 0.1 s and GameOver starts.
				if (collision.collider.tag == "ENinjabody") {
					collision.collider.transform.LookAt (gameObject.transform);

				GameObject blood = Instantiate (Blood, gameObject.transform.position, gameObject.transform.rotation) as GameObject;
				Destroy (blood, 0.1f);
				

				StartCoroutine (GameOver ());
		}
		// Each contact with a ninja's sword, while that ninja's animation plays, takes 0.2 off the
		// health bar.
		if (collision.collider.tag == "ENinja") {
			foreach (var NinjaAnimation in EnemyNinja) {

						// PlayerHealth's x scale is the health, lowered only while above 0.01 and
						// only for the ninja that owns the hit collider and is animating; e.g.
						// from 1.0, five hits leave about 0, below 0.01.
						if (PlayerHealth.transform.localScale.x >= 0.01f && NinjaAnimation.animation.isPlaying && collision.collider.transform.IsChildOf (NinjaAnimation.transform)) {
								GameObject Blood_Point = Instantiate (Blood, gameObject.transform.position, gameObject.transform.rotation) as GameObject;
								PlayerHealth.transform.localScale = new Vector3 (PlayerHealth.transform.localScale.x - 0.2f, PlayerHealth.transform.localScale.y, PlayerHealth.transform.localScale.z);
								Destroy (Blood_Point, 0.1f);
						}
						// This test sits outside the ownership check, so once health is gone every
						// ninja in EnemyNinja bows and is untagged.
						if (PlayerHealth.transform.localScale.x <= 0.01f) {
								fightButton.GetComponent<DialogButton> ().enabled = false;
								gameObject.animation.Play ("S_Die_fall_backward");
								NinjaAnimation.animation.Play ("S_Bowing");
				
								NinjaAnimation.gameObject.tag = "Untagged";
						}
				}
		}

		if(collision.collider.tag == "shukrin") {
			Player1.GetComponent<Gorrila>().enabled=false;
			GameObject blood = Instantiate (Blood, gameObject.transform.position, gameObject.transform.rotation) as GameObject;
			Destroy(blood,0.2f);
			gameObject.animation.Play("death");
			Joystick_Obj.SetActive(false);
			JumpBtn.SetActive(false);
			hintBtn.SetActive(false);
			GameObject.Find("AimAttackButton").SetActive(false);
			// When ArcherCameraSwitch is false the bow button is hidden as well.
			if(GamePlay.ArcherCameraSwitch){

			}else{
						GameObject.Find("BowButton").SetActive(false);
								
			}
						
			StartCoroutine (GameOver ());
		}
		// Same shot sequence as the shield trigger, but it also hides fightButton and leaves the
		// pause button alone.
		if (collision.collider.tag == "sheild" )
		{
					Time.timeScale=1;
			collision.collider.gameObject.transform.parent.LookAt(gameObject.transform);

			this.gameObject.GetComponentInParent<Gorrila>().enabled=false;
			cam1.enabled=false;
			cam2.enabled=true;
				
					gameObject.transform.LookAt(collision.transform.parent.transform);

			GameObject.FindWithTag("hunt").transform.LookAt(gameObject.transform);

			AttackButtonChek=1;
					
			if(BuletChek==0){
				
				Instantiate (bullet, collision.collider.gameObject.transform.GetChild(0).position,collision.collider.gameObject.transform.GetChild (0).rotation);
				StartCoroutine (Bullet_Creator ());
					
			}
			BuletChek=1;
			Camera.main.audio.PlayOneShot(FireSound);
			fightButton.SetActive(false);
			JumpBtn.SetActive(false);
			hintBtn.SetActive(false);
			Joystick_Obj.SetActive(false);

		}

		if (collision.collider.tag=="Hurdle")
		{
			Debug.Log("ParentOfCollionedOnbject :"+collision.transform.parent.name);	
						if (collision.collider.tag == "Enemy") {
								gameObject.transform.LookAt (collision.collider.gameObject.transform);
								gameObject.GetComponentInParent<Gorrila> ().enabled = false;
								cam1.enabled = false;
								cam2.enabled = true;
								collision.gameObject.tag = "Untagged";
								GameObject.Find ("JumpButton").GetComponent<DialogButton> ().enabled = false;
								hintBtn.SetActive(false);
								StartCoroutine (Collision_Cam_Delay ());
						}
			
			// Scores only when this collider differs from the last one that scored.
			if(collision.collider.gameObject!=lastHitObject)
			{
				lastHitObject = collision.collider.gameObject;
				GoatCollisionWithObjectType_(lastHitObject);
				// The score must be set from the parent's tag before DisplayTextOnCollision reads
				// it.
				goatCollidedWithObjectType(lastHitObject.transform.parent.tag);
				DisplayTextOnCollision();
			}		
		}
		// Touching either building part marks the player as having reached home.
		if ((collision.collider.gameObject.name).Equals("Entry Stair") || (collision.collider.gameObject.name).Equals("MainBuilding Outer") ) {
			
			HomeEntranceChek=1;
			Debug.Log("Home"+HomeEntranceChek);
		}

				if (collision.collider.tag == "Bullet") {
						AnimatedCam.enabled = true;
						// Destroy takes effect at the end of the frame, so the bullet's first
						// child can still place the blood on the next line.
						Destroy (collision.collider.gameObject);
						GameObject blood = Instantiate (Blood, collision.collider.gameObject.transform.GetChild(0).position, collision.collider.gameObject.transform.GetChild (0).rotation) as GameObject;
						gameObject.animation.Play ("death");
						Destroy (blood, 0.7f);
						StartCoroutine (GameOver ());
				}

	}
	/// <summary>
	/// Plays the death sound, waits 1.5 s, saves the GameOver flag and loads the "Game Over" scene.
	/// </summary>
	IEnumerator GameOver(){
		Camera.main.audio.PlayOneShot(Gorrilla_DeathSound);			

		yield return new WaitForSeconds(1.5f);
		
		PlayerPrefs.SetString("GameOver","over");
		PlayerPrefs.Save();
		
		Application.LoadLevel("Game Over");
	}
	void OnCollisionExit (Collision collision)
		{
			// Leaving a collider hides the attack button unless a shield hit has already set
			// AttackButtonChek.
			if(AttackButtonChek!=1){
				AttackButton.SetActive(false);
				}
		}
	
	
	void DisplayTextOnCollision()
	{
		// Clones the hidden scoreObject template, shows it with the current score, grows it to 0.4
		// scale over 0.3 s, moves it right by 0.1 to 0.9 and up by 1 over 1 s while fading, and
		// destroys it after 2 s.
		GameObject obj=(GameObject) Instantiate(scoreObject,scoreObject.transform.position,scoreObject.transform.rotation);
				obj.renderer.enabled=true;
				TextMesh txtMesh=obj.GetComponent<TextMesh>();
				txtMesh.text=score.ToString();
				iTween.ScaleTo(obj,iTween.Hash("x",0.4f,"y",0.4f,"time",0.3f,"easetype",iTween.EaseType.easeOutBack));
	
				iTween.MoveTo(obj,iTween.Hash("x",obj.transform.position.x+Random.Range(1.0f,9.0f)/10,"y",obj.transform.position.y+1,"time",1.0f,"easetype",iTween.EaseType.easeOutBack));
				iTween.FadeTo(obj,iTween.Hash("alpha",0,"time",1f));
				Destroy(obj,2f);
		}
		
	/// <summary>
	/// Maps a hurdle parent's tag to its points, from 10 for zebra or deer up to 35 for hipo.
	/// </summary>
	public  void goatCollidedWithObjectType(string tag){
				
				switch (tag) {
		case "zebra": score=10;
				break;
		case "lion": score=20;
				break;
		case "elephent": score=25;
			break;
		case "uncatagory": score=30;
				break;
		case "hipo": score=35;
				break;

		            
			case "deer": score = 10;
						break;
					
			case "panther": score = 15;
						break;
					
			case "beer": score = 20;
						break;
		case "Ninja_Parent": score = 15;
						break;
					
			case "wolf": score = 15;
						break;

			case "hunter_parent": score = 15;
						break;
			case "gorila": score = 15;
						break;
		case "fox": score = 15;
			break;
		           

				}

	}

		/// <summary>
		/// After 2 s returns to cam1, clears the LookAt rotation and gives movement and the jump
		/// button back; the hint button returns only when the saved "Level" is not 0.
		/// </summary>
		IEnumerator Collision_Cam_Delay(){
		yield return new WaitForSeconds (2f);
		cam1.enabled = true;
		cam2.enabled = false;
		gameObject.transform.localRotation=Quaternion.identity;
		gameObject.GetComponentInParent<Gorrila>().enabled = true;
				GameObject.Find ("JumpButton").GetComponent<DialogButton> ().enabled = true;
				if(PlayerPrefs.GetInt("Level")!=0)
				{
					hintBtn.SetActive(true);
				}
				
	}

		void Update(){
		// Refreshed every frame so changes to "scoreValue" made anywhere show at once.
		scoretext2.text = PlayerPrefs.GetInt ("scoreValue").ToString ();

		if(AttackButtonChek==1)
		{		
		AttackButton.SetActive(false);

		}

	}
}

/*
 * Runs the gameplay scene's controls. Start wires the buttons and the static collision event to
 * handlers, which switch between the normal view and an archer aim view, fire arrows, pause,
 * resume, restart or leave for the menu. The static ArcherCameraSwitch is true in the normal view
 * and false in aim view, and Gorrila reads it to pick idle animations. The static viewChek is
 * false while paused and gates the bow and aim handlers. A reported collision plays a hit sound
 * plus a clip chosen by the struck object's name.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GamePlay : MonoBehaviour {
	
	public GameObject goat;
	public GameObject scoreObject;
	public GameObject timeObject;
	
	public GameObject joyStick;
	public GameObject joyStickArea;
	public GameObject	ArcherjoyStickArea;
	public GameObject pauseButton;
	public GameObject pauseDialouge;
	public GameObject tutorialDialouge;
	public GameObject camera;
	public GameObject mapCamera;
	public GameObject mapPlace;
	public GameObject restartButton;
	public GameObject resumeButton;
	public GameObject mainMenuButton;
	public GameObject AimAttackButton;
	public GameObject JumpButton;
	public GameObject BowButton;
	public AudioClip wolfHitSound;
	public AudioClip hipoSound;
	public AudioClip wolfSound;
	public AudioClip beerSound;
	public AudioClip deerSound;
	public AudioClip GorrilaSound;
	public AudioClip woodHit;
	public AudioClip lionSound;
	public AudioClip BowSound;
	public AudioClip pantherSound;
	private AudioSource mainAudioSource;
	private AudioSource secondaryAudioSource;
	private bool gamePaused;
	/// <summary>
	/// Static, so it outlives a scene reload; Start sets it back to true, the normal view, each
	/// time the scene loads.
	/// </summary>
	public static bool ArcherCameraSwitch;
	public static int time_chek=0;
	public GameObject BeetAnimationButton;
	public GameObject GorrilaObject;
	public Camera MainCam;
	public Camera cam2 ;
	public Camera ArcherCamera;
	public GameObject ArcherAimPoint;
	/// <summary>
	/// Categories that getObjectType maps a parent object's tag onto; any tag it does not list
	/// counts as poles.
	/// </summary>
	enum CollisionObjectType{
		livingObjects=0,
		poles=1,
		fences=2,
		vehicals=3,
		animals=4
	}
	
	public static int chek;
	public static bool viewChek;
	public static bool AimChek;

	public GameObject ObjectiveDialogue;
	public GameObject player;
	public GameObject Arrow;
	public GameObject SpawnerPoint;
	
	
	private JoyStick moveJoyStick;
	
	/// <summary>
	/// Only on Android and iPhone, the analytics session is closed when the app quits.
	/// </summary>
	void OnApplicationQuit() {
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer){
			Debug.Log("   *****   Unity3D :     OnApplicationQuit()    called");
			AGameUtils.closeAnalytics() ;
		}
	}
	
	/// <summary>
	/// On mobile, analytics are closed when the app goes to the background and opened again when it
	/// returns, so a session does not run while the app is suspended.
	/// </summary>
	void OnApplicationPause( bool pauseStatus )
	{
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer){
			if (pauseStatus) {
				AGameUtils.closeAnalytics() ;
			}
			else {
				AGameUtils.initAnalytics();
			}
		}

	}

	
	/// <summary>
	/// Resets the static flags first, because a restart reloads this scene and statics keep their
	/// old values. moveJoyStick and both audio sources are fetched here, and every handler below
	/// uses them.
	/// </summary>
	void Start() {

		MoPubAds.hideBanner(true);
		ArcherCameraSwitch = true;
		time_chek = 0;
		GamePlay.viewChek = true;
		GamePlay.AimChek = true;
		moveJoyStick = joyStick.GetComponent<JoyStick>();
		// Subscribes to a static event; OnDisable removes the handler so that, after a reload, the
		// event no longer calls into this destroyed instance.
		GorrilaCollisionScript.GoatCollisionWithObjectType_+=goatCollidedWithObjectType;	
		pauseButton.GetComponent<DialogButton>().TouchDown_Click_Event+=pauseButtonAction;
		mainAudioSource = camera.GetComponent<AudioSource>();
		secondaryAudioSource = goat.GetComponent<AudioSource>();
		restartButton.GetComponent<DialogButton>().TouchDown_Click_Event+=restartButtonAction;
		resumeButton.GetComponent<DialogButton>().TouchDown_Click_Event+=resumeButtonAction;
		mainMenuButton.GetComponent<DialogButton>().TouchDown_Click_Event+=mainMenuButtonAction;
		
		AimAttackButton.GetComponent<DialogButton>().TouchDown_Click_Event+=AimAttackButton_Click_Event;
		BowButton.GetComponent<DialogButton>().TouchDown_Click_Event+=BowButton_Click_Event;
		
			
		checkTutorialOnGamePlayStart();
		// On level 0 the objective briefing is skipped, so movement and the aim button are
		// switched on at once. Other levels show the briefing first.
		if(PlayerPrefs.GetInt("Level") == 0)
		{

			ObjectiveDialogue.SetActive(false);
			player.GetComponent<Gorrila>().enabled = true;
			AimAttackButton.SetActive(true);

		}else
		{
			ObjectiveDialogue.SetActive(true);
		}
	}
	/// <summary>
	/// Fires one arrow, but only when not paused. The arrow spawns at SpawnerPoint with its
	/// rotation and is destroyed after 0.9 seconds. ArcherContolRoutine then blocks movement and a
	/// second shot for one second.
	/// </summary>
	void BowButton_Click_Event (GameObject obj)
	{

		if(viewChek)
		{
			GameObject.Find("archer_LOD1").GetComponent<AudioSource>().audio.PlayOneShot(BowSound);
			goat.animation.Play("attack_forwardshootreload");
			GameObject arrow = Instantiate(Arrow,SpawnerPoint.transform.position,SpawnerPoint.transform.rotation) as GameObject;	
			Destroy(arrow,0.9f); 
			StartCoroutine(ArcherContolRoutine());
		}

	}
	/// <summary>
	/// Toggles the aim view, and only when not paused. Entering aim mode hands input to
	/// archerJoyStickControl, swaps the cameras and shows the aim point. It also swaps the jump
	/// button for the bow button, hides the map and re-centres the move joystick. Leaving reverses
	/// each step.
	/// </summary>
	void AimAttackButton_Click_Event (GameObject obj)
	{
		if(viewChek)
		{
			if(ArcherCameraSwitch)
			{
				moveJoyStick.joystickEnabled = false;
				joyStickArea.SetActive(false);
				player.GetComponent<archerJoyStickControl>().enabled = true;
				ArcherjoyStickArea.SetActive(true);
				ArcherCameraSwitch = false ;
				MainCam.enabled = false;
				ArcherCamera.enabled = true;
				ArcherAimPoint.SetActive(true);
				JumpButton.SetActive(false); 
				BowButton.SetActive(true);
				
				mapCamera.SetActive(false);
				moveJoyStick.transform.localPosition = Vector3.zero;
			}
			else
			{
				moveJoyStick.joystickEnabled = true;
				joyStickArea.SetActive(true);
				player.GetComponent<archerJoyStickControl>().enabled = false;
				ArcherjoyStickArea.SetActive(false);
				ArcherCameraSwitch = true;
				MainCam.enabled = true;
				ArcherCamera.enabled = false;
				ArcherAimPoint.SetActive(false);
				JumpButton.SetActive(true);
				BowButton.SetActive(false);
				mapCamera.SetActive(true);
				// Clears pitch and roll left by aiming but keeps the heading. For example, (15,
				// 90, 0) becomes (0, 90, 0).
				player.transform.localEulerAngles = new Vector3(0,player.transform.localEulerAngles.y,0);
			}
		}


	}

	void Update () {
		
		// Keyboard shortcuts that repeat the two branches of AimAttackButton_Click_Event; a change
		// to one must be copied to the other.
		if(Input.GetKeyDown(KeyCode.UpArrow))
		{
			moveJoyStick.joystickEnabled = false;
			joyStickArea.SetActive(false);
			player.GetComponent<archerJoyStickControl>().enabled = true;
			ArcherjoyStickArea.SetActive(true);
			ArcherCameraSwitch = false ;
			MainCam.enabled = false;
			ArcherCamera.enabled = true;
			ArcherAimPoint.SetActive(true);
			JumpButton.SetActive(false); 
			BowButton.SetActive(true);
			mapCamera.SetActive(false);
			moveJoyStick.transform.localPosition = Vector3.zero;
		}
		
		if(Input.GetKeyDown(KeyCode.DownArrow))
		{
			moveJoyStick.joystickEnabled = true;
			joyStickArea.SetActive(true);
			player.GetComponent<archerJoyStickControl>().enabled = false;
			ArcherjoyStickArea.SetActive(false);
			ArcherCameraSwitch = true;
			MainCam.enabled = true;
			ArcherCamera.enabled = false;
			ArcherAimPoint.SetActive(false);
			JumpButton.SetActive(true);
			BowButton.SetActive(false);
			mapCamera.SetActive(true);
			player.transform.localEulerAngles = new Vector3(0,player.transform.localEulerAngles.y,0);
		}
		
	}
	/// <summary>
	/// Handler for GorrilaCollisionScript's collision event. The hit sound always plays on the
	/// camera's source. A second clip plays on the goat's source only when the object's name has
	/// one; an unknown name gives null, so that sound is skipped.
	/// </summary>
	public void goatCollidedWithObjectType(GameObject collisionObject){
		mainAudioSource.clip = wolfHitSound;
		mainAudioSource.PlayOneShot(wolfHitSound);
		AudioClip sound = returnClipForCollisionObject(collisionObject);
		if (sound != null)
			secondaryAudioSource.PlayOneShot( sound, 1);
	}
	private	void checkTutorialOnGamePlayStart(){
	}
	
	/// <summary>
	/// gamePaused makes the pause button a toggle; resumeButtonAction routes through here as well.
	/// </summary>
	private	void pauseButtonAction(GameObject obj){
		if(gamePaused){
			resumeGame();
		}else{
			pauseGame();
		}
	}
	
	/// <summary>
	/// Pauses on level 0 or when objective_chek is 1; while the briefing is shown on another level
	/// it does nothing.
	/// </summary>
	private	void pauseGame(){
		// Outside level 0, pausing is only allowed once objective_chek reaches 1. Until then the
		// briefing is up and the call returns without changing anything.
		if(PlayerPrefs.GetInt("Level") != 0 && NewObjeciveScript.objective_chek != 1)
			return;
		// Only the joystick area of the current mode is visible, so only that one is hidden.
		if(ArcherCameraSwitch)
		{
			joyStickArea.SetActive(false);
		}else
		{
			ArcherjoyStickArea.SetActive(false);
		}
		
		// viewChek false blocks the bow and aim handlers. The goat's collider is switched off so
		// no collision sounds play while paused.
		viewChek =false;
		goat.GetComponent<BoxCollider>().enabled = false;
		ENinjaScript.pausCheck = true;
		AimAttackButton.SetActive(false);
		
		// The map camera is only in use when the stored mapPlace setting is 1, default 0.
		if(PlayerPrefs.GetInt("mapPlace",0) ==1)
		{
			mapCamera.SetActive(false);
		}
		
		if(PlayerPrefs.GetInt("Level") == 0){
			time_chek = 1;
			moveJoyStick.joystickEnabled = false;
			pauseDialouge.SetActive(true);
			gamePaused = true;
			pauseButton.SetActive(false);
		}else if(NewObjeciveScript.objective_chek == 1 ){
			time_chek = 1;
			moveJoyStick.joystickEnabled = false;
			pauseDialouge.SetActive(true);
			gamePaused = true;
			pauseButton.SetActive(false);
		}
	}
	
	/// <summary>
	/// Runs with no guard and undoes what pauseGame did. The map camera comes back only in the
	/// normal view, because aim mode keeps it hidden.
	/// </summary>
	private	void resumeGame(){
		if(ArcherCameraSwitch)
		{
			joyStickArea.SetActive(true);
		}
		else
		{
			ArcherjoyStickArea.SetActive(true);
		}
		viewChek = true;
		goat.GetComponent<BoxCollider>().enabled = true;
		ENinjaScript.pausCheck = false;
		AimAttackButton.SetActive(true);
		if(PlayerPrefs.GetInt("mapPlace",0) ==1 && ArcherCameraSwitch)
		{
			mapCamera.SetActive(true);
		}
		time_chek = 0;
		// The move joystick works only in the normal view; in aim mode archerJoyStickControl
		// drives the player instead.
		moveJoyStick.joystickEnabled = ArcherCameraSwitch;
		pauseDialouge.SetActive(false);
		gamePaused = false;
		pauseButton.SetActive(true);
	}
	
	/// <summary>
	/// Reads the tag of the object's parent, not of the object itself. An unlisted tag falls to the
	/// default and returns poles, the starting value.
	/// </summary>
	private CollisionObjectType getObjectType(GameObject checkObject){
		CollisionObjectType returnObject = CollisionObjectType.poles;
		string tag = checkObject.transform.parent.tag;
		
		switch (tag) {
		case "Poles":
			returnObject =CollisionObjectType.poles;
			break;
		case "Fence":
			returnObject =CollisionObjectType.fences; 
			break;
		case "Living":
			returnObject =CollisionObjectType.livingObjects;
			break;
		case "Vehicals":
			returnObject =CollisionObjectType.vehicals;
			break;
		case "animal":
			returnObject =CollisionObjectType.animals;
			break;
		case "horse":
			returnObject =CollisionObjectType.animals;
			break;
		case "cow":
			returnObject =CollisionObjectType.animals;
			break;
		case "elephant":
			returnObject =CollisionObjectType.animals;
			break;
		case "lion":
			returnObject =CollisionObjectType.animals;
			break;
		case "goat":
			returnObject =CollisionObjectType.animals;
			break;
		case "container":
			returnObject =CollisionObjectType.animals;
			break;
		case "deer":
			returnObject =CollisionObjectType.animals;
			break;
		case "beer":
			returnObject =CollisionObjectType.animals;
			break;
		case "hipo":
			returnObject =CollisionObjectType.animals;
			break;
		case "wolf":
			returnObject =CollisionObjectType.animals;
			break;
		default:
			break;
		}
		return returnObject;
	}
	
	private	int getScore(){
		return scoreObject.GetComponent<ScoreScript>().score;
	}
	
	/// <summary>
	/// Matches the object's exact name, case included, so "Wolf" gives wolfSound but "wolf" gives
	/// null. Names that share a case, such as ZEBRA and Fox, share one clip.
	/// </summary>
	private	AudioClip returnClipForCollisionObject(GameObject obj){
		string objectName = obj.transform.name;
		AudioClip returnClip = null;
		switch (objectName) {
		case "Deer":
			returnClip = deerSound;
			break;
		case "Wolf":
			returnClip = wolfSound;
			break;
		case "HIPPOPOTAMUS":
			returnClip = hipoSound;
			break;
		case "Coffin_Box":
			returnClip = woodHit;
			break;
		case "BEAR":
			returnClip = beerSound;
			break;
		case "LION":
			returnClip = lionSound;
			Debug.Log("lioooooooooooooooooooooooooooooo");
			break;
		case "ZEBRA":
		case "Fox":	
			returnClip = BowSound;
			break;
		case "panther":
		case "cheetahh":
			returnClip = pantherSound;
			break;
		case "GOAT":	
			returnClip = wolfHitSound;
			break;
		case "Gorilla2":
		case "Gorilla":
			returnClip = GorrilaSound;
			break;
		default:
			break;
		}
		return returnClip;
	}
	
	/// <summary>
	/// Re-enables the collider, clears the pause flag and restores normal time before the reload,
	/// because ENinjaScript.pausCheck and Time.timeScale survive the scene change.
	/// </summary>
	private	void restartButtonAction(GameObject obj){
		goat.GetComponent<BoxCollider>().enabled = true;
		ENinjaScript.pausCheck = false;
		Time.timeScale = 1;
		Application.LoadLevel("GamePlay");
	}
	
	private	void resumeButtonAction(GameObject obj){
		pauseButtonAction(null);
	}
	
	/// <summary>
	/// Shows the banner again before loading the main menu; Start hid it when gameplay began.
	/// </summary>
	private	void mainMenuButtonAction(GameObject obj){
		goat.GetComponent<BoxCollider>().enabled = true;
		ENinjaScript.pausCheck = false;
		Time.timeScale = 1;
		MoPubAds.hideBanner(false);
		Application.LoadLevel("Mainmenu2");
	}
	/// <summary>
	/// Turns off Gorrila movement and the bow button's collider for one second after a shot, then
	/// turns both back on.
	/// </summary>
	IEnumerator ArcherContolRoutine ()
	{
		
		player.GetComponent<Gorrila>().enabled = false;
		BowButton.GetComponent<BoxCollider>().enabled = false;
		yield return new WaitForSeconds(1);
		
		BowButton.GetComponent<BoxCollider>().enabled = true;
		player.GetComponent<Gorrila>().enabled = true;
		
	}
	/// <summary>
	/// Plays the gorilla clip, then after five seconds returns from cam2 to the main camera and
	/// turns movement and the animation button back on.
	/// </summary>
	IEnumerator AnimationButtonDelay()
	{
		secondaryAudioSource.PlayOneShot(GorrilaSound);
		yield return new WaitForSeconds(5);
		MainCam.enabled = true;
		cam2.enabled = false;
		GorrilaObject.GetComponentInParent <Gorrila>().enabled = true;
		BeetAnimationButton.GetComponent<DialogButton>().enabled = true;
		

	}
	
	void OnDisable(){
		GorrilaCollisionScript.GoatCollisionWithObjectType_-=goatCollidedWithObjectType;
	}
	
	
	
}

/*
 * Runs a per-level objective for up to five enemy kinds. Start reads the "Level" value from
 * PlayerPrefs, sets the target counts, activates and places the matching icon objects, and labels
 * each one "xN". Each frame, Update checks for completion, counts each raised
 * SoldierScript.pressed flag as one soldier, and, once play has been pressed, shows "done/target"
 * labels. The static totals are public, so other code can change them; this class only increments
 * the soldier total. On completion it saves "LevelComplete" under the "GameOver" key and loads the
 * "Game Over" scene two seconds later.
 */
using UnityEngine;
using System.Collections;

public class NewObjeciveScript : MonoBehaviour {
	
	
	/// <summary>
	/// Target counts for each kind. Start sets only the kinds the current level uses, and
	/// ChekLevelComplete checks only those, so the other fields keep their inspector values without
	/// effect.
	/// </summary>
	public int ObjectiveSoldierCount;
	public int ObjectiveNinjaCount;
	public int ObjectiveApeCount;
	public int ObjectiveFoxCount;
	public int ObjectiveLionCount;
	
	/// <summary>
	/// Static running totals, reset to zero in every Start. Because they are static, they are
	/// shared with any other class that reads or writes them.
	/// </summary>
	public static int totalSoldierCount;
	public static int totalNinjaCount;
	public static int totalApeCount;
	public static int totalFoxCount;
	public static int totalLionCount;
	
	public GameObject Soldier;
	public GameObject Ninja;
	public GameObject Fox;
	public GameObject Lion;
	public GameObject Ape;
	public GameObject playButton;
	public GameObject AimButton;
	public GameObject mapCamera;
	 
    public GameObject objectivesDialouge;
    /// <summary>
    /// 0 while the objectives dialog is up and 1 after play is pressed. It is set in Start,
    /// playGameButtonAction and helpGameButtonAction.
    /// </summary>
    public static int objective_chek;

	GamePlay gamePlayScript;
	public GameObject gameTimer;
	public GameObject player;
	public GameObject helpButton;
	
	
	/// <summary>
	/// Anchor objects for the icons. The level table below uses place1 through place4.
	/// </summary>
	public GameObject place1,place2,place3,place4,place5,place6,place7,place8;
	public GameObject pause_Dialog;
	public GameObject PlayerItem;
	public GameObject tutorialItem1;
	public GameObject tutorialItem2;
	
	public GameObject JoyStick1,JoyStick2;
	/// <summary>
	/// Stays false until play is pressed. It gates the progress labels in Update, so the "xN"
	/// labels from SetObjectiveIcons remain until then.
	/// </summary>
	public bool firstTime = false;
	// Use this for initialization
	void Start ()
	{ 
		firstTime = false;
		objective_chek = 0;
		totalSoldierCount = 0;
		totalNinjaCount = 0;
		totalApeCount = 0;
		totalFoxCount = 0;
		totalLionCount = 0;
		

		// A level outside 1 to 10, including 0 when the key is missing, matches no case. No
		// targets or icons are set, and ChekLevelComplete can never complete.
		int levelNumber = PlayerPrefs.GetInt("Level");
		switch(levelNumber)
		{
		case 1:
			ObjectiveSoldierCount = 2;
			Soldier.SetActive(true);
			ObjectiveLionCount = 1;
			Lion.SetActive(true);
			
			// Example for level 1: the soldier icon sits at place1 labelled "x2" and the lion icon
			// at place2 labelled "x1".
			Soldier.transform.position = place1.transform.position;
			Lion.transform.position = place2.transform.position;
			
			
			break;
		case 2:
			ObjectiveSoldierCount = 2;
			Soldier.SetActive(true);
			
			Soldier.transform.position = place1.transform.position;
			break;
		case 3:
			ObjectiveNinjaCount = 2;
			Ninja.SetActive(true);
			
			ObjectiveFoxCount = 1;
			Fox.SetActive(true);
			
			Ninja.transform.position = place1.transform.position;
			Fox.transform.position = place2.transform.position;
			break;
		case 4:
			ObjectiveNinjaCount = 1;
			Ninja.SetActive(true);
			
			ObjectiveApeCount = 1;
			Ape.SetActive(true);
			Ninja.transform.position = place1.transform.position;
			Ape.transform.position = place2.transform.position;
			break;
		case 5:
			ObjectiveSoldierCount = 2;
			Soldier.SetActive(true);
			
			ObjectiveLionCount = 1;
			Lion.SetActive(true);
			
			ObjectiveApeCount = 1;
			Ape.SetActive(true);
			
			Soldier.transform.position = place1.transform.position;
			Lion.transform.position = place2.transform.position;
			Ape.transform.position = place3.transform.position;
			break;
		case 6:
			ObjectiveSoldierCount = 2;
			Soldier.SetActive(true);
			
			ObjectiveNinjaCount = 2;
			Ninja.SetActive(true);
			
			ObjectiveLionCount = 1;
			Lion.SetActive(true);
			
			Soldier.transform.position = place1.transform.position;
			Ninja.transform.position = place2.transform.position;
			Lion.transform.position = place3.transform.position;
			
			break;
		case 7:
			ObjectiveSoldierCount = 3;
			Soldier.SetActive(true);
			
			ObjectiveApeCount = 2;
			Ape.SetActive(true);
			
			Soldier.transform.position = place1.transform.position;
			Ape.transform.position = place2.transform.position;
			break;
		case 8:
			ObjectiveSoldierCount = 3;
			Soldier.SetActive(true);
			
			ObjectiveNinjaCount = 2;
			Ninja.SetActive(true);
			
			ObjectiveLionCount = 1;
			Lion.SetActive(true);
			
			ObjectiveApeCount = 1;
			Ape.SetActive(true);
			
			Soldier.transform.position = place1.transform.position;
			Ninja.transform.position = place2.transform.position;
			Lion.transform.position = place3.transform.position;
			Ape.transform.position = place4.transform.position;
			break;
		case 9:
			ObjectiveNinjaCount = 3;
			Ninja.SetActive(true);
			
			ObjectiveApeCount = 1;
			Ape.SetActive(true);
			
			ObjectiveLionCount =  1;
			Lion.SetActive(true);
			
			ObjectiveFoxCount = 1;
			Fox.SetActive(true);
			
			Ninja.transform.position = place1.transform.position;
			Ape.transform.position = place2.transform.position;
			Lion.transform.position = place3.transform.position;
			Fox.transform.position = place4.transform.position;
			break;
		case 10:
			ObjectiveSoldierCount = 4;
			Soldier.SetActive(true);
			
			ObjectiveNinjaCount = 2;
			Ninja.SetActive(true);
			
			ObjectiveFoxCount = 2;
			Fox.SetActive(true);
		
			Soldier.transform.position = place1.transform.position;
			Ninja.transform.position = place2.transform.position;
			Fox.transform.position = place3.transform.position;
			break;
		}
		// Must run after the switch, because it labels only the icons the level has just
		// activated.
		SetObjectiveIcons();
		playButton.GetComponent<DialogButton>().TouchDown_Click_Event+= playGameButtonAction;
		
		helpButton.GetComponent<DialogButton>().TouchDown_Click_Event+=helpGameButtonAction;
		gamePlayScript = gameObject.GetComponent<GamePlay>();
	}
	
	void SetObjectiveIcons()
	{
		// activeInHierarchy also needs every parent to be active. An icon the level did not enable
		// gets no label here and is skipped again in Update.
		if(Soldier.activeInHierarchy)
		{
			Soldier.GetComponentInChildren<TextMesh>().text = "x"+ObjectiveSoldierCount;	
		}
		if(Ninja.activeInHierarchy)
		{
			Ninja.GetComponentInChildren<TextMesh>().text = "x"+ObjectiveNinjaCount	;
		}
		if(Ape.activeInHierarchy)
		{
			Ape.GetComponentInChildren<TextMesh>().text = "x"+ObjectiveApeCount;
		}
		if(Fox.activeInHierarchy)
		{
			Fox.GetComponentInChildren<TextMesh>().text = "x"+ObjectiveFoxCount;
		}
		if(Lion.activeInHierarchy)
		{
			Lion.GetComponentInChildren<TextMesh>().text = "x"+ObjectiveLionCount;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Completion is checked before Increment. A soldier counted in this frame is therefore
		// seen by the completion check on the next frame.
		ChekLevelComplete();
		Increment();
		// Example: in level 7 with one soldier counted, the label reads "1/3". The <= guard stops
		// updating once a total passes its target, so if the total reaches 4 the label stays at
		// "3/3".
		if(firstTime)
		{
			if(Soldier.activeInHierarchy && totalSoldierCount <= ObjectiveSoldierCount)
			{
				Soldier.GetComponentInChildren<TextMesh>().text = totalSoldierCount+"/"+ObjectiveSoldierCount;	
			}
			if(Ninja.activeInHierarchy && totalNinjaCount <= ObjectiveNinjaCount)
			{
				Ninja.GetComponentInChildren<TextMesh>().text = totalNinjaCount+"/"+ObjectiveNinjaCount;
			}
			if(Ape.activeInHierarchy && totalApeCount <= ObjectiveApeCount)
			{
				Ape.GetComponentInChildren<TextMesh>().text = totalApeCount+"/"+ObjectiveApeCount;
			}
			if(Fox.activeInHierarchy && totalFoxCount <= ObjectiveFoxCount)
			{
				Fox.GetComponentInChildren<TextMesh>().text = totalFoxCount+"/"+ObjectiveFoxCount;
			}
			if(Lion.activeInHierarchy && totalLionCount <= ObjectiveLionCount)
			{
				Lion.GetComponentInChildren<TextMesh>().text =totalLionCount+"/"+ObjectiveLionCount;
			}
		}
		
	}
    void Increment()
	{
		// The flag is cleared as it is consumed, so each raise adds exactly one. Raising it twice
		// before this runs still counts once.
		if(SoldierScript.pressed)
			{
				totalSoldierCount ++;
			SoldierScript.pressed =false;
			}
	}
	/// <summary>
	/// WaitForSeconds uses scaled time, so a zero time scale postpones the scene load.
	/// </summary>
	IEnumerator LoadLevel()
	{
		
		yield return new WaitForSeconds(2.0f);
		Application.LoadLevel("Game Over");
	}
	/// <summary>
	/// Every target kind for the current level must reach its count. Once that holds it keeps
	/// holding, so the save and a new LoadLevel coroutine repeat every frame until the scene
	/// changes.
	/// </summary>
	void ChekLevelComplete()
	{

		int levelNumber = PlayerPrefs.GetInt("Level");
			switch(levelNumber)
		{
			case 1:
			// Level 1 needs at least 2 soldiers and 1 lion. Soldiers come from Increment; the lion
			// total has to be raised by other code.
			if(totalSoldierCount >= ObjectiveSoldierCount  && totalLionCount >= ObjectiveLionCount)
			{
				PlayerPrefs.SetString("GameOver","LevelComplete");
				PlayerPrefs.Save();
				StartCoroutine(LoadLevel());
			}
			break;
		case 2:
			if(totalSoldierCount >= ObjectiveSoldierCount)
			{
				PlayerPrefs.SetString("GameOver","LevelComplete");
				PlayerPrefs.Save();
				StartCoroutine(LoadLevel());
			}
			break;
		case 3:
			if( totalNinjaCount >= ObjectiveNinjaCount && totalFoxCount >= ObjectiveFoxCount)
			{
				PlayerPrefs.SetString("GameOver","LevelComplete");
				PlayerPrefs.Save();
				StartCoroutine(LoadLevel());
			}
			break;
		case 4:
			if( totalNinjaCount >= ObjectiveNinjaCount  && totalApeCount >= ObjectiveApeCount)
			{
				PlayerPrefs.SetString("GameOver","LevelComplete");
				PlayerPrefs.Save();
				StartCoroutine(LoadLevel());
			}
			break;
		case 5:
			if(totalSoldierCount >= ObjectiveSoldierCount && totalApeCount >= ObjectiveApeCount && totalLionCount >= ObjectiveLionCount)
			{
				PlayerPrefs.SetString("GameOver","LevelComplete");
				PlayerPrefs.Save();
				StartCoroutine(LoadLevel());
			}
			break;
		case 6:
			if(totalSoldierCount >= ObjectiveSoldierCount && totalNinjaCount >= ObjectiveNinjaCount && totalLionCount >= ObjectiveLionCount)
			{
				PlayerPrefs.SetString("GameOver","LevelComplete");
				PlayerPrefs.Save();
				StartCoroutine(LoadLevel());
			}
			break;
		case 7:
			if(totalSoldierCount >= ObjectiveSoldierCount && totalApeCount >= ObjectiveApeCount)
			{
				PlayerPrefs.SetString("GameOver","LevelComplete");
				PlayerPrefs.Save();
				StartCoroutine(LoadLevel());
			}
			break;
		case 8:
			if(totalSoldierCount >= ObjectiveSoldierCount && totalNinjaCount >= ObjectiveNinjaCount && totalLionCount >= ObjectiveLionCount && totalApeCount >= ObjectiveApeCount )
			{
				PlayerPrefs.SetString("GameOver","LevelComplete");
				PlayerPrefs.Save();
				StartCoroutine(LoadLevel());
			}
			break;
		case 9:
			if(totalNinjaCount >= ObjectiveNinjaCount && totalApeCount >= ObjectiveApeCount  && totalLionCount >= ObjectiveLionCount && totalFoxCount >= ObjectiveFoxCount)
			{
				PlayerPrefs.SetString("GameOver","LevelComplete");
				PlayerPrefs.Save();
				StartCoroutine(LoadLevel());
			}
			break;
		case 10:
			if(totalSoldierCount >= ObjectiveSoldierCount && totalNinjaCount >= ObjectiveNinjaCount && totalFoxCount >= ObjectiveFoxCount)
			{
				PlayerPrefs.SetString("GameOver","LevelComplete");
				PlayerPrefs.Save();
				StartCoroutine(LoadLevel());
			}
			break;
		}
		
	}
	/// <summary>
	/// Switches from the objectives dialog to play. It shows the joystick chosen by
	/// GamePlay.ArcherCameraSwitch, shows the map camera only when the "mapPlace" pref is 1, then
	/// enables the Gorrila component, the timer and the buttons. Setting firstTime starts the
	/// progress labels.
	/// </summary>
	void playGameButtonAction (GameObject obj)
	{
		GamePlay.viewChek = true;
		
		if(GamePlay.ArcherCameraSwitch){
		JoyStick1.SetActive(true);
		}
		else{
		JoyStick2.SetActive(true);
		}
		GamePlay.viewChek = true;
		if(Application.platform ==  RuntimePlatform.Android|| Application.platform == RuntimePlatform.IPhonePlayer)
		{
			// Runs only on Android and iOS players. For level 3 it logs "Level_3 Started".
			FlurryAgent.Instance.logEvent("Level_"+ PlayerPrefs.GetInt("Level")+" Started");
		}
		
		if(PlayerPrefs.GetInt("mapPlace",0) == 1)
		{
			mapCamera.SetActive(true);
		}
		AimButton.SetActive(true);
		 objective_chek = 1;
		gameTimer.SetActive(true);
		objectivesDialouge.SetActive(false);
		player.GetComponent<Gorrila>().enabled = true;
		helpButton.SetActive(true);
		firstTime = true;
	}
	/// <summary>
	/// Always hides the active joystick and the aim button. It reopens the dialog, hides the map
	/// camera and disables Gorrila only when the pause dialog is not showing; otherwise the
	/// controls stay hidden and the dialog stays closed.
	/// </summary>
	void helpGameButtonAction(GameObject obj)
	{
		GamePlay.viewChek = false;
        if (GamePlay.ArcherCameraSwitch)
        {
            JoyStick1.SetActive(false);
        }
        else
        {
            JoyStick2.SetActive(false);
        }
         
		GamePlay.viewChek = false;
		AimButton.SetActive(false);
		if(!pause_Dialog.activeInHierarchy)
		{
			if(PlayerPrefs.GetInt("mapPlace",0) == 1)
			{
				mapCamera.SetActive(false);
			}
		     objective_chek = 0;
		objectivesDialouge.SetActive(true);
		player.GetComponent<Gorrila>().enabled = false;
		}
		
	}
}

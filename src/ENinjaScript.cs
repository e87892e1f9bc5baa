/*
 * Drives one enemy ninja against the player. Each frame, when any enemy-layer collider lies within
 * 12 units of the player, it either plays a random close attack with a one-second cooldown and a
 * battle cry, or, against the archer in the right view, faces the player and throws shurikens on a
 * 1.5 s cycle. Collisions decide death: a bow hit kills at once, while repeated sword contacts
 * shrink the health bar until the ninja dies in slow motion, adds score and, for the first death
 * since an enemy started, turns the camera. The "Untagged" tag marks a dead ninja and blocks
 * further attacks and kills.
 */
using UnityEngine;
using System.Collections;

public class ENinjaScript : MonoBehaviour {
	
	public GameObject ESpawnerPoint;
	public GameObject EShuriken;
	public GameObject PlayerNinja;
	public GameObject[] Enemyweapons;
	public GameObject[] Playerweapons;
	public GameObject playerHit;
	public GameObject enemyHit;
	public GameObject EnemyHealth;
	public GameObject PlayerHealth;
	public GameObject NinjaArea;
	public GameObject Blood;
	public GameObject scoreObject;
	public TextMesh scoretext;
	public GameObject cameraRotation;
	public GameObject areaColl;
	/// <summary>
	/// Shared by every enemy; while true, no close attack starts.
	/// </summary>
	public static bool pausCheck =  false;
	private int enemyLayer;
	/// <summary>
	/// Cleared when a close attack starts and set again by animDelay one second later, so at most
	/// one new attack clip starts per second; soundWait pairs one battle cry with each such start.
	/// </summary>
	private bool animWait = true;
	private bool soundWait = true;
	/// <summary>
	/// Static and reset in every Start, so the camera turn in endSlowMotion happens only once until
	/// an enemy is started again.
	/// </summary>
	public static bool cameraTurned;

	public AudioSource audioScorceGmObj; 
	public AudioClip[] ninClip;

	public AudioClip NinjaShurkinSound; 
	public AudioClip NinjaDeathSound;

	/// <summary>
	/// True when a new throw may begin; throwShuriken clears it and spawnShuriken sets it again,
	/// 1.5 s later in all.
	/// </summary>
	bool shukrinChk;
	/// <summary>
	/// Points for a sword kill, added to the saved total and shown in the floating text.
	/// </summary>
	private int score =15;	
	/// <summary>
	/// Close-attack clips picked at random; the jump swing is listed twice, so it comes up 2 times
	/// in 16.
	/// </summary>
	private string[] AnimationNames = new string[] { "S_1H_5X_Combo", "S_1H_360_Jump_swing", "S_1H_sword_parry_low_front", "S_1H_sword_swing_high_straight_down", "S_1H_sword_swing_right", "S_1H_sword_thrust", "S_2W_L_parry_mid_front", "S_2W_L_swing_right", "S_2W_R_parry_front", "S_2W_R_swing_left", "S_2W_R_swing_right", "S_2W_scissors_bow", "S_2W_Smash Frenzy_on_place", "S_2W_windmill_bow_01", "S_arm_kick_right", "S_1H_360_Jump_swing" };

	void Start()
	{	
		// Bit mask for OverlapSphere: layer index n becomes 1 shifted left by n, so layer 8 gives
		// 256.
		enemyLayer = 1 << LayerMask.NameToLayer("NinjaLayer");
		cameraTurned = false;
		shukrinChk = true;
		// Weapon colliders start disabled; the sword-death path turns them off again.
		foreach(GameObject weapon in Enemyweapons)
		{
			weapon.GetComponent<MeshCollider>().enabled = false;
		}
		
		
	}

	void Update () 
	{	
		 // The enemy acts only while an enemy is within 12 units of the player; its own distance
		 // then picks the close attack or the throw.
		 Collider[] Hitcolliders = Physics.OverlapSphere(PlayerNinja.transform.position, 12, enemyLayer);
		    if (Hitcolliders.Length > 0) 
		    {
		        for (var i = 0; i < Hitcolliders.Length; i ++) 
		        {
		            // Each enemy measures its own distance to the player.
		            float dist = Vector3.Distance(gameObject.transform.position, PlayerNinja.transform.position);

					if(dist < 2 && PlayerNinja.tag != "Untagged" && gameObject.tag !="Untagged" && !pausCheck)
					{
						// Random.Range with ints excludes the upper bound, so indices run 0 to 15.
						int randomrange = Random.Range(0, AnimationNames.Length);
						if(animWait)
						{
							gameObject.animation.CrossFade (AnimationNames[randomrange]);
							animWait = false;
							StartCoroutine(animDelay());
						}
					}
					// Throwing only targets the archer, and only while GamePlay.viewChek is set.
					if(dist < 30 && PlayerNinja.name == "archer_LOD1" && GamePlay.viewChek)
					{
						gameObject.transform.LookAt(PlayerNinja.transform);
						gameObject.animation.Play ("S_2W_R_swing_right");
						gameObject.animation["S_2W_R_swing_right"].speed = 0.8f;
						if(shukrinChk)
						{
							StartCoroutine(throwShuriken());
						}
					}
				}
		    }

	}	

	IEnumerator animDelay()
	{

		if (soundWait) {
			int clipIndex = Random.Range (0, ninClip.Length);

			audioScorceGmObj.PlayOneShot(ninClip [clipIndex]);
			soundWait = false;
		}

		yield return new WaitForSeconds(1.0f);
		animWait = true;
		soundWait = true;
	}

	/// <summary>
	/// The sound plays at once, the shuriken appears 0.5 s later, and another throw is allowed 1 s
	/// after that.
	/// </summary>
	IEnumerator throwShuriken()
	{
		shukrinChk = false;
		GameObject.Find ("archer_LOD1").GetComponent<AudioSource> ().audio.PlayOneShot (NinjaShurkinSound);
		yield return new WaitForSeconds(0.5f);
		StartCoroutine(spawnShuriken());

	}
	
	IEnumerator spawnShuriken()
	{
		GameObject shuriken ;
		
		shuriken = Instantiate(EShuriken, ESpawnerPoint.transform.position, ESpawnerPoint.transform.rotation ) as GameObject;
		 // A thrown shuriken lives only half a second.
		 Destroy(shuriken , 0.5f);
		
		yield return new WaitForSeconds(1.0f);
		shukrinChk = true;
	}

	void OnCollisionEnter (Collision other)
	{
		Debug.Log("Lornenex technology :" + other.collider.tag);
		// A bow hit kills outright, with no health check, slow motion or score.
		if(other.collider.tag == "bow")
		{
			
			gameObject.tag = "Untagged";
			gameObject.GetComponent<BoxCollider>().enabled = false;
			gameObject.animation.Stop();
			gameObject.animation.Play("S_Die_fall_backward");
			NewObjeciveScript.totalNinjaCount++;
			// Disabling this script stops Update, so the dead ninja neither attacks nor throws.
			gameObject.GetComponent<ENinjaScript>().enabled = false;
			gameObject.transform.GetChild (0).gameObject.SetActive(false);
			GameObject.Find ("archer_LOD1").GetComponent<AudioSource> ().audio.PlayOneShot (NinjaDeathSound);



			Debug.Log("Zii Bow shin");
		}
		if(other.collider.tag == "Ninja")
		{	
			// Time.deltaTime here is the physics step; at 0.02 s each contact removes 0.04, so a
			// bar of x scale 1 empties after 25 contacts.
			if(EnemyHealth.transform.localScale.x >= 0.01f && PlayerNinja.animation.isPlaying)
			{
				EnemyHealth.transform.localScale = new Vector3(EnemyHealth.transform.localScale.x - 2 * Time.deltaTime, EnemyHealth.transform.localScale.y, EnemyHealth.transform.localScale.z);
				GameObject blood = Instantiate(Blood, gameObject.transform.position, gameObject.transform.rotation) as GameObject;
				Destroy(blood, 0.3f);
			}
			// The Untagged check lets this death run only once, since the block untags the ninja.
			if(EnemyHealth.transform.localScale.x <= 0.01f && gameObject.tag !="Untagged")
			{
				foreach(GameObject weapon in Enemyweapons)
				{
					weapon.GetComponent<MeshCollider>().enabled = false;
				}
				// Slow motion at 0.2 speed for the death; endSlowMotion resets it after 2 s of
				// scaled time, about 10 s of real time.
				Time.timeScale = 0.2f;
				gameObject.animation.Play("S_Die_fall_backward");
				PlayerNinja.animation.Play("S_Bowing");
				gameObject.tag = "Untagged";
				gameObject.GetComponent<BoxCollider>().enabled = false;
				NewObjeciveScript.totalNinjaCount++;
				DisplayTextOnCollision();
				// The running total is kept in PlayerPrefs under "scoreValue" and saved at once;
				// an unset key reads as 0, so the first kill stores 15.
				PlayerPrefs.SetInt("scoreValue", PlayerPrefs.GetInt("scoreValue") + score);
				scoretext.text = PlayerPrefs.GetInt("scoreValue").ToString();
				PlayerPrefs.Save();
				gameObject.transform.GetChild (0).gameObject.SetActive(false);

				StartCoroutine(endSlowMotion());
			}
			
		}
	}

	IEnumerator endSlowMotion()
	{
		yield return new WaitForSeconds(2.0f);
		Time.timeScale = 1;
		if(!cameraTurned)
		{
			// Turning -290 degrees about y ends at the same angle as turning +70.
			cameraRotation.transform.Rotate(new Vector3(0 , -290 , 0));
			cameraTurned = true;
		}
	}
	
	void DisplayTextOnCollision()
    {
        // Clones the score template at the template's own place and shows this kill's points.
        GameObject texObj = Instantiate(scoreObject, scoreObject.transform.position, scoreObject.transform.rotation ) as GameObject;
		texObj.renderer.enabled = true;
		TextMesh textObj = texObj.GetComponent<TextMesh>();
		textObj.text = score.ToString();
	
		iTween.ScaleTo(texObj, iTween.Hash("x", 0.4f, "y", 0.4f, "time", 0.3f, "easetype", iTween.EaseType.easeOutBack));
	    // Drifts right by a random 0.1 to 0.9 units and up by 1 over one second while fading out;
	    // the clone is destroyed after 2 s.
	    iTween.MoveTo (texObj, iTween.Hash ("x", (texObj.transform.position.x +(Random.Range(1f, 9f)/10f)), "y", (texObj.transform.position.y + 1) , "time", 1f, "easetype", iTween.EaseType.easeOutBack));
		iTween.FadeTo(texObj, iTween.Hash("alpha", 0, "time", 1f));
        Destroy(texObj, 2.0f);
    }
}

/*
 * Moves an arrow and applies its hits. Start gives the rigidbody one forward push. A collision
 * counts only with objects tagged Enemy, hunt or ENinjabody; in game mode each such hit adds 15 to
 * the saved "newscoreValue" and shows it on ScoreText99. The target's exact name then picks the
 * reaction: the lion, gorilla and fox stop walking, play a slowed or normal death clip and sound,
 * and raise their kill counters, while the hunter either ends the tutorial or dies and is counted.
 */
using UnityEngine;
using System.Collections;

public class arrowScript : MonoBehaviour {	
	/// <summary>
	/// Applied once in Start as a plain force over one physics step: with mass 1 and a 0.02 s step,
	/// a force of 1000 gives about 20 units per second.
	/// </summary>
	public float force = 1;
	
	int score = 15;	
	TextMesh scoreObject;
	GameObject lastHitObject =null;
	
	public AudioClip LionDeathSound;
	public AudioClip FoxDeathSound;
	public AudioClip ApeDeathSound;
	public AudioClip HunterDeathSound;
	
	void Start () 
	{
		gameObject.rigidbody.AddForce( transform.forward * force );	
		
		// A "tutorial" value of 1 means the tutorial is over, as set by RunGame; only then is
		// score kept.
		if(PlayerPrefs.GetInt("tutorial") == 1)
		{
			scoreObject = GameObject.Find("ScoreText99").GetComponent<TextMesh>();	
		}
	}	
	void OnCollisionEnter (Collision other)
	{
		if(other.gameObject.collider.tag == "Enemy" || other.gameObject.collider.tag == "hunt" || other.gameObject.collider.tag == "ENinjabody" )
		{
			
			Debug.Log("Archer Bow is collided with :" + other.collider.gameObject.name + "nd name of Obj is :" + gameObject.name);
			if(other.collider.gameObject != lastHitObject)
			{	
				lastHitObject = other.collider.gameObject;
				
			}
			
			if(other.gameObject.collider.tag == "Enemy" || other.gameObject.collider.tag == "hunt")
			{
				// Untagging makes later arrows ignore this animal or hunter; ENinjabody targets
				// keep their tag and score again on every hit.
				other.collider.gameObject.tag = "Untagged";
			}
			if(PlayerPrefs.GetInt("tutorial") == 1)
			{
				// An unset key reads as 0, so the first hit stores 15.
				PlayerPrefs.SetInt("newscoreValue", PlayerPrefs.GetInt("newscoreValue" , 0) + score);
				PlayerPrefs.Save();
				Debug.Log("Gorilaaa :: " +  PlayerPrefs.GetInt("newscoreValue"));
				GameObject.Find("ScoreText99").GetComponent<TextMesh>().text = PlayerPrefs.GetInt("newscoreValue").ToString();
				
			}
			// The cases go by exact object name; a tagged target with any other name only scores.
			if(other.collider.gameObject.name.Equals("LION"))
			{
				
				GameObject.Find ("archer_LOD1").GetComponent<AudioSource> ().audio.PlayOneShot (LionDeathSound);
				other.collider.gameObject.GetComponent<Way_Points>().enabled = false;
				other.collider.gameObject.animation.Stop();
				other.collider.gameObject.animation.Play("death");
				// At half speed the death clip lasts twice its length.
				other.collider.gameObject.animation["death"].speed = 0.5f;
				Camera.main.audio.PlayOneShot(LionDeathSound);

				NewObjeciveScript.totalLionCount ++;
			}

			if(other.collider.gameObject.name.Equals("Gorilla") )
			{
				
				GameObject.Find ("archer_LOD1").GetComponent<AudioSource> ().audio.PlayOneShot (ApeDeathSound);
				other.collider.gameObject.GetComponent<Way_Points>().enabled = false;
				other.collider.gameObject.animation.Stop();
				other.collider.gameObject.animation.Play("Death Back");
				other.collider.gameObject.animation["Death Back"].speed = 0.5f;
				Camera.main.audio.PlayOneShot(ApeDeathSound);
				NewObjeciveScript.totalApeCount ++;
			}
			if(other.collider.gameObject.name.Equals("Fox") )
			{
				
				GameObject.Find ("archer_LOD1").GetComponent<AudioSource> ().audio.PlayOneShot (FoxDeathSound);
				other.collider.gameObject.GetComponent<Way_Points>().enabled = false;
				other.collider.gameObject.animation.Stop();
				other.collider.gameObject.animation.Play("death");
				Camera.main.audio.PlayOneShot(FoxDeathSound);
				NewObjeciveScript.totalFoxCount ++;
			}
			if(other.collider.gameObject.name.Equals("Hunter") )
			{
				// In the tutorial the hunter only falls and is not counted; RunGame then ends the
				// tutorial.
				if(PlayerPrefs.GetInt("tutorial") != 1)
				{
					Debug.Log("Hnter tutorial!!!!");
					other.collider.gameObject.animation.Stop();
					other.collider.gameObject.animation.Play("Daying_on_belt");
					
					StartCoroutine(RunGame());
				}
				else
				{
					GameObject.Find ("archer_LOD1").GetComponent<AudioSource> ().audio.PlayOneShot (HunterDeathSound);
					// Both colliders go off, so they take no further arrow hits.
					other.collider.gameObject.transform.GetChild(2).GetComponent<BoxCollider>().enabled = false;
					other.collider.gameObject.GetComponent<BoxCollider>().enabled = false;
					other.collider.gameObject.GetComponent<Way_Points>().enabled = false;
					Debug.Log("hunter is on Check");
					other.collider.gameObject.animation.Stop();								
					other.collider.gameObject.animation.Play("Daying_on_belt");
					NewObjeciveScript.totalSoldierCount ++;
				}
				
			}
		}
	}
	
	/// <summary>
	/// The 0.2 s wait lets the hunter's fall begin before the GamePlay scene loads; the saved flag
	/// then puts all later arrows in game mode.
	/// </summary>
	IEnumerator RunGame()
	{
		yield return new WaitForSeconds(0.2f);
		PlayerPrefs.SetInt("tutorial", 1);
		PlayerPrefs.Save();
		Application.LoadLevel("GamePlay");
	}

	void DisplayTextOnCollision()
    {
        GameObject texObj = Instantiate(scoreObject, scoreObject.transform.position, scoreObject.transform.rotation ) as GameObject;
		TextMesh textObj = texObj.GetComponent<TextMesh>();
		
		iTween.ScaleTo(texObj, iTween.Hash("x", 0.4f, "y", 0.4f, "time", 0.3f, "easetype", iTween.EaseType.easeOutBack));
		
	    iTween.MoveTo (texObj, iTween.Hash ("x", (texObj.transform.position.x +(Random.Range(1f, 9f)/10f)), "y", (texObj.transform.position.y + 1) , "time", 1f, "easetype", iTween.EaseType.easeOutBack));
		iTween.FadeTo(texObj, iTween.Hash("alpha", 0, "time", 1f));
        Destroy(texObj, 1.2f);
    }
}

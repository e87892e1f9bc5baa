using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Soldier_Fire : MonoBehaviour {
	public GameObject actual_Bulet;
	public GameObject cube;
	public  Transform Wolf_Player;
	public GameObject Wolf_;
	public float chek;
	private float distance_player;
	public float radius_player =5f;
	public Transform wolf_mesh;
	public GameObject player;
	public Camera cam1;  
	public Camera cam2;
	public int Colision_Chek;
	public int death_chek;
	public GameObject blood;
	public Transform bulet_move_to;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		distance_player = Vector3.Distance(this.gameObject.transform.position, Wolf_.gameObject.transform.position);
		// Every frame in range, while the wolf is not running, starts another Delay. Chek lets
		// only the first of them fire; leaving range or running stops the pending ones.
		if(distance_player<radius_player && !Wolf_.animation.IsPlaying("Run"))
		{
			StartCoroutine("Delay");
		}
		else
		{
			StopCoroutine("Delay");
		}
	}

	void OnCollisionEnter(Collision collision)
		{
			if (collision.collider.tag == "Goat") 
			{
				Debug.Log("okkkkkkkkkkkk");
				cam2.enabled = true;
				cam1.enabled = false; 
				}
		
			}
		

		
	void OnCollisionExit(Collision colision)
	{

		}
	
	IEnumerator Delay()
	{  
		yield return new WaitForSeconds(2);
	// Chek becomes 1 after the first shot, making this fire-and-kill sequence one-time.
	if (chek == 0) {
			this.audio.Play ();
			this.gameObject.animation.Play ("FireReady_squat");
			player.GetComponent<Gorrila> ().enabled = false;
			this.gameObject.transform.LookAt (wolf_mesh);
			GameObject bulet = (GameObject)Instantiate (actual_Bulet, cube.transform.position, cube.transform.rotation);
			bulet.renderer.enabled = true;

			iTween.MoveTo (bulet, iTween.Hash ("position", bulet_move_to.position,
            "EaseType", "linear",
            "time", 0.5f
		
			));
			chek = 1;
		
		Wolf_.animation.Play("2LegsDeath");
		// Slow motion for the shot. GameOver sets the time scale back to 1 after its 2 second wait.
		Time.timeScale = 0.7f;
		Destroy(bulet, 1);
		StartCoroutine(GameOver());
		}
	}
	

	IEnumerator GameOver()
	{
		yield return new WaitForSeconds(2);
		Time.timeScale = 1;
		// Saved before the load so the next scene can read the flag.
		PlayerPrefs.SetString ("GameOver","over");
		PlayerPrefs.Save ();
		Application.LoadLevel ("Game Over");
	}
	

	}

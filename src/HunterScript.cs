/*
 * Runs a hunter enemy that watches for colliders on the "ShipsLayer_Hunter" layer within 15 units.
 * Once one is inside 11 units, it faces the player and starts Hunter_Attack, which kills the
 * player after 4 s unless the player has already collided with it. A collision from "Tiger" sets
 * Hunter_Collision_Chek, which stops the proximity checks and plays the player's attack and the
 * hunter's death animations.
 */
using UnityEngine;
using System.Collections;

public class HunterScript : MonoBehaviour {

	private int enemyLayer;
	public GameObject Gorrila_Object;
	public bool Hunter_Bool;
	public Camera Cam2;
	public Camera CamMain;
	public int Hunter_Collision_Chek;
	public int Animation_Playing;
	public GameObject Blood;
	// Use this for initialization
	void Start () {
		Hunter_Bool = false;
		Hunter_Collision_Chek = 0;
		Animation_Playing=0;
		Debug.Log ("HunterBool" + Hunter_Bool);
		// Turns the layer index into a one-bit mask for Physics.OverlapSphere.
		enemyLayer = 1 << LayerMask.NameToLayer ("ShipsLayer_Hunter");
	}

	IEnumerator Hunter_Attack(){

		while (true) {

			if (Hunter_Bool) {
			yield return new WaitForSeconds (4f);
				// Rechecked after the 4 s wait, so leaving range or striking the hunter during the
				// wait spares the player.
				if (Hunter_Bool && Hunter_Collision_Chek!=1) {
		
						CamMain.enabled = false;
						Cam2.enabled = true;
						Gorrila_Object.GetComponentInParent<Gorrila> ().enabled = false;
						// Animation_Playing makes the kill run once: the player dies, loses its
						// collider, and the hunter runs off along its Way_Points while GameOver
						// waits 5 s.
						if (Animation_Playing != 1) {
								Gorrila_Object.animation.Play ("Death2");
								Gorrila_Object.GetComponent<BoxCollider> ().enabled = false;
								Animation_Playing = 1;
								GameObject blood = Instantiate (Blood, Gorrila_Object.transform.position, Gorrila_Object.transform.rotation) as GameObject;
								Destroy (blood, 1f);
								gameObject.animation.Play ("Run");
								GetComponent<Way_Points> ().enabled = true;
								GetComponent<BoxCollider> ().enabled = false;
			
								StartCoroutine (GameOver ());
						}
						
				Debug.Log("8Seconds");
			
				}
				}
			else
			yield return null;
		}
	
	}

	IEnumerator GameOver()
	{
		yield return new WaitForSeconds(5f);
		
		PlayerPrefs.SetString("GameOver","over");
		PlayerPrefs.Save();
		
		Application.LoadLevel("Game Over");
		
	}

	// Update is called once per frame
	void Update () {
		if (Hunter_Collision_Chek != 1) {
		var enemies = Physics.OverlapSphere (gameObject.transform.position, 15f, enemyLayer);
		Debug.Log("hitColider_Hunter"+enemies.Length);
		if (enemies.Length>0) {
				for(int i=0;i<enemies.Length;i++){		
				
				// Distance is always taken to the first overlapping collider, so a result between
				// 11 and 15 units stops the attack.
				var dist = Vector3.Distance (enemies [0].gameObject.transform.position,gameObject.transform.position);
				Debug.Log ("dis_hunter" + dist);
				
				if (dist < 11f) {
					Debug.Log("Near");	
					// The attack starts by name when the player comes in range, so the
					// string StopCoroutine below stops it when the player leaves.
					if(!Hunter_Bool) StartCoroutine("Hunter_Attack");
					Hunter_Bool=true;
					gameObject.transform.LookAt(Gorrila_Object.transform);
				} else {
					Debug.Log("Far");
					Hunter_Bool=false;
					StopCoroutine("Hunter_Attack");
				
				}
			}
		}
		}
	}
	void OnCollisionEnter (Collision collidingOne) {
		Debug.Log("ok");
		// Only a collider named "Tiger" hitting a hunter tagged "hunt" counts; the player's
		// movement is paused and returned by Came_Change 3 s later.
		if(collidingOne.collider.name.Equals("Tiger") && gameObject.tag=="hunt")
			{
			
				Gorrila_Object.GetComponentInParent<Gorrila>().enabled =false;
				CamMain.enabled=false;
				Cam2.enabled=true;
				Hunter_Collision_Chek=1;
			   StartCoroutine(Came_Change());

				Gorrila_Object.animation.PlayQueued("Attack2",QueueMode.PlayNow);
				Gorrila_Object.animation.PlayQueued("Clean",QueueMode.CompleteOthers);
				gameObject.animation.PlayQueued("Daying_on_belt",QueueMode.PlayNow);
				// The death animation runs at a tenth of its normal speed.
				gameObject.animation["Daying_on_belt"].speed=0.1f;
			}
		
	}
	IEnumerator Came_Change(){
		yield return new WaitForSeconds(3f);
				Cam2.enabled=false;
				CamMain.enabled=true;
				Gorrila_Object.GetComponentInParent<Gorrila>().enabled =true;
	
	}
}

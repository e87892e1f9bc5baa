/*
 * Drains a timer bar over 100 seconds by setting this object's x scale to the remaining fraction.
 * While the bar is between 0.7 and 0.8, it asks the player to kill the next "Enemy"-tagged animal
 * by showing Blinking_Button with that animal's name. It then raises the static
 * Health_Increasing_Animals_bool so the prompt is not repeated. When the scale goes negative it
 * saves the GameOver flag and loads the "Game Over" scene.
 */
using UnityEngine;

public class HealthBar : MonoBehaviour {
	public float timeBarValue;
	public float totalTime;
	GameObject lifeAndTimeBar;
	public static float mytime=100f;
	bool consumeLifeFlag;
	float timebarOffsetx;
	public GameObject Blinking_Button;
	public TextMesh Blink;

	GameObject[] Health_Increasing_Animals;
	public static bool Health_Increasing_Animals_bool;
	public static string Health_Increasing_Animals_name;
	public int i;

	void Start () {
		Health_Increasing_Animals_name = string.Empty;
		mytime=100f;
		totalTime = mytime;
		timeBarValue = gameObject.transform.localScale.x;
		Health_Increasing_Animals_bool = false;
		lifeAndTimeBar = GameObject.Find ("life and time");
		// The animals whose kill is asked for in turn: the scene's animals tagged "Enemy".
		Health_Increasing_Animals  = GameObject.FindGameObjectsWithTag("Enemy");
		i = 0;
	}

	void Update () {
		gameCalculation ();
		Debug.Log ("iii" + i);
	}

	
	public void gameCalculation(){
				
		if (gameObject.transform.localScale.x >= 0) {
			mytime -= Time.deltaTime;
						// Example: with totalTime 100 and mytime 75, a 0.02 s frame gives (75 −
						// 0.02) / 100 = 0.7498, inside the prompt window.
						timeBarValue = ((mytime - Time.deltaTime) / totalTime);
			gameObject.transform.localScale = new Vector3 (timeBarValue, 1, 1);

												if (gameObject.transform.localScale.x > 0.7f) {
							
								if (gameObject.transform.localScale.x < 0.8f && Health_Increasing_Animals_bool == false && i < Health_Increasing_Animals.Length) {

										Health_Increasing_Animals_name = Health_Increasing_Animals [i].name;
							Blinking_Button.SetActive (true);
							Blink.text = "       Kill " + (Health_Increasing_Animals [i]).name + "\nTo increase Health";
				
							Blink.GetComponentInChildren<SpriteRenderer> ().enabled = true;
						
													i = i + 1;
												Health_Increasing_Animals_bool = true;
												Debug.Log("inside life");
						
								}
						}
				} else {
						PlayerPrefs.SetString ("GameOver", "over");
						PlayerPrefs.Save ();
						Application.LoadLevel ("Game Over");
				}
			// After the fourth prompt the index and the shared name are reset, so the next prompt
			// asks for the first animal again.
			if (i == 4) {
				i = 0;
			    Health_Increasing_Animals_name =string.Empty;
					}
		}

}

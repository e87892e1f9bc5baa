/*
 * Keeps a running kill score. Start subscribes to the static collision event and resets the saved
 * "scoreValue" to 0. Each collision adds the points mapped to the hit object's parent tag, then
 * shows the total in this object's TextMesh and saves it. OnDisable removes the handler so the
 * static event no longer calls this instance.
 */
using System.Collections.Generic;
using UnityEngine;

public class ScoreScript : MonoBehaviour {
	public int score;

	private static Dictionary<string, int> ObjectTypeToKillScore = new Dictionary<string, int> {
		{"zebra", 10},
		{"lion", 20},
		{"elephent", 25},
		{"uncatagory", 30},
		{"hipo", 35},
		{"deer", 10},
		{"cheetah", 25},
		{"wolf", 15},
		{"Ninja_Parent", 50},
		{"hunter_parent", 15},
		{"gorila", 15},
		{"fox", 15}
	};

	// Use this for initialization
	void Start () {
		GorrilaCollisionScript.GoatCollisionWithObjectType_ += goatCollidedWithObjectType;
		PlayerPrefs.SetInt ("scoreValue", 0);
		PlayerPrefs.Save ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void goatCollidedWithObjectType(GameObject collisionObject) {
		// The collided object must have a parent transform, because its tag decides the points.
		string collisionTag = collisionObject.transform.parent.tag;
		int killScore;
		// A tag missing from the table adds nothing, but the text and saved score are still
		// rewritten. For example, a "lion" parent adds 20.
		if (ObjectTypeToKillScore.TryGetValue (collisionTag, out killScore)) {
			score += killScore;
		}

		this.gameObject.GetComponent<TextMesh> ().text = score.ToString ();


		PlayerPrefs.SetInt ("scoreValue", score);
		PlayerPrefs.Save ();
	}


	void OnDisable() {
		GorrilaCollisionScript.GoatCollisionWithObjectType_ -= goatCollidedWithObjectType;
	}
}

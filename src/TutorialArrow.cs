using UnityEngine;

public class TutorialArrow : MonoBehaviour {
	public float force;
	// Use this for initialization
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Force is added every frame, so the arrow keeps accelerating at a rate tied to frame
		// rate.
		gameObject.rigidbody.AddForce(gameObject.transform.forward * force);
	}
	
	void OnCollisionEnter(Collision other){
		
		if(other.collider.tag == "hunt"){
			other.collider.gameObject.animation.Play("Daying_on_belt");
		}
	}	
	
}

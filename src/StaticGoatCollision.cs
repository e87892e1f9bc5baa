using UnityEngine;

public class StaticGoatCollision : MonoBehaviour {
	public AnimationClip dieAnimation;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter(Collision collision)
	{
		if (collision.transform.tag == "Goat") 
		{
			// Makes the death clip the default, so later Play() calls replay it too.
			animation.clip = dieAnimation;
			animation.Play();
		}
	}
}

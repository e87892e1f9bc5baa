/*
 * Gives the object a single forward push from its rigidbody when it starts.
 */
using UnityEngine;

public class arrowSpawnr : MonoBehaviour {	
public float force = 1;
	
	
	void Start () 
	{
		
		gameObject.rigidbody.AddForce( transform.forward * force );	
	}
	
}

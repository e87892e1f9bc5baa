using UnityEngine;

public class EnemyNinjaShuriken : MonoBehaviour {	
	
	// Use this for initialization
	
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{	
		
    	// Moves along its own forward at 30 units per second, scaled by frame time.
    	gameObject.transform.Translate(Vector3.forward * 30 *Time.deltaTime);   
	}
}

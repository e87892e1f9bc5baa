/*
 * Each press of A spawns an arrow at this object's position and rotation, removed half a second
 * later.
 */
using UnityEngine;

public class spawner : MonoBehaviour {
	public GameObject Arrow;
	
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetKeyDown(KeyCode.A))
		{
			GameObject arrow ;

			arrow = Instantiate(Arrow, gameObject.transform.position, gameObject.transform.rotation ) as GameObject;
			 Destroy(arrow , 0.5f);
		}
		
	}
}

using UnityEngine;

public class cubeCollisionFun : MonoBehaviour {

	public Transform explosionPrefab;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnCollisionEnter(Collision collision)
    {
        // Only the first contact info is processed:
        ContactPoint contact = collision.contacts[0];
        // Turns the prefab's up axis onto the surface normal at the first contact point.
        Quaternion rotation = Quaternion.FromToRotation(Vector3.up, contact.normal);
        Vector3 position = contact.point;
        // A new explosion spawns for every collision that starts.
        Instantiate(explosionPrefab, position, rotation);
    }
}

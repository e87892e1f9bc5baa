using UnityEngine;

public class setsortingorder : MonoBehaviour {
	
	public int sortingOrder;
	
	// Use this for initialization
	void Start () {
		// Needs a MeshRenderer on this object. Higher values draw on top within its sorting layer.
		gameObject.GetComponent<MeshRenderer>().sortingOrder = sortingOrder;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

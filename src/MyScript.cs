/*
 * Each frame clamps MyValue to 1..10, so 0 becomes 1.
 */
using UnityEngine;

public class MyScript : MonoBehaviour 
{
	public int MyValue;
	public string pass;
	
	void Update()
	{
		MyValue = Mathf.Clamp(MyValue,1,10);
	}
}

using UnityEngine;

/// <summary>
/// The game's touch button: raises TouchDown_Click_Event with its own object when it is touched or
/// clicked. A disabled button, or one whose collider is disabled, does nothing.
/// </summary>
public class DialogButton : MonoBehaviour {

	public event System.Action<GameObject> TouchDown_Click_Event;

	void OnMouseDown()
	{
		if(enabled && TouchDown_Click_Event != null)
			TouchDown_Click_Event(gameObject);
	}
}

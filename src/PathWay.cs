using UnityEngine;

/// <summary>
/// A path for Way_Points: its nodes in walking order. A circular path goes from the last node back
/// to the first.
/// </summary>
public class PathWay : MonoBehaviour {
	public Transform[] nodes;
	public bool isCircular;
}

/*
 * At start, places the player at the local position of this object's child indexed by the saved
 * "Level", the first child when none is saved.
 */
using UnityEngine;

public class PlayerPositionController : MonoBehaviour {
public Transform[] playerPositions;
public GameObject player;

void Start()
{
	playerPositions =new Transform[transform.childCount];
	for (int i=0;i<transform.childCount; i++)
	{
		playerPositions[i]=transform.GetChild(i);
	}
player.transform.localPosition=playerPositions[PlayerPrefs.GetInt("Level")].localPosition;

}
}

/*
 * Plays an idle clip, queues the shoot-reload clip, and after 0.5 s starts a loop that spawns an
 * arrow at SpawningPOint once per shoot-reload clip length, each arrow removed after 2 s.
 */
using UnityEngine;
using System.Collections;

public class MmArcherAnimations : MonoBehaviour {
	
	public GameObject enemy;
	public GameObject Arrow;
	public GameObject SpawningPOint;
	
	// Use this for initialization
	void Start () 
	{	
		gameObject.animation.PlayQueued("attack_idle1" , QueueMode.PlayNow);
		gameObject.animation.PlayQueued("attack_forwardshootreload" , QueueMode.CompleteOthers).speed = 1;
		
		StartCoroutine(StartShooting());
	}
	
	IEnumerator ShootArrows()
	{
		yield return new WaitForSeconds(gameObject.animation["attack_forwardshootreload"].length);
		
		GameObject arrow;

		arrow = Instantiate(Arrow, SpawningPOint.transform.position, SpawningPOint.transform.rotation ) as GameObject;
		 Destroy(arrow , 2.0f);
		// The coroutine restarts itself, so shooting repeats while this object lives.
		StartCoroutine(ShootArrows());
	}
	
	IEnumerator StartShooting()
	{
		yield return new WaitForSeconds(0.5f);
		StartCoroutine(ShootArrows());
	}
}

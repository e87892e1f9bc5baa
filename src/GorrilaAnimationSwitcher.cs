/*
 * Each call to onAnimationCompleteEvent plays a random clip from RandomAnimationNames, which needs
 * at least one entry.
 */
using UnityEngine;

public class GorrilaAnimationSwitcher : MonoBehaviour {
	
	public AnimationClip[] RandomAnimationNames;
	
	private	Gorrila goatScript;
	
	void Start () {
		goatScript = transform.GetComponent <Gorrila>();
	}
	
	public void onAnimationCompleteEvent(){
		
		int index = Random.Range(0, RandomAnimationNames.Length);
		Debug.Log("OnAnimationCompleteEvent " + RandomAnimationNames[index].name);
		animation.Play(RandomAnimationNames[index].name);
	}
}

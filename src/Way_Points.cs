/*
 * Moves an object along a PathWay's nodes. Each frame it turns toward objectToMoveTowards, steps
 * forward, and moves to the next node once within 2 units, wrapping on circular paths. It also
 * plays a run or walk clip chosen by the object's exact name. Following starts only through
 * setCustomStartNode, which Start calls when isCustomStart is set. setNewPath switches paths but
 * stops following.
 */
using UnityEngine;


public class Way_Points : MonoBehaviour {

	public Transform objectToMoveTowards;
	public PathWay path;
	public float speed;
	public float turnSpeed;
	public int currentNodeIndex;
	Transform currentNodeTrasform; 
	
	public bool isCustomStart;
	
	bool follow=true;
	
	
	void Start(){
		
	
		
			// Without a custom start, follow stays false and the object does not move until
			// setCustomStartNode runs.
			follow=false;
		  Debug.Log("TrainWayPointFollow starts");
	
			if (isCustomStart) {
			setCustomStartNode (objectToMoveTowards.gameObject);
			} else {
				currentNodeTrasform = path.nodes [currentNodeIndex];
			}
		
	}
	
	
	// Update is called once per frame
	void Update () {
	
	// The name checks are exact and case-sensitive, and objects with names not listed get no clip
	// from here.
	if(this.gameObject.name.Equals("LION")|| this.gameObject.name.Equals("BEAR")) {
		this.gameObject.animation.Play ("run");
	}
	if (this.gameObject.name.Equals ("Hunter")){
			this.gameObject.animation.Play ("Walking");
	}
	if(this.gameObject.name.Equals("Gorilla")){
			this.gameObject.animation.Play("Run");
		}
		if(this.gameObject.name.Equals("cheetahh")){
			this.gameObject.animation.Play("Slow Run");
		}
		if(this.gameObject.name.Equals("panther")){
			this.gameObject.animation.Play("Slow Run");
		}

		if(this.gameObject.name.Equals("ELEPHANT")){
			this.gameObject.animation.Play("ambleTuskAttack");
		}
		if (this.gameObject.name.Equals ("Wolf")) {
			this.gameObject.animation.Play("Run");
		}
		if (this.gameObject.name.Equals ("Fox")) {
			this.gameObject.animation.Play("run_fast");
		}
		if ( follow )
		{
			//rotate 
			float turnStep = turnSpeed*Time.deltaTime ; 
			
			// Slerp's fraction is kept within 0 to 1. For example, turnSpeed 2 at 0.02 s per frame
			// gives 0.04, which turns 4% of the way toward the target.
			turnStep = Mathf.Clamp01 (turnStep);
			
			transform.rotation = Quaternion.Slerp (transform.rotation ,Quaternion.LookRotation (objectToMoveTowards.position-transform.position ), turnStep  ) ;
			
			//move
			float moveStep = speed*Time.deltaTime; 
			
			// Caps movement at 1 unit per frame. Speed 10 moves 0.2 at 0.02 s frames, but at 0.2 s
			// frames it moves 1, not 2.
			moveStep = Mathf.Clamp01 (moveStep);

			transform.position += transform.forward *  moveStep;
			Debug.DrawLine ( transform.position, objectToMoveTowards.position , Color.cyan);
			
			// check distance
			checkAndChangeNextNode();
		}
		
		
	}
	
	
	void checkAndChangeNextNode(){
		
		// Advances only before the last node. On a path that is not circular, the last node stays
		// the target.
		if( currentNodeIndex < path.nodes.Length - 1 && (transform.position - path.nodes[ currentNodeIndex ].transform.position ).magnitude < 2f ) {
			
			currentNodeIndex+=1;
			objectToMoveTowards = path.nodes[currentNodeIndex ];
		}
		//for circular paths
		if( path.isCircular && (path.nodes.Length-1) == currentNodeIndex && (transform.position - path.nodes[ currentNodeIndex ].transform.position ).magnitude < 2f ){
			
			// On circular paths, coming within 2 units of the last node wraps to node 0.
			currentNodeIndex = 0;
			objectToMoveTowards = path.nodes[currentNodeIndex];
			currentNodeTrasform = path.nodes[ currentNodeIndex ];
		}
	}
	
	
	public void setNewPath( PathWay path_ )
	{
		Debug.Log("setting New Path for"+this.gameObject.name);
		path = path_;
		currentNodeIndex = 0;
		objectToMoveTowards = path.nodes[currentNodeIndex];
		currentNodeTrasform = path.nodes[ currentNodeIndex ];
		// Resets to node 0 and stops following, so setCustomStartNode must run again before the
		// object moves.
		follow = false;
	}
	
	
	public void setCustomStartNode( GameObject customStartNode ){
		
		Debug.Log("setting new path with custom node");
		// Matches nodes by name. If no node matches, the index and target stay unchanged, but
		// following still starts.
		for(int i =0; i < path.nodes.Length ; i++){
			
			if( customStartNode.name == path.nodes[i].name)
			{
				Debug.Log("---->customNodeIndex:"+i);
				
				currentNodeIndex = i;
				objectToMoveTowards = path.nodes[ i ];
				currentNodeTrasform = objectToMoveTowards.transform;
				
				break;
			}
		
		
		}
		
		
		
		
		follow= true;
		
	}
}

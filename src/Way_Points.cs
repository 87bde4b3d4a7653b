/*
 * Steers this object along a PathWay's nodes. Each frame it turns toward objectToMoveTowards,
 * moves forward a clamped step, and moves on to the next node once within 2 units of the current
 * one. On a circular path the last node leads back to node 0; otherwise the target stays on the
 * last node. setNewPath resets to node 0 and pauses following, while setCustomStartNode jumps to a
 * node by name and resumes it.
 */
using UnityEngine;


public class Way_Points : MonoBehaviour 
{

    public Transform objectToMoveTowards;

    public PathWay path;
	
	public float speed; 
	
	public float turnSpeed;
	
	private Transform currentNodeTrasform; 
	
	public int currentNodeIndex =0; 
	
	public bool isCustomStart;
	
	private bool follow = true; 
	
	void start()
        {
        follow = false; 
		
		Debug.Log("TrainWayPointFollow starts"); 
		
		//Setting next gameobject to follow 
		
		if (isCustomStart==true)
		{
			setCustomStartNode(objectToMoveTowards.gameObject);  
		}
		else
		{ 
		 currentNodeTrasform = path.nodes[currentNodeIndex]; 
		} 
		
		
		
		}
		
    void Update() 
    { 
        if (follow == true)
        { 
		  // Clamp01 caps the fraction at 1, so a large turnSpeed or a long frame turns the object
		  // straight at the target.
		  float turnStep = Mathf.Clamp01(turnSpeed * Time.deltaTime);
		    
		   transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(objectToMoveTowards.position - transform.position), turnStep);
			
  		  // The step is taken along the new facing and is at most one unit per frame; speed 5 at
  		  // 0.02 s per frame moves 0.1 units.
  		  float moveStep = Mathf.Clamp01(speed * Time.deltaTime);
    
            transform.position += transform.forward * moveStep;

             // Debugging the line to the node being followed
            Debug.DrawLine(transform.position, objectToMoveTowards.position, Color.cyan); 
			
			
			//Changing path
			checkAndChangeNextNode();
		}
    } 
	
	void checkAndChangeNextNode()
	{
		
		// The 2-unit radius is measured to the node at currentNodeIndex, not to
		// objectToMoveTowards.
		if ((currentNodeIndex < path.nodes.Length - 1) && (transform.position-path.nodes[currentNodeIndex].position).magnitude<2f)
        {
			currentNodeIndex++;
			
			objectToMoveTowards =path.nodes[currentNodeIndex]  ;
		}  
		
		// On a circular path, reaching the last node jumps back to node 0.
		if ((path.isCircular==true)&&(path.nodes.Length-1==currentNodeIndex) && (transform.position-path.nodes[currentNodeIndex].position).magnitude<2f)
		{
			currentNodeIndex=0; 
			objectToMoveTowards =path.nodes[currentNodeIndex]  ;
			currentNodeTrasform = path.nodes[currentNodeIndex];
		} 
			
	} 
	
	
	
	
	public void  setNewPath(PathWay path_)
	{ 
		
		Debug.Log("setting New Path for" + gameObject.name); 
		
		path = path_ ; 
		
		
		currentNodeIndex =0; 
		
		objectToMoveTowards = path.nodes[currentNodeIndex]  ;
		 
		currentNodeTrasform = path.nodes[currentNodeIndex]; 
		
		follow = false;
	}
	
	
	public void setCustomStartNode(GameObject customStartNode)
	{ 
		
		Debug.Log("setting new path with custom node"); 
		
		// Nodes are matched by GameObject name. With no match, the index and target keep their old
		// values, but following is still switched on.
		for (int i=0; i<path.nodes.Length; i++)
		{
			if (customStartNode.name==path.nodes[i].name)
			{
					
			    Debug.Log("---->customNodeIndex:"+ i);
				
				currentNodeIndex =i; 
				
				objectToMoveTowards = path.nodes[i];
		 
		        currentNodeTrasform = objectToMoveTowards; 
				
				break; 
			} 
 		}
		 
		 
		 //Enabling Following property
		 follow = true;
		
	}
	
	
	
	

	
}

/*
 * Start and Update are both empty, so the component adds no behaviour.
 */
using UnityEngine;

public class trafficcar : MonoBehaviour 
{
	

	void Start () 
	{
		
	}
	
	
	void Update () 
	{
		
	}
}

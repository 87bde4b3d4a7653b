/*
 * Reports level completion to the assigned LevelManager whenever this object is enabled.
 */
using UnityEngine;

public class LevelComplete : MonoBehaviour {

	public LevelManager lvlMgr;

	void OnEnable()
	{
		lvlMgr.levelComplete (null);
	}

	void Start ()
	{
		
	}
	
	void Update ()
	{
		
	}
}

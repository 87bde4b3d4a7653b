/*
 * Reports level failure to the assigned LevelManager whenever this object is enabled.
 */
using UnityEngine;

public class LevelFail : MonoBehaviour {

	public LevelManager lvlMgr;

	void OnEnable()
	{
		lvlMgr.levelFailed (null);
	}

	void Start ()
	{
		
	}
	
	void Update ()
	{
		
	}
}

/*
 * Whenever this object is enabled, waits delay seconds, then reports level failure; deactivating
 * the GameObject before then stops the coroutine, so nothing is reported.
 */
using UnityEngine;
using System.Collections;

public class LevelFailAfterDelay : MonoBehaviour {

	public LevelManager lvlMgr;
	public float delay = 1.0f;

	void OnEnable()
	{
		StartCoroutine(CallAfterDelay(delay));
	}

	void Start ()
	{
		
	}
	
	void Update ()
	{
		
	}

	IEnumerator CallAfterDelay(float delay) {
		yield return new WaitForSeconds(delay);
		lvlMgr.levelFailed (null);
	}
}

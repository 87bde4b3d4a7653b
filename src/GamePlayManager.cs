/*
 * Holds inspector references to a LevelManager and an activatevechle, plus test and pause flags;
 * every method body is empty.
 */
using UnityEngine;

public class GamePlayManager : MonoBehaviour {

	public LevelManager levelsManager;
	public bool testMode = true;
	public bool gameIsPaued = false;
	public  activatevechle vmgr;

	void Awake()
	{
	}


	void Start ()
	{
	}


	// Update is called once per frame
	void Update ()
	{
	}

	public void PauseGame()
	{
	}

	public void ResumeGame()
	{
	}

}

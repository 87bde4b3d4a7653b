/*
 * Holds two objects set by callers, moves player onto posplayer's position when changeposition
 * runs, and switches car physics and audio in opposite directions.
 */
using UnityEngine;

public class CarConvertScript : MonoBehaviour 
{
	public GameObject car;
	GameObject player;
	GameObject posplayer;

	void Start () 
	{		
	
	}
	
	void Update () 
	{	

	}
	public void playerposition(GameObject Player)
	{
		player = Player;
	}
	public void PosPlayer(GameObject Player)
	{
		posplayer = Player;
	}
	public void changeposition()
	{
		
		// Both playerposition and PosPlayer must have been called before this.
		player.transform.position = posplayer.transform.position;
	}
	
	public void rigidbodyiskinematic(bool  value)
	{
		car.GetComponent<Rigidbody>().isKinematic=value;
		car.GetComponent<AudioSource>().enabled=!value;
		
	}

}

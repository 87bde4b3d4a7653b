using UnityEngine;

/// <summary>
/// Sits on the "VehicleManager" object; turns the player's vehicle controls, cameras and engine
/// sound on or off together.
/// </summary>
public class activatevechle : MonoBehaviour {
	public Vehicle vehicle;

	public void active_control(bool control)
	{
		Debug.Log ("activatevechle--> active_control " + control);
		vehicle.Activate = control;
	}
}

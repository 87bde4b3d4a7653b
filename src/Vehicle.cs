/*
 * Puts a vehicle in or out of use through the Activate property, which switches its control
 * object, its camera set and any AudioSource on the vehicle object on or off together.
 */
using UnityEngine;

public class Vehicle : MonoBehaviour {
    public GameObject controls ;
    public GameObject vehicle ;
    public VehicleCameras cameras;
    public Transform[] camView;
    private bool activated=false;

	// PUBLIC METHODS
	public bool Activate  {
        get
        {
            return activated;

        }
        set
        {
            // The setter runs the matching routine on every assignment, even when the value does
            // not change.
            activated = value;
            if(activated)
                activateVehicle();
            else
                deActivateVehicle();
        }
    }
    private void  activateVehicle (){
        Debug.Log("Activating Vehicle :"+ gameObject.name);
        controls.SetActive(true);
        cameras.gameObject.SetActive(true);
        cameras.Activate();
 
        // The AudioSource is optional; without one only controls and cameras change.
        if(vehicle.GetComponent<AudioSource>())
            vehicle.GetComponent<AudioSource>().enabled =true;

    }
    private void  deActivateVehicle (){
        Debug.Log("DeActivating Vehicle :"+ gameObject.name);
        controls.SetActive(false);
        if(vehicle.GetComponent<AudioSource>())
            vehicle.GetComponent<AudioSource>().enabled =false;
        // Deactivation leaves the VehicleCameras GameObject itself active and only turns its
        // cameras off, while activation switches both on.
        cameras.Deactivate();
    }
}

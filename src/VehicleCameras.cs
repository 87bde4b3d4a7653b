/*
 * Holds a main camera and a list of extra cameras, and switches all their GameObjects on or off
 * together when Vehicle activates or deactivates.
 */
using UnityEngine;

public class VehicleCameras : MonoBehaviour {

    public Camera[] cameras;
    public Camera MainVehicleCamera;

    // Use this for initialization
    void Start () {

    }

    // PUBLIC METHODS

    public void  Deactivate (){
        // MainVehicleCamera and every array entry must be assigned, otherwise these calls throw.
        MainVehicleCamera.gameObject.SetActive(false);
        for (int i = 0; i < cameras.Length; i++) {
            cameras[i].gameObject.SetActive(false);	
        }

    }
    public void  Activate (){
        MainVehicleCamera.gameObject.SetActive(true);
        for (int i = 0; i < cameras.Length; i++) {
            cameras[i].gameObject.SetActive(true);	
        }
    }

    public void  SetTarget (Transform target_){
    }
}

/*
 * Times how long the vehicle stays parked: each frame it reads every wheel's ground hit, and while
 * the grounded wheels rest on colliders tagged ParkingTag it counts timer down from ParkingTime
 * and shrinks bar to show what remains. At zero it hides the bar, clears
 * ControlsSwitcher.switched, toggles both object lists and sets check2 false so this happens once.
 */
using UnityEngine;

public class ParkingCheck : MonoBehaviour
{

	public WheelCollider[] wheelColliders;
	bool grounded = false;

	public bool check = false;
	public float timer = 0.0f;

	public GameObject bar;

	public GameObject[] objectsToEnable;
	public GameObject[] objectsToDisable;

	public GameObject barBG;

	public float ParkingTime = 5.0f;

	public string ParkingTag = "Def";

	public bool check2 = true;
	// Use this for initialization
	void Start ()
	{
		if (barBG) {
			barBG.SetActive (false);
		}
		timer = ParkingTime;

		if (bar) {
			bar.SetActive (false);
		}
		GetAllWheelColliders ();
	}
	
	// Update is called once per frame
	void Update ()
	{

		grounded = false;
		// check is not cleared first, so a frame with no grounded wheel keeps the previous result
		// and the countdown can continue.
		foreach (WheelCollider wc in wheelColliders) {
			WheelHit wh;
	
			if (wc.GetGroundHit (out wh)) {
				Debug.Log ("Wheel Hit:" + wh.collider.name);
				grounded = true;

				if (wh.collider.tag == ParkingTag) {
					check = true;
				} else {
					check = false;
					// Restart the countdown from full and stop scanning, because one wheel on
					// another surface is enough.
					timer = ParkingTime;
					break;
				}
			} else
				continue;
		}

		if ((check == true) && check2==true) {
			StartTimer ();
		} else {
			if (bar) {
				bar.SetActive (false);
			}

			if (barBG) {
				barBG.SetActive (false);
			}
		}

	}

	void StartTimer ()
	{

		timer -= Time.deltaTime;
		if (timer <=0.0f ) {
			check = false;
			check2 = false;
			if (bar) {
				bar.SetActive (false);
			}
			if (barBG) {
				barBG.SetActive (false);
			}
			ControlsSwitcher.switched = false;
			Debug.Log ("parking area is cleared: ");
			foreach (GameObject obj in objectsToEnable) {
				obj.SetActive (true);
			}
			foreach (GameObject obj in objectsToDisable) {
				obj.SetActive (false);
			}
		} else {
			SetBar ();
		}
	}

	void GetAllWheelColliders ()
	{
		wheelColliders = this.transform.GetComponentsInChildren<WheelCollider> ();
	}

	WheelHit getWheelHit (WheelCollider wc)
	{
		WheelHit wh;
		if (wc.GetGroundHit (out wh)) {
				
		}

		return wh;
	}

	void SetBar ()
	{
		if (bar) {
			bar.SetActive (true);
			if (barBG) {
				barBG.SetActive (true);
			}
			// Width is the remaining fraction: a timer of 2.5 with a ParkingTime of 5 gives 0.5.
			bar.transform.localScale = new Vector3 (timer / ParkingTime, 1f, 1f);
		}
	}
}

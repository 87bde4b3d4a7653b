// The start: plays the engine's part for one taxi level, holding what its scene would hold, runs
// frames, and delivers the taxi's arrival at each pick point as the physics engine would.
using System;
using UnityEngine;
using UnityEngine.UI;

class Program {
	static Text objective, barText;
	static Arrow arrow;
	static Vehicle vehicle;

	static void Main ()
	{
		// A first-time player on level 1, the only level unlocked.
		GameManager.instance.LevelNumber = 1;
		GameConstants.levelUnlockedNo = 1;

		GameObject strip = new GameObject ("ObjectiveStrip");
		objective = strip.AddComponent<Text> ();
		strip.AddComponent<objective_strip> ().objectiveText = objective;

		GameObject taxi = new GameObject ("Taxi");
		taxi.tag = "PlayerCar";
		BoxCollider taxiCollider = taxi.AddComponent<BoxCollider> ();
		taxi.AddComponent<AudioSource> ();

		GameObject manager = new GameObject ("VehicleManager");
		vehicle = manager.AddComponent<Vehicle> ();
		vehicle.vehicle = taxi;
		vehicle.controls = new GameObject ("Controls");
		vehicle.cameras = new GameObject ("Cameras").AddComponent<VehicleCameras> ();
		vehicle.cameras.cameras = new Camera [0];
		vehicle.cameras.MainVehicleCamera = new GameObject ("MainCamera").AddComponent<Camera> ();
		manager.AddComponent<activatevechle> ().vehicle = vehicle;

		GameObject bar = new GameObject ("ObjectiveBar");
		bar.AddComponent<destroyAfter> ();
		barText = bar.AddComponent<Text> ();
		bar.SetActive (false);

		arrow = new GameObject ("arrowD").AddComponent<Arrow> ();

		pickpoint airport = Point ("Airport", new Vector3 (0, 0, 40), "Take the passenger#to the hotel", bar);
		airport.control = false;
		pickpoint hotel = Point ("Hotel", new Vector3 (60, 0, 40), "Passenger dropped#Level complete", bar);
		hotel.lastobjective = true;
		hotel.gameObject.SetActive (false);
		airport.next = hotel.gameObject;

		Frames (5);
		Show ("Level 1 starts");
		foreach (pickpoint point in new [] { airport, hotel }) {
			taxi.transform.position = point.transform.position;
			point.gameObject.SendMessage ("OnTriggerEnter", taxiCollider);
			Frames (5);
			Show ("The taxi reaches " + point.name);
		}
		Console.WriteLine ("levelState: " + PlayerPrefs.GetString ("levelState"));
		Console.WriteLine ("unlocked level: " + PlayerPrefs.GetInt ("levelUnlockedNo"));
		Console.WriteLine ("scene loaded: " + Application.loadedLevel);
	}

	static pickpoint Point (string name, Vector3 position, string text, GameObject bar)
	{
		GameObject go = new GameObject (name);
		go.transform.position = position;
		go.AddComponent<BoxCollider> ();
		pickpoint point = go.AddComponent<pickpoint> ();
		point.objectivebar = bar;
		point.UItext = barText;
		point.uistring = text;
		point.returnChar = "#";
		point.enableobject = point.passenger = point.taxicars = point.disableobject = new GameObject [0];
		return point;
	}

	static void Frames (int count)
	{
		for (int i = 0; i < count; i++)
			Engine.Step (0.02f);
	}

	static void Show (string moment)
	{
		Console.WriteLine ("== " + moment);
		Console.WriteLine ("objective: " + objective.text.Replace ("\n", " / "));
		Console.WriteLine ("objective bar: " + (barText.gameObject.activeSelf ? barText.text.Replace ("\n", " / ") : "hidden"));
		Console.WriteLine ("arrow faces: " + (arrow.target ? arrow.target.name : "nothing") + ", turned to " + arrow.transform.forward);
		Console.WriteLine ("vehicle controls on: " + vehicle.controls.activeSelf);
	}
}

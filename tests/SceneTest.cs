using UnityEngine;
using Xunit;

// The engine stand-in is static, so tests run one at a time, each from an empty scene and no prefs.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public abstract class SceneTest {
	protected SceneTest ()
	{
		Engine.Clear ();
		PlayerPrefs.DeleteAll ();
	}

	protected static void Frames (int count, float seconds = 0.02f)
	{
		for (int i = 0; i < count; i++)
			Engine.Step (seconds);
	}

	// As a scene loads: the component's values are set before its object becomes active.
	protected static T Add<T> (string name, System.Action<T> set) where T : Component
	{
		GameObject go = Inactive (name);
		T component = go.AddComponent<T> ();
		set (component);
		go.SetActive (true);
		return component;
	}

	protected static GameObject Inactive (string name)
	{
		GameObject go = new GameObject (name);
		go.SetActive (false);
		return go;
	}

	protected static GameObject Tagged (string tag)
	{
		GameObject go = new GameObject (tag);
		go.tag = tag;
		return go;
	}

	// The "VehicleManager" object with the player's Vehicle, as a gameplay scene holds it.
	protected static Vehicle PlayerVehicle (GameObject taxi)
	{
		GameObject manager = new GameObject ("VehicleManager");
		Vehicle vehicle = manager.AddComponent<Vehicle> ();
		vehicle.vehicle = taxi;
		taxi.AddComponent<AudioSource> ();
		vehicle.controls = new GameObject ("Controls");
		vehicle.cameras = new GameObject ("Cameras").AddComponent<VehicleCameras> ();
		vehicle.cameras.cameras = new [] { new GameObject ("RearCamera").AddComponent<Camera> () };
		vehicle.cameras.MainVehicleCamera = new GameObject ("MainCamera").AddComponent<Camera> ();
		manager.AddComponent<activatevechle> ().vehicle = vehicle;
		return vehicle;
	}
}

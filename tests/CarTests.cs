/*
 * Checks the car components by building small scenes from plain objects, stepping frames of chosen
 * length and asserting on activity, transforms and fields. The parking tests share ParkedCar,
 * which places a four-wheeled car over a "Parking" slab with a "Road" slab at x 20. The other
 * tests each wire one component and call its public methods directly.
 */
using UnityEngine;
using Xunit;

public class CarTests : SceneTest {
	/// <summary>
	/// Builds a 10 by 10 slab, 0.2 thick, under the given tag. At x 0 it spans −5 to 5 and at x 20
	/// it spans 15 to 25, so the two slabs never overlap.
	/// </summary>
	static GameObject Ground (string tag, float x)
	{
		BoxCollider ground = Tagged (tag).AddComponent<BoxCollider> ();
		ground.transform.position = new Vector3 (x, 0, 0);
		ground.size = new Vector3 (10, 0.2f, 10);
		return ground.gameObject;
	}

	// A car on four wheels standing on the "Parking" area, with a "Road" beside it.
	static ParkingCheck ParkedCar (GameObject done, GameObject drive)
	{
		Ground ("Parking", 0);
		Ground ("Road", 20);
		GameObject car = new GameObject ("Car");
		car.transform.position = new Vector3 (0, 0.4f, 0);
		car.AddComponent<BoxCollider> ().size = new Vector3 (2, 0.2f, 3);
		foreach (Vector3 at in new [] { new Vector3 (-1, 0, 1), new Vector3 (1, 0, 1), new Vector3 (-1, 0, -1), new Vector3 (1, 0, -1) }) {
			WheelCollider wheel = new GameObject ("Wheel").AddComponent<WheelCollider> ();
			wheel.transform.SetParent (car.transform);
			wheel.transform.localPosition = at;
		}
		ParkingCheck parking = car.AddComponent<ParkingCheck> ();
		parking.ParkingTag = "Parking";
		parking.ParkingTime = 1;
		parking.bar = new GameObject ("Bar");
		parking.barBG = new GameObject ("BarBG");
		parking.objectsToEnable = new [] { done };
		parking.objectsToDisable = new [] { drive };
		return parking;
	}

	[Fact]
	public void ParkingCountsDownWhileEveryWheelIsOnTheAreaThenTogglesOnce ()
	{
		GameObject done = Inactive ("Done"), drive = new GameObject ("Drive");
		ParkingCheck parking = ParkedCar (done, drive);
		// After two 0.25 s frames, half of the one-second ParkingTime has passed, so the bar is
		// shown at half scale.
		Frames (2, 0.25f);
		Assert.True (parking.bar.activeSelf);
		Assert.Equal (0.5f, parking.bar.transform.localScale.x, 3);
		// Two more frames reach 1 s. The listed objects are switched and the bar is hidden.
		Frames (2, 0.25f);
		Assert.True (done.activeSelf);
		Assert.False (drive.activeSelf);
		Assert.False (parking.bar.activeSelf);

		// Hiding Done again and running 2 s more checks that the switch happens only once.
		done.SetActive (false);
		Frames (8, 0.25f);
		Assert.False (done.activeSelf);
	}

	[Fact]
	public void AWheelOffTheAreaRestartsTheCountdown ()
	{
		GameObject done = Inactive ("Done");
		ParkingCheck parking = ParkedCar (done, new GameObject ("Drive"));
		Frames (3, 0.25f);
		// Wheel index 2 sits at local (−1, 0, −1). Shifting it 20 along x puts it over the Road
		// slab, and the timer is then expected back at the full ParkingTime of 1.
		Transform wheel = parking.wheelColliders [2].transform;
		wheel.position += new Vector3 (20, 0, 0);
		Frames (1, 0.25f);
		Assert.Equal (1f, parking.timer);
		Assert.False (parking.bar.activeSelf);

		// The countdown restarts from the beginning: three 0.25 s frames (0.75 s) are not enough,
		// and the fourth reaches 1 s.
		wheel.position -= new Vector3 (20, 0, 0);
		Frames (3, 0.25f);
		Assert.False (done.activeSelf);
		Frames (1, 0.25f);
		Assert.True (done.activeSelf);
	}

	[Fact]
	public void ParkingWithoutABarStillClearsTheArea ()
	{
		GameObject done = Inactive ("Done");
		ParkingCheck parking = ParkedCar (done, new GameObject ("Drive"));
		parking.bar = parking.barBG = null;
		Frames (4, 0.25f);
		Assert.True (done.activeSelf);
	}

	[Fact]
	public void DriveButtonShowsWhileThePlayerCarIsBelow ()
	{
		BasicRayCast ray = new GameObject ("Driver").AddComponent<BasicRayCast> ();
		ray.Drivebtn = Inactive ("DriveButton");
		ray.transform.position = new Vector3 (0, 1.5f, 0);
		GameObject car = Tagged ("PlayerCar");
		car.AddComponent<BoxCollider> ();
		int hits = 0, ends = 0;
		ray.Ray_Started_HittingCollider += hit => hits++;
		ray.Ray_Ended_RayHittingCollider += hit => ends++;
		Frames (2);
		Assert.True (ray.Drivebtn.activeSelf);
		// Two frames give two start events. The start event is therefore expected on every frame
		// the car is hit, while the end event below is expected only once.
		Assert.Equal (2, hits);

		car.transform.position = new Vector3 (5, 0, 0);
		GameObject road = Tagged ("Road");
		road.AddComponent<BoxCollider> ();
		Frames (1);
		Assert.False (ray.Drivebtn.activeSelf);
		// With the road disabled, nothing is below the ray, and over two frames the end event
		// fires once.
		road.SetActive (false);
		Frames (2);
		Assert.False (ray.Drivebtn.activeSelf);
		Assert.Equal (1, ends);
	}

	[Fact]
	public void CarConvertMovesThePlayerAndFreezesTheCar ()
	{
		CarConvertScript convert = new GameObject ("Convert").AddComponent<CarConvertScript> ();
		GameObject player = new GameObject ("Player"), spot = new GameObject ("Spot");
		spot.transform.position = new Vector3 (3, 0, 7);
		convert.playerposition (player);
		convert.PosPlayer (spot);
		convert.changeposition ();
		Assert.Equal (0f, (player.transform.position - spot.transform.position).magnitude);

		convert.car = new GameObject ("Car");
		Rigidbody body = convert.car.AddComponent<Rigidbody> ();
		AudioSource engine = convert.car.AddComponent<AudioSource> ();
		// The kinematic flag and the engine sound move in opposite directions: freezing the body
		// silences the car, and unfreezing turns the sound back on.
		convert.rigidbodyiskinematic (true);
		Assert.True (body.isKinematic);
		Assert.False (engine.enabled);
		convert.rigidbodyiskinematic (false);
		Assert.False (body.isKinematic);
		Assert.True (engine.enabled);
	}

	[Fact]
	public void VehicleControlsCamerasAndSoundSwitchTogether ()
	{
		Vehicle vehicle = PlayerVehicle (new GameObject ("Taxi"));
		GameObject[] parts = { vehicle.controls, vehicle.cameras.MainVehicleCamera.gameObject, vehicle.cameras.cameras [0].gameObject };
		AudioSource engine = vehicle.vehicle.GetComponent<AudioSource> ();
		activatevechle manager = vehicle.GetComponent<activatevechle> ();
		// One call switches the controls, the main camera, the first listed camera and the taxi's
		// engine sound together, as PlayerVehicle wires them.
		manager.active_control (false);
		Assert.All (parts, part => Assert.False (part.activeSelf));
		Assert.False (engine.enabled);
		manager.active_control (true);
		Assert.All (parts, part => Assert.True (part.activeSelf));
		Assert.True (engine.enabled);
	}

	[Fact]
	public void AntiRollBarPushesTheWheelsApartByTheirCompressionDifference ()
	{
		TSAntiRollBar antiRoll = new GameObject ("AntiRoll").AddComponent<TSAntiRollBar> ();
		antiRoll.wheel1 = new GameObject ("Left").AddComponent<TSSimpleCar_Wheel> ();
		antiRoll.wheel2 = new GameObject ("Right").AddComponent<TSSimpleCar_Wheel> ();
		// The left wheel is 0.2 more compressed (0.3 against 0.1). After one frame, equal and
		// opposite forces are expected: +1200 on the left and −1200 on the right.
		antiRoll.wheel1.compression = 0.3f;
		antiRoll.wheel2.compression = 0.1f;
		Frames (1);
		Assert.Equal (1200f, antiRoll.wheel1.AntiRollBarForce, 1);
		Assert.Equal (-1200f, antiRoll.wheel2.AntiRollBarForce, 1);
	}

	[Fact]
	public void TogglesSwitchEveryEntryOfTheirLists ()
	{
		GameObject a = Inactive ("A"), b = Inactive ("B");
		EnableDisable buttons = new GameObject ("Buttons").AddComponent<EnableDisable> ();
		buttons.Enable = buttons.Disable = new [] { a, b };
		buttons.Enable_Object ();
		Assert.True (a.activeSelf && b.activeSelf);
		buttons.Disable_Object ();
		Assert.False (a.activeSelf || b.activeSelf);

		b.SetActive (true);
		// Add sets the lists before activating the object, so enabling it alone turns a on and b
		// off, with no frame stepped.
		Add<EnableDisableOnEnable> ("OnEnable", e => {
			e.objectsToEnable = new [] { a };
			e.objectsToDisable = new [] { b };
		});
		Assert.True (a.activeSelf);
		Assert.False (b.activeSelf);
	}
}

/*
 * Plays through objective flow: pick points, passengers, path followers, linked objectives and
 * level result triggers. The constructor builds what every test shares: a PlayerCar-tagged taxi
 * wired into a VehicleManager, an inactive objective bar holding a Text and a destroyAfter, and an
 * "arrowD" Arrow. Arrivals are simulated by sending trigger or collision messages straight to the
 * target. Completion is read back from the "levelState" and "levelUnlockedNo" prefs and the loaded
 * scene index.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : SceneTest {
	readonly GameObject taxi, bar;
	readonly Text barText;
	readonly Vehicle vehicle;

	public LevelTests ()
	{
		taxi = Tagged ("PlayerCar");
		bar = Inactive ("ObjectiveBar");
		taxi.AddComponent<BoxCollider> ();
		vehicle = PlayerVehicle (taxi);
		bar.AddComponent<destroyAfter> ();
		barText = bar.AddComponent<Text> ();
		new GameObject ("arrowD").AddComponent<Arrow> ();
	}

	/// <summary>
	/// Uses Add, so set runs before the point activates. The defaults give a text with a "|" break
	/// and empty object lists, so only what set fills in takes effect.
	/// </summary>
	pickpoint Point (string name, System.Action<pickpoint> set)
	{
		return Add<pickpoint> (name, p => {
			p.gameObject.AddComponent<BoxCollider> ();
			p.objectivebar = bar;
			p.UItext = barText;
			p.uistring = name + "|reached";
			p.returnChar = "|";
			p.enableobject = p.passenger = p.taxicars = p.disableobject = new GameObject [0];
			set (p);
		});
	}

	void Arrive (Component point)
	{
		point.gameObject.SendMessage ("OnTriggerEnter", taxi.GetComponent<BoxCollider> ());
	}

	[Fact]
	public void ObjectiveStripShowsTheLevelsObjectiveAndHidesTheBanner ()
	{
		MoPubAds.bannerVisible = true;
		GameManager.instance.LevelNumber = 3;
		GameObject go = new GameObject ("ObjectiveStrip");
		objective_strip strip = go.AddComponent<objective_strip> ();
		strip.objectiveText = go.AddComponent<Text> ();
		// Level 3 and level 11 show the same objective. On starting, the strip also hides the
		// banner and logs the gameplay screen.
		Frames (1);
		Assert.Equal ("Drive to the fuel station \n& refuel the car. ", strip.objectiveText.text);
		Assert.False (MoPubAds.bannerVisible);
		Assert.Equal ("In GamePlay", GoogleAnalyticsV4.getInstance ().lastScreen);

		GameManager.instance.LevelNumber = 11;
		strip.ObjectiveTextUpdateAccordingToLevel ();
		Assert.Equal ("Drive to the fuel station \n& refuel the car. ", strip.objectiveText.text);
	}

	[Fact]
	public void LastPickPointShowsItsTextSwitchesTheCarsAndCompletesTheLevel ()
	{
		GameManager.instance.LevelNumber = 2;
		// levelUnlockedNo equals the level being played, 2, and that is what lets completion
		// unlock level 3 below.
		GameConstants.levelUnlockedNo = 2;
		GameObject otherTaxi = new GameObject ("OtherTaxi"), shown = Inactive ("Shown"), hidden = new GameObject ("Hidden"), next = Inactive ("Next");
		Rigidbody body = otherTaxi.AddComponent<Rigidbody> ();
		VehicleControl drive = otherTaxi.AddComponent<VehicleControl> ();
		drive.active = true;
		drive.speed = 30;
		AudioSource engine = otherTaxi.AddComponent<AudioSource> ();
		pickpassenger rider = Add<pickpassenger> ("Rider", r => r.enabled = false);
		pickpoint point = Point ("Airport", p => {
			p.control = false;
			p.lastobjective = true;
			p.Ispassenger = true;
			p.next = next;
			p.taxicars = new [] { otherTaxi };
			p.passenger = new [] { rider.gameObject };
			p.enableobject = new [] { shown };
			p.disableobject = new [] { hidden };
		});
		// The point lies 5 units along +x from the arrow at the origin, so after two frames the
		// arrow targets it and faces +x.
		point.transform.position = new Vector3 (5, 0, 0);
		Frames (2);
		Arrow arrow = GameObject.Find ("arrowD").GetComponent<Arrow> ();
		Assert.Same (point.transform, arrow.target);
		Assert.Equal (1f, arrow.transform.forward.x, 3);

		// Because control is false, the player's controls go off. The other taxi is frozen, its
		// controller is switched off with speed zeroed, and its sound is silenced. The rider is
		// enabled, the lists are switched, the bar gets a destroyTime of 10, and the point's
		// collider is disabled.
		Arrive (point);
		Assert.True (bar.activeSelf);
		Assert.Equal ("Airport\nreached", barText.text);
		Assert.Equal (10f, bar.GetComponent<destroyAfter> ().destroyTime);
		Assert.True (next.activeSelf);
		Assert.False (vehicle.controls.activeSelf);
		Assert.True (body.isKinematic);
		Assert.False (drive.active || drive.enabled || engine.enabled);
		Assert.Equal (0f, drive.speed);
		Assert.True (rider.enabled);
		Assert.True (shown.activeSelf);
		Assert.False (hidden.activeSelf);
		Assert.False (point.GetComponent<BoxCollider> ().enabled);
		Assert.Equal ("completed", PlayerPrefs.GetString ("levelState"));
		Assert.Equal (3, PlayerPrefs.GetInt ("levelUnlockedNo"));
		Assert.Equal (4, Application.loadedLevel);
	}

	[Fact]
	public void ReplayedLevelUnlocksNothing ()
	{
		GameManager.instance.LevelNumber = 1;
		// Replaying level 1 with 3 already unlocked leaves the count at 3 and writes no unlock
		// pref, which reads back as 0.
		GameConstants.levelUnlockedNo = 3;
		pickpoint point = Point ("Hotel", p => {
			p.lastobjective = true;
			p.returnChar = string.Empty;
		});
		Frames (1);
		Arrive (point);
		Assert.Equal ("Hotel|reached", barText.text);
		Assert.Equal ("completed", PlayerPrefs.GetString ("levelState"));
		Assert.Equal (3, GameConstants.levelUnlockedNo);
		Assert.Equal (0, PlayerPrefs.GetInt ("levelUnlockedNo"));
	}

	[Fact]
	public void OnlyThePlayerCarFiresAPointEvenWithNoObjectiveBar ()
	{
		GameObject next = Inactive ("Next");
		pickpoint point = Point ("Garage", p => {
			p.objectivebar = null;
			p.next = next;
		});
		Frames (1);
		point.gameObject.SendMessage ("OnTriggerEnter", Tagged ("Untagged").AddComponent<BoxCollider> ());
		Assert.False (next.activeSelf);

		Arrive (point);
		Assert.True (next.activeSelf);
		// With no bar, the text is never set and the shared bar stays hidden, yet the point still
		// fires next and disables its collider.
		Assert.Null (barText.text);
		Assert.False (bar.activeSelf);
		Assert.False (point.GetComponent<BoxCollider> ().enabled);
		Assert.True (vehicle.controls.activeSelf);
	}

	[Fact]
	public void TextShownAtStartHidesAfterTenSeconds ()
	{
		Point ("Start", p => p.textstart = true);
		Frames (1);
		Assert.True (bar.activeSelf);
		Assert.Equal ("Start\nreached", barText.text);
		// After the 0.02 s start frame plus nine 1 s frames (9.02 s), the bar still shows; the
		// tenth second hides it.
		Frames (9, 1f);
		Assert.True (bar.activeSelf);
		Frames (1, 1f);
		Assert.False (bar.activeSelf);
	}

	[Fact]
	public void LastThiefCaughtByTheDriverCompletesTheLevel ()
	{
		GameManager.instance.LevelNumber = 5;
		GameConstants.levelUnlockedNo = 5;
		PathWay path = new GameObject ("Path").AddComponent<PathWay> ();
		Transform node = new GameObject ("Node").transform;
		node.SetParent (path.transform);
		GameObject next = Inactive ("Next");
		pickpassenger thief = Add<pickpassenger> ("Thief", p => {
			Way_Points walk = p.gameObject.AddComponent<Way_Points> ();
			// The follower starts disabled. The thief is expected to enable it and start its
			// sprint animation when the thief starts.
			walk.enabled = false;
			walk.path = path;
			walk.objectToMoveTowards = node;
			p.gameObject.AddComponent<Animation> ();
			p.thief = p.lastobjective = true;
			p.next = next;
			p.objectivebar = bar;
			p.UItext = barText;
			p.uistring = "Thief|caught";
			p.returnChar = "|";
		});
		Frames (1);
		Assert.True (thief.GetComponent<Way_Points> ().enabled);
		Assert.True (thief.GetComponent<Animation> ().IsPlaying ("Move_Sprint450"));

		// A collision with a Driver-tagged object completes the level, unlocks 6 from level 5 and
		// stops the thief's walking.
		thief.gameObject.SendMessage ("OnCollisionEnter", new Collision (Tagged ("Driver")));
		Assert.True (next.activeSelf);
		Assert.True (bar.activeSelf);
		Assert.Equal ("Thief\ncaught", barText.text);
		Assert.Equal ("completed", PlayerPrefs.GetString ("levelState"));
		Assert.Equal (6, PlayerPrefs.GetInt ("levelUnlockedNo"));
		Assert.Equal (4, Application.loadedLevel);
		Assert.False (thief.GetComponent<Way_Points> ().enabled);
	}

	[Fact]
	public void SimPassengerVanishesOnlyWhenTheDriverTouchesIt ()
	{
		pickpassenger sim = Add<pickpassenger> ("Sim", p => {
			p.sim = true;
			p.objectivebar = bar;
			p.UItext = barText;
			p.uistring = "Hop in";
		});
		Frames (1);
		// A collision with the PlayerCar leaves the sim passenger in place, and only the Driver
		// makes it vanish. Its text shows unchanged because no returnChar is set.
		sim.gameObject.SendMessage ("OnCollisionEnter", new Collision (Tagged ("PlayerCar")));
		Assert.True (sim.gameObject.activeSelf);
		sim.gameObject.SendMessage ("OnCollisionEnter", new Collision (Tagged ("Driver")));
		Assert.False (sim.gameObject.activeSelf);
		Assert.Equal ("Hop in", barText.text);
	}

	static Transform Node (Transform parent, string name, float x, float z)
	{
		Transform node = new GameObject (name).transform;
		node.position = new Vector3 (x, 0, z);
		node.SetParent (parent);
		return node;
	}

	[Fact]
	public void FollowerWalksItsPathNodeByNodeAndLoopsWhenCircular ()
	{
		PathWay path = new GameObject ("Path").AddComponent<PathWay> ();
		// B is a child of A, not of the path, yet path.nodes is expected to list A, B, C in
		// hierarchy order.
		Transform a = Node (path.transform, "A", 0, 10), b = Node (a, "B", 10, 10), c = Node (path.transform, "C", 10, 0);
		Way_Points walker = new GameObject ("Walker").AddComponent<Way_Points> ();
		walker.path = path;
		walker.objectToMoveTowards = a;
		// At speed 50 with 0.02 s frames the walker covers 1 unit a frame, so eight frames toward
		// A at (0, 0, 10) reach z 8. The ninth frame switches the target to B.
		walker.speed = walker.turnSpeed = 50;
		Frames (8);
		Assert.Equal (new [] { a, b, c }, path.nodes);
		Assert.Equal (0, walker.currentNodeIndex);
		Assert.Equal (8f, walker.transform.position.z, 3);
		Frames (1);
		Assert.Same (b, walker.objectToMoveTowards);
		Frames (30);
		Assert.Equal (2, walker.currentNodeIndex);
		Assert.True ((walker.transform.position - c.position).magnitude < 2f);

		// Without isCircular the walker stops near C on index 2. Setting it makes the target after
		// C wrap back to A.
		path.isCircular = true;
		Frames (1);
		Assert.Same (a, walker.objectToMoveTowards);
	}

	[Fact]
	public void NewPathStopsTheFollowerUntilACustomStartNodeIsSet ()
	{
		PathWay path = new GameObject ("Path").AddComponent<PathWay> ();
		Transform a = Node (path.transform, "A", 0, 10), b = Node (path.transform, "B", 10, 10);
		Frames (1);
		Way_Points walker = new GameObject ("Walker").AddComponent<Way_Points> ();
		walker.speed = walker.turnSpeed = 50;
		// setNewPath aims at the first node, but the walker stays at the origin for three frames.
		walker.setNewPath (path);
		Assert.Same (a, walker.objectToMoveTowards);
		Frames (3);
		Assert.Equal (0f, walker.transform.position.magnitude);

		// A new object that is merely named "B" selects index 1, so the start node is matched by
		// name, and the walker then moves toward B.
		walker.setCustomStartNode (new GameObject ("B"));
		Assert.Equal (1, walker.currentNodeIndex);
		Frames (1);
		Assert.True ((walker.transform.position - b.position).magnitude < b.position.magnitude);
	}

	LevelObject Objective (LinkedLevels level, string name, bool last)
	{
		LevelObject objective = new GameObject (name).AddComponent<LevelObject> ();
		objective.isLastObjective = last;
		objective.transform.SetParent (level.transform);
		return objective;
	}

	LinkedLevels Level (GameObject show, GameObject hide)
	{
		return Add<LinkedLevels> ("Level", l => {
			l.enable = new [] { show };
			l.disable = new [] { hide };
		});
	}

	[Fact]
	public void LinkedLevelRunsItsChainAndTheLastObjectiveCompletesTheLevel ()
	{
		GameManager.instance.LevelNumber = 1;
		GameConstants.levelUnlockedNo = 1;
		new GameObject ("LevelManager").AddComponent<LevelManager> ();
		GameObject shown = Inactive ("Shown"), hidden = new GameObject ("Hidden");
		// Enabling the level switches its lists at once, before any frame.
		LinkedLevels level = Level (shown, hidden);
		Assert.True (shown.activeSelf);
		Assert.False (hidden.activeSelf);
		LevelObject first = Objective (level, "First", false), last = Objective (level, "Last", true);
		Frames (1);
		Assert.Same (first.gameObject, level.getCurrentObjective ());

		GameObject triggered = null;
		System.Action<GameObject> heard = o => triggered = o;
		// Objective_triggered is static, so the handler is removed right away to keep it out of
		// later tests.
		LevelObject.Objective_triggered += heard;
		Arrive (first);
		LevelObject.Objective_triggered -= heard;
		Assert.Same (first.gameObject, triggered);

		// Completing the current objective advances to the next one. Completing the last clears
		// it, completes the level, unlocks 2 from level 1 and loads scene 4.
		first.ObjectiveCompleted ();
		Assert.Same (last.gameObject, level.getCurrentObjective ());
		last.ObjectiveCompleted ();
		Assert.Null (level.getCurrentObjective ());
		Assert.Equal ("completed", PlayerPrefs.GetString ("levelState"));
		Assert.Equal (2, PlayerPrefs.GetInt ("levelUnlockedNo"));
		Assert.Equal (4, Application.loadedLevel);
	}

	[Fact]
	public void DisabledLevelIgnoresObjectivesUntilEnabledAgain ()
	{
		LinkedLevels level = Level (new GameObject ("Shown"), new GameObject ("Hidden"));
		LevelObject first = Objective (level, "First", false), second = Objective (level, "Second", false);
		Objective (level, "Third", true);
		Frames (1);
		// While the level is disabled, a completion is ignored; once it is re-enabled, the same
		// call advances.
		level.enabled = false;
		first.ObjectiveCompleted ();
		Assert.Same (first.gameObject, level.getCurrentObjective ());
		level.enabled = true;
		first.ObjectiveCompleted ();
		Assert.Same (second.gameObject, level.getCurrentObjective ());
	}

	[Fact]
	public void ResultTriggersReportToTheLevelManagerWhenEnabled ()
	{
		LevelManager manager = new GameObject ("LevelManager").AddComponent<LevelManager> ();
		// LevelFail and LevelComplete report as soon as they are enabled, with no frame stepped.
		Add<LevelFail> ("Fail", f => f.lvlMgr = manager);
		Assert.Equal ("failed", PlayerPrefs.GetString ("levelState"));
		Assert.Equal (4, Application.loadedLevel);
		Add<LevelComplete> ("Win", c => c.lvlMgr = manager);
		Assert.Equal ("completed", PlayerPrefs.GetString ("levelState"));
	}

	[Fact]
	public void DelayedResultsWaitForTheDelayAndSendNothingWhenDisabledFirst ()
	{
		LevelManager manager = new GameObject ("LevelManager").AddComponent<LevelManager> ();
		Add<LevelFailAfterDelay> ("Fail", f => f.lvlMgr = manager);
		// Four 0.2 s frames (0.8 s) send nothing; the fifth, at 1.0 s, reports the failure.
		Frames (4, 0.2f);
		Assert.Equal ("", PlayerPrefs.GetString ("levelState"));
		Frames (1, 0.2f);
		Assert.Equal ("failed", PlayerPrefs.GetString ("levelState"));

		LevelCompleteDelayed win = Add<LevelCompleteDelayed> ("Win", c => c.lvlMgr = manager);
		Frames (4, 0.2f);
		// Disabling the delayed win before its delay ends means it never reports, so the state
		// stays "failed".
		win.gameObject.SetActive (false);
		Frames (5, 0.2f);
		Assert.Equal ("failed", PlayerPrefs.GetString ("levelState"));
	}
}

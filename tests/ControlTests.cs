/*
 * Drives the pointer and touch components and the small UI helpers through the static Input,
 * Screen and Application values, stepping a frame after each change so the component reads it.
 * Scroller places a knob at a known depth, so pixel movement traces to a known distance.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ControlTests : SceneTest {
	// A knob on a track 10 units in front of a camera that sees 1/64 unit a pixel.
	static ScrollerDragScript Scroller ()
	{
		Camera cam = new GameObject ("Camera").AddComponent<Camera> ();
		GameObject track = new GameObject ("Track"), knob = new GameObject ("Knob");
		track.transform.position = new Vector3 (0, 0, 10);
		knob.tag = "Scroller";
		knob.transform.SetParent (track.transform);
		knob.transform.localPosition = Vector3.zero;
		ScrollerDragScript scroller = knob.AddComponent<ScrollerDragScript> ();
		scroller.cameraObject = cam.gameObject;
		return scroller;
	}

	static void Fingers (TouchPhase phase, params Vector2[] at)
	{
		Input.touches = at.Select (p => new Touch { position = p, phase = phase }).ToArray ();
	}

	[Fact]
	public void MouseDragMovesTheScrollerUpOnlyAndNoFurtherThanItsLimit ()
	{
		ScrollerDragScript scroller = Scroller ();
		Input.mousePosition = new Vector3 (480, 320, 0);
		Input.SetMouseButton (0, true);
		Frames (1);
		// 16 pixels up at 1/64 unit a pixel gives 0.25. The 20-pixel sideways move is dropped.
		Input.mousePosition = new Vector3 (500, 336, 0);
		Frames (1);
		Assert.Equal (0.25f, scroller.transform.localPosition.y, 3);
		// Three more 16-pixel steps would add 0.75, but y is expected to stop at 0.5, its upper
		// limit.
		for (int y = 352; y <= 384; y += 16) {
			Input.mousePosition = new Vector3 (500, y, 0);
			Frames (1);
		}
		Assert.Equal (new [] { 0f, 0.5f, 0f }, new [] { scroller.transform.localPosition.x, scroller.transform.localPosition.y, scroller.transform.localPosition.z });

		// Reset puts the knob at y 1, not back at its starting y of 0.
		scroller.Reset ();
		Assert.Equal (1f, scroller.transform.localPosition.y);
	}

	[Fact]
	public void TouchDragOnAPhoneStopsAtTheLowerLimit ()
	{
		ScrollerDragScript scroller = Scroller ();
		Application.platform = RuntimePlatform.Android;
		Fingers (TouchPhase.Began, new Vector2 (480, 320));
		Frames (1);
		// Four 16-pixel steps down would reach −1, but the knob stops at −0.5.
		for (int y = 304; y >= 256; y -= 16) {
			Fingers (TouchPhase.Moved, new Vector2 (480, y));
			Frames (1);
		}
		Assert.Equal (-0.5f, scroller.transform.localPosition.y, 3);
	}

	[Fact]
	public void MapCameraPansWithOneFingerAndTurnsAndZoomsWithTwo ()
	{
		Camera cam = new GameObject ("MapCamera").AddComponent<Camera> ();
		cam.gameObject.AddComponent<TouchCamera> ();
		Fingers (TouchPhase.Began, new Vector2 (480, 320));
		Frames (1);
		// Moving one finger 64 pixels right moves the camera 1 unit left, against the finger.
		Fingers (TouchPhase.Moved, new Vector2 (544, 320));
		Frames (1);
		Assert.Equal (-1f, cam.transform.position.x, 3);

		Fingers (TouchPhase.Began, new Vector2 (380, 320), new Vector2 (580, 320));
		Frames (1);
		// The pair's midpoint stays at (480, 320) while the spacing grows from 200 to 400 pixels
		// and the line between the fingers turns from horizontal to vertical. The camera zooms and
		// turns so its up points along +x, but it does not pan.
		Fingers (TouchPhase.Moved, new Vector2 (480, 120), new Vector2 (480, 520));
		Frames (1);
		Assert.Equal (2.5f, cam.orthographicSize, 3);
		Assert.Equal (1f, cam.transform.up.x, 3);
		Assert.Equal (-1f, cam.transform.position.x, 3);
	}

	[Fact]
	public void SetStringShowsItsTextWithLineBreaks ()
	{
		setstring label = new GameObject ("Label").AddComponent<setstring> ();
		label.UItext = label.gameObject.AddComponent<Text> ();
		label.uistring = "Drive|Park";
		label.returnChar = "|";
		Frames (1);
		Assert.Equal ("Drive\nPark", label.UItext.text);
		label.returnChar = string.Empty;
		Frames (1);
		Assert.Equal ("Drive|Park", label.UItext.text);
	}

	[Fact]
	public void UtilsScaleToTheScreenAndReadTheBackKeyAndNetwork ()
	{
		Screen.width = 1920;
		Screen.height = 1080;
		// At 1920 by 1080, getX turns 74 into 148 and getY turns 320 into 540.
		Assert.Equal (148f, Utils.getX (74f), 3);
		Assert.Equal (540f, Utils.getY (320f), 3);
		Transform panel = new GameObject ("Panel").transform;
		panel.localPosition = new Vector3 (1, 2, 0);
		Utils.makeMultiresObject (panel);
		// Only the horizontal axis is stretched: x scale and x position both become 1.185 times
		// their value, while y is unchanged.
		Assert.Equal (new [] { 1.185f, 1f, 1.185f, 2f }, new [] { panel.localScale.x, panel.localScale.y, panel.localPosition.x, panel.localPosition.y }.Select (v => (float)System.Math.Round (v, 3)));

		Utils utils = new Utils ();
		Input.SetKey (KeyCode.Escape, true);
		Assert.True (utils.isBackKeyPressed ());
		// The back key reads true on the frame it is set and false once a frame passes.
		Frames (1);
		Assert.False (utils.isBackKeyPressed ());
		Assert.False (Utils.isInternetConnected ());
		Application.internetReachability = NetworkReachability.ReachableViaCarrierDataNetwork;
		Assert.True (Utils.isInternetConnected ());
	}
}

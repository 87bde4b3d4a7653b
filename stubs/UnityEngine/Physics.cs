// Stand-in of the Unity engine, not Unity: raycasts against box colliders, and the components that
// the scripts read. No rigid-body simulation, sound, animation or rendering is done.
using System;
using System.Linq;

namespace UnityEngine {
	public struct Ray {
		public Vector3 origin, direction;

		public Ray (Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit {
		public Collider collider;
		public Vector3 point;
		public float distance;
	}

	public static class Physics {
		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity)
		{
			return Raycast (ray, out hitInfo, maxDistance, null);
		}

		// The nearest enabled box on an active object, leaving out those under skipRoot.
		internal static bool Raycast (Ray ray, out RaycastHit hitInfo, float maxDistance, Transform skipRoot)
		{
			hitInfo = new RaycastHit ();
			Vector3 direction = ray.direction.normalized;
			foreach (BoxCollider box in Engine.objects.Where (go => go.activeInHierarchy).SelectMany (go => go.components.OfType<BoxCollider> ())) {
				if (!box.enabled || box.transform.root == skipRoot)
					continue;
				float distance = box.Entry (ray.origin, direction);
				if (distance >= 0 && distance <= maxDistance && (hitInfo.collider == null || distance < hitInfo.distance))
					hitInfo = new RaycastHit { collider = box, point = ray.origin + direction * distance, distance = distance };
			}
			return hitInfo.collider != null;
		}
	}

	public class Collider : Component {
		public bool enabled = true;
	}

	public class BoxCollider : Collider {
		public Vector3 center, size = Vector3.one;

		// How far along the ray it enters the box, axis-aligned and scaled by the transform; -1 when
		// it misses or starts inside, as the engine does not report a collider the ray starts in.
		internal float Entry (Vector3 origin, Vector3 direction)
		{
			Vector3 c = transform.TransformPoint (center), scale = transform.lossyScale;
			float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
			for (int i = 0; i < 3; i++) {
				float from = origin [i] - c [i], half = Math.Abs (size [i] * scale [i]) / 2;
				if (direction [i] == 0) {
					if (Math.Abs (from) > half)
						return -1;
					continue;
				}
				float t1 = (-half - from) / direction [i], t2 = (half - from) / direction [i];
				enter = Math.Max (enter, Math.Min (t1, t2));
				exit = Math.Min (exit, Math.Max (t1, t2));
			}
			return enter >= 0 && enter <= exit ? enter : -1;
		}
	}

	public struct WheelHit {
		public Collider collider;
	}

	public class WheelCollider : Collider {
		public float radius = 0.5f;

		// Grounded while a box lies within radius below the wheel; the car's own colliders are left out.
		public bool GetGroundHit (out WheelHit hit)
		{
			RaycastHit ground;
			bool grounded = Physics.Raycast (new Ray (transform.position, -transform.up), out ground, radius, transform.root);
			hit = new WheelHit { collider = ground.collider };
			return grounded;
		}
	}

	public class Rigidbody : Component {
		public bool isKinematic;
	}

	public class Collision {
		public Collision (GameObject other) { gameObject = other; }

		public GameObject gameObject { get; private set; }
	}

	public class AudioSource : Behaviour { }

	public class Animation : Behaviour {
		string playing;

		public void Play (string animation) { playing = animation; }
		public bool IsPlaying (string animation) { return playing == animation; }
	}

	// An orthographic camera looking along its transform's forward: the screen's centre is its
	// position, and the screen's height spans twice orthographicSize.
	public class Camera : Behaviour {
		public float orthographicSize = 5;

		public int pixelWidth { get { return Screen.width; } }
		public int pixelHeight { get { return Screen.height; } }

		public Vector3 ScreenToWorldPoint (Vector3 position)
		{
			float unit = 2 * orthographicSize / pixelHeight;
			return transform.position + transform.rotation * new Vector3 ((position.x - pixelWidth / 2f) * unit, (position.y - pixelHeight / 2f) * unit, position.z);
		}

		public Ray ScreenPointToRay (Vector3 position)
		{
			return new Ray (ScreenToWorldPoint (new Vector3 (position.x, position.y, 0)), transform.forward);
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text;
	}
}

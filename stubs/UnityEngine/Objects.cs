// Stand-in of the Unity engine, not Unity: objects, components and the transform hierarchy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;

		public virtual string name { get; set; }

		static bool IsNull (Object o) { return ReferenceEquals (o, null) || o.destroyed; }

		// As in the engine, a destroyed object equals null.
		public static bool operator == (Object a, Object b) { return IsNull (a) ? IsNull (b) : !IsNull (b) && ReferenceEquals (a, b); }
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public static implicit operator bool (Object o) { return !IsNull (o); }
		public override bool Equals (object other) { return ReferenceEquals (this, other); }
		public override int GetHashCode () { return base.GetHashCode (); }

		public static T FindObjectOfType<T> () where T : Component
		{
			return Engine.objects.Where (go => go.activeInHierarchy).Select (go => go.GetComponent<T> ()).FirstOrDefault (c => c != null);
		}

		// No scene is ever unloaded here, so every object stays already.
		public static void DontDestroyOnLoad (Object target) { }

		// Destroys a GameObject and its children at once, after their OnDisable.
		public static void Destroy (Object obj)
		{
			GameObject go = (GameObject)obj;
			if (!go)
				return;
			if (go.activeInHierarchy)
				Engine.HierarchyChanged (go, false);
			if (go.transform.parent != null)
				go.transform.parent.children.Remove (go.transform);
			go.MarkDestroyed ();
		}
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component> ();
		bool active = true;

		public string tag = "Untagged";

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform ();
			transform.gameObject = this;
			components.Add (transform);
			Engine.objects.Add (this);
		}

		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy)
				Engine.HierarchyChanged (this, !was);
		}

		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof (T)); }

		Component AddComponent (Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes (typeof (RequireComponent), true))
				if (GetComponent (required.type) == null)
					AddComponent (required.type);
			Component c = (Component)Activator.CreateInstance (type);
			c.gameObject = this;
			components.Add (c);
			if (c is MonoBehaviour && activeInHierarchy)
				Engine.Wake ((MonoBehaviour)c);
			return c;
		}

		public T GetComponent<T> () where T : Component { return (T)GetComponent (typeof (T)); }

		Component GetComponent (Type type) { return components.FirstOrDefault (type.IsInstanceOfType); }

		internal void Collect<T> (List<T> found)
		{
			found.AddRange (components.OfType<T> ());
			foreach (Transform child in transform.children)
				if (child.gameObject.activeSelf)
					child.gameObject.Collect (found);
		}

		internal void MarkDestroyed ()
		{
			destroyed = true;
			components.ForEach (c => c.destroyed = true);
			Engine.objects.Remove (this);
			foreach (Transform child in transform.children)
				child.gameObject.MarkDestroyed ();
		}

		public static GameObject Find (string name) { return Engine.objects.Find (go => go.name == name && go.activeInHierarchy); }

		// Reaches every MonoBehaviour of an active object, enabled or not, as physics messages do.
		public void SendMessage (string methodName, object value)
		{
			if (activeInHierarchy)
				foreach (MonoBehaviour mb in components.OfType<MonoBehaviour> ().ToArray ())
					Engine.Send (mb, methodName, value);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }

		// This object's components first, then those of active descendants, depth first.
		public T [] GetComponentsInChildren<T> () where T : Component
		{
			List<T> found = new List<T> ();
			gameObject.Collect (found);
			return found.ToArray ();
		}
	}

	public class Behaviour : Component {
		bool on = true;

		public bool enabled {
			get { return on; }
			set {
				if (on == value)
					return;
				on = value;
				MonoBehaviour mb = this as MonoBehaviour;
				if (mb != null && mb.awoken && gameObject.activeInHierarchy)
					Engine.Send (mb, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		// Runs to the first yield now; Engine.Step resumes it.
		public void StartCoroutine (IEnumerator routine) { Engine.StartCoroutine (this, routine); }

		public static void print (object message) { Debug.Log (message); }
	}

	public class Transform : Component {
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();

		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		internal Transform () { }

		public Transform parent { get { return parentTransform; } set { SetParent (value); } }

		// The world position and rotation stay, as in the engine.
		public void SetParent (Transform newParent)
		{
			Vector3 worldPosition = position;
			Quaternion worldRotation = rotation;
			bool was = gameObject.activeInHierarchy;
			if (parentTransform != null)
				parentTransform.children.Remove (this);
			parentTransform = newParent;
			if (newParent != null)
				newParent.children.Add (this);
			position = worldPosition;
			rotation = worldRotation;
			if (was != gameObject.activeInHierarchy)
				Engine.HierarchyChanged (gameObject, !was);
		}

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint (localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint (value); }
		}

		public Quaternion rotation {
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse (parentTransform.rotation) * value; }
		}

		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index) { return children [index]; }
		public Vector3 TransformDirection (Vector3 direction) { return rotation * direction; }
		public void LookAt (Transform target) { rotation = Quaternion.LookRotation (target.position - position); }

		internal Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
		internal Vector3 lossyScale { get { return parentTransform == null ? localScale : Vector3.Scale (parentTransform.lossyScale, localScale); } }

		internal Vector3 TransformPoint (Vector3 point)
		{
			Vector3 p = localPosition + localRotation * Vector3.Scale (localScale, point);
			return parentTransform == null ? p : parentTransform.TransformPoint (p);
		}

		Vector3 InverseTransformPoint (Vector3 point)
		{
			if (parentTransform != null)
				point = parentTransform.InverseTransformPoint (point);
			Vector3 p = Quaternion.Inverse (localRotation) * (point - localPosition);
			return new Vector3 (p.x / localScale.x, p.y / localScale.y, p.z / localScale.z);
		}
	}

	[AttributeUsage (AttributeTargets.Class)]
	public sealed class RequireComponent : Attribute {
		internal readonly Type type;

		public RequireComponent (Type type) { this.type = type; }
	}

	public sealed class ExecuteInEditMode : Attribute { }
}

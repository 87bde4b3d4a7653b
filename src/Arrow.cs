using UnityEngine;

/// <summary>
/// Turns this object to face target each frame; pick points set the target to themselves.
/// </summary>
public class Arrow : MonoBehaviour {
	public Transform target;

	void Update () {
		if (target != null) {
			transform.LookAt (target);
		}
	}
}

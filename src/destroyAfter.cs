using UnityEngine;

/// <summary>
/// Counts destroyTime down while active, then hides the object; it hides rather than destroys, so
/// the object can be shown again.
/// </summary>
public class destroyAfter : MonoBehaviour {
	public float destroyTime = 10;

	void Update () {
		destroyTime -= Time.deltaTime;
		if (destroyTime <= 0) {
			gameObject.SetActive (false);
		}
	}
}

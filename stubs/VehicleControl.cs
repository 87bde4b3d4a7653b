// Stand-in for the third-party car controller: it holds the values pick points set; it drives nothing.
using UnityEngine;

public class VehicleControl : MonoBehaviour {
	public bool active;
	public float speed;
}

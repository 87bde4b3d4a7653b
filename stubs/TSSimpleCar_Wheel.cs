// Stand-in for the third-party car's wheel: it holds the values the anti-roll bar reads and writes.
using UnityEngine;

public class TSSimpleCar_Wheel : MonoBehaviour {
	public float compression;
	public float AntiRollBarForce;
}

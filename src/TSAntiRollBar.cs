/*
 * Each physics step gives two wheels opposite forces proportional to their compression difference.
 */
using UnityEngine;

public class TSAntiRollBar : MonoBehaviour
{
	public TSSimpleCar_Wheel wheel1, wheel2;
	public float coefficient = 6000;
	
	
	void FixedUpdate()
	{
		float force = (wheel1.compression - wheel2.compression) * coefficient;
		wheel1.AntiRollBarForce = force;
		wheel2.AntiRollBarForce = -force;
	}
}

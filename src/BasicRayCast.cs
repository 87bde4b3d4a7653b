/*
 * Every frame, casts a ray down this object's negative up axis for up to distance units and shows
 * Drivebtn only while the collider hit is tagged PlayerCar. The start event fires on each frame
 * that hits, while wasHitting makes the end event fire once when hitting turns into a miss.
 */
using UnityEngine;

public class BasicRayCast : MonoBehaviour
{
    public float distance = 2;
    public bool drawRay = true;
	Ray ray; 
	RaycastHit rayHitInfo;
	public Vector3 rayDirection = Vector3.zero;
	public GameObject Drivebtn;
	public Collider rayHitCollider;
	bool wasHitting = false;
	
	public event System.Action <RaycastHit> Ray_Started_HittingCollider;
	public event System.Action <RaycastHit> Ray_Ended_RayHittingCollider;
	
	void Start () 
	{
		rayDirection = -transform.up;
		ray = new Ray(transform.position, rayDirection);
	}
	
	void Update ()
    {
		
		// Origin and direction are refreshed each frame so the ray follows the object as it moves
		// and turns.
		ray.origin = transform.position;
		rayDirection = -transform.up;
		ray.direction = rayDirection;
	
			Color rayColor = Color.green;
        if (Physics.Raycast(ray, out rayHitInfo, distance))
        {
            rayColor = Color.red;
			rayHitCollider = rayHitInfo.collider;
			if(rayHitInfo.collider.tag=="PlayerCar")
			{
				Drivebtn.SetActive(true);
			}
			else
			{
				Drivebtn.SetActive(false);
			}
			
			if(Ray_Started_HittingCollider != null)
			{
				Ray_Started_HittingCollider(rayHitInfo);
			}
			wasHitting = true;
        }
	
		else
		{
			rayHitCollider = null;
			Drivebtn.SetActive(false);
			// wasHitting makes this fire once per run of hits, not on every empty frame.
			if(wasHitting && Ray_Ended_RayHittingCollider != null)
			{
				wasHitting = false;
				Ray_Ended_RayHittingCollider(rayHitInfo);
			}
		}

        if (drawRay)
        {																	
			Debug.DrawRay(ray.origin, ray.direction, rayColor, 0.1f);
        }
    }
}

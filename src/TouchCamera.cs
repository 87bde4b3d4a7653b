/*
 * Pans, rotates and zooms an orthographic camera from touch input. Which slots of
 * oldTouchPositions are null encodes the gesture in progress: both null with no touch, only slot 0
 * for a one-finger drag, both filled for a pinch. When the gesture kind changes, the first frame
 * only records positions, so the camera does not jump.
 */
using UnityEngine;

public class TouchCamera : MonoBehaviour
{
	Vector2 oldTouchVector;
    float oldTouchDistance;
    Vector2?[] oldTouchPositions = {
        null,
        null
    };

    void Update()
    {
        if (Input.touchCount == 0)
        {
            oldTouchPositions[0] = null;
            oldTouchPositions[1] = null;
        }
        else if (Input.touchCount == 1)
        {
            if (oldTouchPositions[0] == null || oldTouchPositions[1] != null)
            {
                oldTouchPositions[0] = Input.GetTouch(0).position;
                oldTouchPositions[1] = null;
            }
            else
            {

                Vector2 newTouchPosition = Input.GetTouch(0).position;

                // orthographicSize*2 is the view height, so dividing by pixelHeight gives world
                // units per pixel; moving by old minus new drags the scene along with the finger.
                transform.position += transform.TransformDirection((Vector3)((oldTouchPositions[0] - newTouchPosition) * GetComponent<Camera>().orthographicSize / GetComponent<Camera>().pixelHeight*2f));
				
                oldTouchPositions[0] = newTouchPosition;
            }
        } else
        {
            if (oldTouchPositions[1] == null)
            {
                oldTouchPositions[0] = Input.GetTouch(0).position;
                oldTouchPositions[1] = Input.GetTouch(1).position;
                oldTouchVector = (Vector2)(oldTouchPositions[0] - oldTouchPositions[1]);
                oldTouchDistance = oldTouchVector.magnitude;
            }
            else
            {

				Vector2 screen = new Vector2(GetComponent<Camera>().pixelWidth, GetComponent<Camera>().pixelHeight);
                Vector2[] newTouchPositions = { 
                    Input.GetTouch(0).position, 
                    Input.GetTouch(1).position
                };
                Vector2 newTouchVector = newTouchPositions[0] - newTouchPositions[1];
                float newTouchDistance = newTouchVector.magnitude;

                // (p0+p1-screen) is twice the midpoint's pixel offset from screen centre, matching
                // size/screen.y. Shifting by the old midpoint here and back by the new one
                // afterward keeps the point between the fingers fixed.
                transform.position += transform.TransformDirection((Vector3)((oldTouchPositions[0] + oldTouchPositions[1] - screen) * GetComponent<Camera>().orthographicSize / screen.y));

                // The 2D cross product divided by both lengths is the sine of the angle the finger
                // pair turned; it is clamped for Asin and converted to degrees.
                transform.localRotation *=
                    Quaternion.Euler(new Vector3(0, 0, Mathf.Asin(Mathf.Clamp((oldTouchVector.y * newTouchVector.x - oldTouchVector.x * newTouchVector.y) / oldTouchDistance / newTouchDistance, -1, 1)) / Mathf.Deg2Rad));

                // Fingers spreading from 100 to 200 pixels halve orthographicSize, zooming in.
                GetComponent<Camera>().orthographicSize *= oldTouchDistance / newTouchDistance;

                 transform.position -= transform.TransformDirection((Vector3)((newTouchPositions[0] + newTouchPositions[1] - screen) * GetComponent<Camera>().orthographicSize / screen.y));

                oldTouchPositions[0] = newTouchPositions[0];
                oldTouchPositions[1] = newTouchPositions[1];
                oldTouchVector = newTouchVector;
                oldTouchDistance = newTouchDistance;
            }
        }
    }

}

/*
 * Lets the user drag a Scroller-tagged collider up and down with touch or mouse, while this object
 * stays on one horizontal screen column and within a local Y range. Each frame, Update casts a ray
 * from the assigned camera and sends the press, move and release phases to three handlers. The
 * press handler stores the gap between object and pointer, and the drag handler adds it back, so
 * the object does not snap to the pointer. The hit is checked only by tag, so any Scroller-tagged
 * collider, not only this one, moves this object. cameraObject must be assigned before Start.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class ScrollerDragScript : MonoBehaviour {
    private Vector3 screenPoint;
    private Vector3 offset;
    public GameObject cameraObject;
    private Camera cam;
    private Vector3 originalPos;
    private Rigidbody planeObjectRigidbody;
    private RaycastHit hit;
    private Ray myRay ;
    private Ray ray;
    private Touch touch;
    private int  Platform;
    private bool isScrollerSelected = false;
    private float oldPositionY;
    private float rotation_limit;
	private void Start() {
        cam = cameraObject.GetComponent<Camera>();
        originalPos = transform.localPosition;
        oldPositionY = transform.position.y;
        rotation_limit = 500f;
    }

    private void Update() {


        if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android){
            
            for(int i=0;i <Input.touchCount;i++){
                touch = Input.GetTouch(i);
                
                ray = cam.ScreenPointToRay(touch.position);

                    isScrollerSelected = false;
                    
                    // Each touch is handled on its own, and a touch whose ray misses every
                    // Scroller-tagged collider is ignored, so dragging stops once the finger
                    // slides off the collider.
                    if ( Physics.Raycast(ray, out hit)  && hit.collider ) {
                        if (hit.collider.tag == "Scroller") {
                            if (touch.phase == TouchPhase.Began) {
                                OnMouseDownEvent(touch.position);
                            }
                            
                            if (touch.phase == TouchPhase.Moved) {
                                OnMouseDragEvent(touch.position);
                            }
                            
                            if (touch.phase == TouchPhase.Ended) {
                                OnMouseEndedEvent(touch.position);
                            }
                            // Canceled and Stationary phases go to the same handler as Ended.
                            if (touch.phase == TouchPhase.Canceled) {
                                OnMouseEndedEvent(touch.position);
                            }
                            if (touch.phase == TouchPhase.Stationary) {
                                OnMouseEndedEvent(touch.position);
                            }
                            
                        }
                    }
            }
                
        }
        else{
            
            ray = cam.ScreenPointToRay(Input.mousePosition);
            if ( Physics.Raycast(ray, out hit)  && hit.collider ) {
                if (hit.collider.tag == "Scroller") {
                    if (Input.GetMouseButtonDown(0)) {
                        OnMouseDownEvent(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
                    }
                    
                    // GetMouseButton is also true on the press frame, so the first drag step runs
                    // in the same frame the offset is set.
                    if (Input.GetMouseButton(0)) {
                        OnMouseDragEvent(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
                    }
                    
                    if (Input.GetMouseButtonUp(0)) {
                        OnMouseEndedEvent(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
                    }
                }
            }
        }
        
    }
    
    
    private void OnMouseDownEvent(Vector2 touch) {
        // Pointer X is replaced by the fixed column getX(74f), and depth is 10 units from the
        // camera; the offset is the object's position minus that world point.
        offset = gameObject.transform.position-cam.ScreenToWorldPoint(new Vector3(Utils.getX(74f) ,touch.y,10)) ;
    }
    
    public void Reset() {
        // Local Y of 1 lies outside the drag clamp of -0.5 to 0.5, so the next drag pulls it back
        // to 0.5.
        transform.localPosition = new Vector3(0f,1f,0f);
    }
    private void OnMouseDragEvent(Vector2 touch) {
        float upperLimit = 0.5f;
        float lowerLimit = -0.5f;
        
        Vector3 currentScreenPoint = new Vector3(Utils.getX(74f) ,touch.y,10);
        
        Vector3 currentPosition = cam.ScreenToWorldPoint (currentScreenPoint) + offset;
        oldPositionY = currentPosition.y;
        transform.position = currentPosition;
        // The world position is set first, then local X and Z are zeroed and local Y is clamped; a
        // local Y of 0.8 becomes 0.5.
        transform.localPosition = new Vector3(0f,Mathf.Clamp(transform.localPosition.y,lowerLimit,upperLimit),0f);
    }
    
    private void OnMouseEndedEvent(Vector3 touch) {
    }
}

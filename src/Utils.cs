/*
 * Static helpers that map values given on a 960 by 640 reference to the current screen size or
 * aspect ratio, plus checks for the Escape key and network reachability.
 */
using UnityEngine;

public class Utils {

	public static float getX(float valX)
    {
        float iPadXval = 960.0f;
        float val = ((valX / iPadXval) * 100.0f);
        // The multiply and divide by 100 cancel, so this is valX / 960 * Screen.width; 74 on a
        // 1920-wide screen gives 148.
        return (val / 100.0f)*Screen.width;
    }
    public static float getY(float valY)
    {
        float iphoneHighYVal = 640.0f;
        float val = ((valY / iphoneHighYVal) * 100.0f);
        // Same scheme against 640 and Screen.height; 320 on a 1080-high screen gives 540.
        return (val / 100.0f) * Screen.height;
    }

    public bool isBackKeyPressed() {

        return Input.GetKeyDown(KeyCode.Escape);
    }

    public static float percX(float valX)
    {
        float iPadXval = 960.0f;
        float val = ((valX / iPadXval) * 100.0f);
        // Returns exactly what getX returns; percY likewise matches getY.
        return (val / 100.0f) * Screen.width;
    }

    public static float percY(float valY)
    {
        float iphoneHighYVal = 640.0f;
        float val = ((valY / iphoneHighYVal) * 100.0f);
        return (val / 100.0f) * Screen.height;
    }

    public static Vector3 getVector3(Vector3 vect)
    {
        // Scales X by the current aspect ratio divided by 960/640; on 1920 by 1080 the factor is
        // 0.6667 × 1.7778 ≈ 1.185, and on 960 by 640 it is 1.
        vect.x = (vect.x * (640.0f / 960.0f) * Screen.width / Screen.height);
        return vect;
    }

    /// <summary>
    /// Only X scale and X position change.
    /// </summary>
    public static void makeMultiresObject (Transform obj) {
        // Applies the same aspect factor as getVector3 to both local scale X and local position X.
        float x = (obj.localScale.x * (640.0f / 960.0f)) * Screen.width / Screen.height;
        obj.localScale = new Vector3(x, obj.localScale.y, obj.localScale.z);
        float xPos = (obj.localPosition.x * (640.0f / 960.0f)) * Screen.width / Screen.height;
        obj.localPosition = new Vector3(xPos, obj.localPosition.y, obj.localPosition.z);

    }

    public static float getMultiObjectX(Transform obj) {
        return (obj.localScale.x * (640.0f / 960.0f)) * Screen.width / Screen.height;
        
    }

    public static float getMultiObjectY(Transform obj) {
        // Unlike the X helpers this multiplies by 960/640, so on a 960 by 640 screen the factor is
        // 2.25, not 1.
        return (obj.localScale.y * (960.0f / 640.0f)) * Screen.width / Screen.height;
        
    }

    public static float getMultiObjPosX(float x) {
        return (x * (640.0f / 960.0f)) * Screen.width / Screen.height;
    }


    public static bool isInternetConnected(){
        // Only carrier data or local network reachability counts; NotReachable gives false.
        return Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork || Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork;    
    }

}

using UnityEngine;

public class EnableDisableOnEnable : MonoBehaviour {

    public GameObject[] objectsToEnable;
    public GameObject[] objectsToDisable;

    /// <summary>
    /// Runs on every activation, so re-enabling this object re-applies both lists; the disable list
    /// runs second and wins for any object in both.
    /// </summary>
    void OnEnable()
    {
        foreach (GameObject obj in objectsToEnable) {
            obj.SetActive(true);
        }
        foreach (GameObject obj in objectsToDisable) {
            obj.SetActive(false);
        }
    }

    // Use this for initialization
    void Start () {
	
	}

    // Update is called once per frame
    void Update () {
	}
}

/*
 * Treats each direct child as an objective, handles objective completion while enabled, and lets
 * subclasses announce completion through a static event carrying this GameObject. OnEnable
 * subscribes to the static LevelObject event and OnDisable unsubscribes, so a disabled level stops
 * receiving callbacks.
 */
using UnityEngine;

public class Level : MonoBehaviour {

	public GameObject[] objectives;

	public static event System.Action<GameObject> levelCompletedEvent;

	// Use this for initialization
	protected void Start () {
		Debug.Log ("Level--> Start ()");
		initilize ();

	}

	void OnEnable()
	{
		LevelObject.Objective_Complete += objectiveCallBack;
	}

	void initilize()
	{
		Debug.Log ("Levels Are being initilized");
		// Sized from the child count when Start runs, so children added later are left out.
		objectives = new GameObject[this.transform.childCount];

		for (int i = 0; i < this.transform.childCount; i++) {
			objectives [i] = this.transform.GetChild (i).gameObject;
		}
	}

	// Update is called once per frame
	void Update () {
	
	}

	protected virtual void objectiveCallBack(GameObject obj)
	{
		Debug.Log ("Level--> objectiveCallBack ");
		LevelObject c = obj.GetComponent<LevelObject> ();
		if (c.destroyOnAchievement) {
			Debug.Log ("now Destroy the objective");
		}
	}

	protected virtual void levelCompleted()
	{
		if (levelCompletedEvent != null) {
			levelCompletedEvent (this.gameObject);
		}
	}

	void OnDisable()
	{
		LevelObject.Objective_Complete -= objectiveCallBack;
	}

}

using UnityEngine;

public class LinkedLevels : Level {

	private GameObject currentNode;
	private int currentNodeIndex;

	public GameObject[] enable;
	public GameObject[] disable;

	/// <summary>
	/// This hides the base OnEnable, so it subscribes to objective completion itself; the base
	/// OnDisable unsubscribes.
	/// </summary>
	void OnEnable()
	{
		LevelObject.Objective_Complete += objectiveCallBack;
		if (enable.Length > 0) {
			for (int i = 0; i < enable.Length; i++) {
				enable [i].SetActive (true);
			}
		}

		if (disable.Length > 0) {
			for (int i = 0; i < disable.Length; i++) {
				disable [i].SetActive (false);
			}
		}
	}

	// Use this for initialization
	void Start () {
		Debug.Log ("LinkedLevels --> Start ()");
		base.Start ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	protected override void objectiveCallBack (GameObject obj)
	{
		Debug.Log ("LinkedLevels--> objectiveCallBack objective:" + obj.name);
		LevelObject c = obj.GetComponent<LevelObject> ();
		if (c.isLastObjective == true) {
			Debug.Log ("LinkedLevels --> Last objective");
			// Minus one marks the chain as finished; getCurrentObjective then returns null.
			currentNodeIndex = -1;
			base.levelCompleted ();

		} else {
			// Advances by one per completion regardless of which objective reported it.
			currentNodeIndex++;		
		}
		base.objectiveCallBack (obj);
	}

	public GameObject getCurrentObjective()
	{
		Debug.Log ("Current Index Value" + currentNodeIndex);
		// An index past the last child throws here instead of returning null.
		if (currentNodeIndex >= 0 && objectives [currentNodeIndex] != null) {
			return objectives [currentNodeIndex];
		}
		return null;
	}
	
}

/*
 * Marks an objective that raises static events shared by every instance: entering its trigger
 * raises Objective_triggered, and calling ObjectiveCompleted raises Objective_Complete, which
 * Level handles. Both pass this GameObject so listeners can read its flags.
 */
using UnityEngine;

public class LevelObject : MonoBehaviour {

	public bool isLastObjective = false;
	public bool destroyOnAchievement = true;
	public string ObjectiveText = "test objective text";

	//observer pattern so that the level can recieve responses back
	public static event System.Action<GameObject> Objective_triggered;
	public static event System.Action<GameObject> Objective_Complete;

	// Use this for initialization
	void Start () {
		Debug.Log ("LevelObject Start() called");
	}
	
	/// <summary>
	/// Any collider entering counts, since no tag is checked.
	/// </summary>
	public void OnTriggerEnter(Collider collidedObject)
	{
		Debug.Log ("LevelObject -->OnTriggerEnter() called Collided Object"+collidedObject.name);
		if (Objective_triggered != null) {
			Objective_triggered (this.gameObject);
		}
	}

	public void ObjectiveCompleted()
	{
		Debug.Log ("LevelObject --> ObjectiveCompleted()");
		if (Objective_Complete != null) {
			Objective_Complete (this.gameObject);
		}
	}
}

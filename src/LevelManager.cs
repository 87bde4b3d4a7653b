using UnityEngine;

public class LevelManager : MonoBehaviour {

	void OnEnable()
	{
		Level.levelCompletedEvent += levelComplete;
	}

	void OnDisable()
	{
		Level.levelCompletedEvent -= levelComplete;
	}

	/// <summary>
	/// Same rule as a last pick point: only finishing the highest unlocked level raises the count.
	/// </summary>
	public void levelComplete(GameObject level)
	{
		Debug.Log ("LevelManager--> Completed");
		PlayerPrefs.SetString("levelState", "completed");
		if(GameManager.instance.LevelNumber==GameConstants.levelUnlockedNo)
		{
			GameConstants.levelUnlockedNo = GameConstants.levelUnlockedNo + 1;
			PlayerPrefs.SetInt("levelUnlockedNo",GameConstants.levelUnlockedNo);
			PlayerPrefs.Save();
		}
		Application.LoadLevel(4);
	}

	public void levelFailed(GameObject level)
	{
		Debug.Log ("LevelManager--> Failed");
		PlayerPrefs.SetString("levelState", "failed");
		Application.LoadLevel(4);
	}
}

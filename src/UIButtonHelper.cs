/*
 * Public handlers for UI buttons: scene loads, quitting, store links, and showing or hiding dialog
 * objects passed in as arguments. Rating goes through GameManager, which saves Rateuskey, and
 * LoadNext_Level increments GameManager's level number before loading the given scene index.
 */
using UnityEngine;

public class UIButtonHelper : MonoBehaviour {
public GameObject removeads;
public GameObject restore;
	// Use this for initialization
	void Start () {
		
	}
	
	void Update () {

	}
    public void Load_Level(int load_level)
    {
        Debug.Log("[UIButtonHelper]           Load_Level");
        Application.LoadLevel(load_level);
    }
	 public void More_Apps(){
    Debug.Log ("[UIButtonHelper]           More_Apps");
    Application.OpenURL(GameConstants.MORE_APPS_URL);
  }
    public void RateUs()
    {
        Debug.Log("[UIButtonHelper]           RateUs");
        GameManager.instance.Rateus();
        Application.OpenURL("market://details?id=" + GameConstants.PACKAGE_NAME);
    }
    public void Rate_Us(GameObject Rate_us_dialogue,GameObject GameOver_Dilogue)
    {
        Debug.Log("[UIButtonHelper]           Rate_Us");
        // Stores rateUs under its own key, separate from the Rateuskey that GameManager.Rateus
        // writes.
        PlayerPrefs.SetString("rateUs", "rated");
        PlayerPrefs.Save();
        GameOver_Dilogue.SetActive(true);
        Rate_us_dialogue.SetActive(false);
    }
    public void Exit_Yes()
    {
        Debug.Log("[UIButtonHelper]           Exit_Yes");
        Application.Quit();
    }
    public void Exit_No(GameObject Exit_Dilougue)
    {
        Debug.Log("[UIButtonHelper]           Exit_No");
        // Closing the exit dialog brings back the removeads and restore objects, both public
        // fields that must be set.
        removeads.SetActive(true);
        restore.SetActive(true);
        Exit_Dilougue.SetActive(false);
    }
    public void LoadNext_Level(int load_level)
    {
        Debug.Log("[UIButtonHelper]           LoadNext_Level");
        // Only the counter goes up; the scene loaded is whatever index the button passes.
        GameManager.instance.IncrementLevel();
        Application.LoadLevel(load_level);
    }
    public void Restart_Level(GameObject next)
    {
        Debug.Log("[UIButtonHelper]           Restart_Level");
        next.SetActive(true);
        Application.LoadLevel(Application.loadedLevel);
    }
    public void SetActive_True(GameObject obj)
    {
        obj.SetActive(true);
    }
    public void SetActive_False(GameObject obj)
    {
        obj.SetActive(false);
    }

}

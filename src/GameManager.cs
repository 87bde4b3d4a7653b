/*
 * Lazily created singleton that keeps per-session game values and a few PlayerPrefs-backed flags.
 * The instance getter reuses a GameManager found in the scene or builds a new one; Start then
 * loads the unlocked-level count and rated flag and bumps a launch counter saved under
 * gamecountkey.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {

  private static GameManager _instance;
  private int _currency;
  private int _GameCounter;
  private int _levelNumber = 1;
  private int _vehicleNumber = 1;
  private int _unlockedvehicleNumber = 1;
  private int _unlockedLevels = 1;
  private bool _rated;
  private bool _testMode ;


  public static bool isActive{
    get
    {
      // _instance is set only by the instance getter, so this stays false until that getter has
      // run at least once.
      return _instance != null;
    }
  }

  public static GameManager instance{
    get{
      if(_instance == null) {
                _instance = FindObjectOfType<GameManager>();
				if (_instance == null) { 

					GameObject go = new GameObject("_gamemanager");
                    // The created object survives scene loads, while a GameManager found in the
                    // scene is not marked this way.
                    DontDestroyOnLoad(go); 
                    _instance = go.AddComponent<GameManager>();
				}


            }
				
      return _instance;
    }
  }
  
  public void Start(){
    Debug.Log("GameManager StartCalled From Scene: " +Application.loadedLevelName);
    Debug.Log("Initilizing GameManager");
    LoadPersistantProperites();
  }
  
  
  // Update is called once per frame
  void Update () {
  
  }
  
  void LoadPersistantProperites(){
    Debug.Log("Loading Persistant Properites of GameManger");
    _unlockedLevels = PlayerPrefs.GetInt ("unlockedLevelsKey",GameConfigurations.UnlockedLevelsAtStart);
    if(PlayerPrefs.GetString("Rateuskey") == "true")
    {
        _rated=true;
    }
    _GameCounter=PlayerPrefs.GetInt("gamecountkey", 0);
    // Example: a stored 4 becomes 5 and is saved back, so each Start counts one launch.
    _GameCounter=_GameCounter+1;
    PlayerPrefs.SetInt("gamecountkey",_GameCounter);
    PlayerPrefs.Save();
  }
  
  public void Rateus(){
    _rated=true;
    PlayerPrefs.SetString("Rateuskey", "true");
    PlayerPrefs.Save();
  }
  
  public void IncrementLevel(){
    _levelNumber++;
  }
  
  public int LevelNumber{
    get{
      return _levelNumber;
    }
    set{
      _levelNumber=value;
    }
  }
  
   public int VeichleNumber{
    get{
      return _vehicleNumber;
    }
    set{
     _vehicleNumber=value;
    }
  }
public int Currency{
    get{
      return _currency;
    }
    set{
     _currency=value;
    }
  }
  
	public int GameCounter{
    get{
      return _GameCounter;
    }
  }

  public bool TestMode{
    get{
      return _testMode;
    }
    set{
     _testMode=value;
    }
  }
}

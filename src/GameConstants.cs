using UnityEngine;
									
public static class GameConstants 
{
	//===================ALL ABOUT GAME PLAY ===========================
	public static bool isTimeUp=false;
	public static bool timeUp=false;
	public static bool isGameOver=false;
	public static bool isGamePaused=false;
	public static bool isMissionFailed=false;
	public static bool isCrashed=false;
	public static bool isShowingObjective = false;
	
	public static int totalCoins=0;
	public static int mm=0;
	public static int totalCash = 0;
	public static bool purchasingWeapon=false;
	public static string GameName = string.Empty;
	
	//-----PLEASE DO NOT EDIT THIS VALUES WITHOUT PERMISSION--------
	public static string EMAIL_SUBJECT = "Airport Cargo Driver Simulator";
	public static string PACKAGE_NAME = "com.examplegames.airport.cargo.staff";
	public static string EMAIL_VERSION = "1.0.1";
	public static string EMAIL_ID = "support@examplegames.example";
  	public static string MORE_APPS_URL = "market://search?q=pub:Example+Games";
	//-----PLEASE DO NOT EDIT THIS VALUES WITHOUT PERMISSION--------

	//---------- in app removeads and No Ad Priority code ----------------
	public static string remove_Ads_Preference_Tag = "showAds";
	public static string string_Tag_For_InApp_Remove_Ads_Preference = "com.dts.airport.taxi.driver.removeads";
	public static bool isFirstRun = true;
	public static bool isFirstTime = true;
	public static bool isAdsEnabled = true;
	//---------------------------------------------------------------------
	public static int gamePlayCount=1;
	public static int vehicleSelected=1;
	public static GameMode CurrentGameMode = GameMode.CareerMode;
	
	public static int ss=20;
	public static int levelNo=1;
	public static int levelUnlockedNo=10;
	
	public static int totalLevels = 15;
	public static bool isRestoreButtonDisabled()
	{
		return (PlayerPrefs.GetInt("removeads") == 1 && PlayerPrefs.GetInt("unlocked") == 1);
	}
	
	public static void DisableAds(){
		PlayerPrefs.SetInt(string_Tag_For_InApp_Remove_Ads_Preference, 1);
		PlayerPrefs.Save();
		isAdsEnabled = false;
	}
	
	public static void Reset()
	{
		isGameOver = false;
		isCrashed = false;
		isGamePaused = false;
		isMissionFailed = false;
		totalCoins=0;
	}
} 

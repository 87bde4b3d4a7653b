/*
 * Main menu controller. Start sets up a bottom banner, loads the start interstitial, logs the
 * screen, and hides the remove-ads button when its preference is 1. Pressing Escape opens the exit
 * panel and shows that interstitial.
 */
using UnityEngine;

public class mm : MonoBehaviour 
{
	public GameObject exit; 
	public GameObject removeads;
	public GameObject restore;
	
	void Awake () 
	{

	}
	
	// Use this for initialization
	void Start () 
	{
		MoPubAds.initBanner(MoPubAds._bannerAdUnitId, MoPubAdPosition.BOTTOM);
		MoPubAds.loadAd(MoPubAds._interstitialOnStartId);
		MoPubAds.showBanner();
		GoogleAnalyticsV4.getInstance().LogScreen("In MainMenu");
		
		if(PlayerPrefs.GetInt(MoPubAds._RemoveAdPrefs) == 1)
			removeads.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () 
	{
		//BACK BUTTON
		if (Input.GetKeyDown (KeyCode.Escape)) 
		{
			removeads.SetActive(false);
			restore.SetActive(false);
			exit.SetActive(true);
			MoPubAds.showAd(MoPubAds._interstitialOnStartId);
		}
		
		// This check runs every frame, so the button hides as soon as the preference turns 1.
		if((PlayerPrefs.GetInt(MoPubAds._RemoveAdPrefs) == 1)&&(removeads.activeSelf))
			removeads.SetActive(false);
	}
}

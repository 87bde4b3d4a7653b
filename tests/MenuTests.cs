/*
 * Runs the menu, button and game-wide state components, reading their effects back from the ad and
 * analytics statics, the Application values and PlayerPrefs. The mm helper builds a main menu
 * whose exit dialog starts hidden and whose remove-ads and restore buttons start shown.
 */
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest {
	static mm Menu ()
	{
		return Add<mm> ("MainMenu", m => {
			m.exit = Inactive ("ExitDialog");
			m.removeads = new GameObject ("RemoveAds");
			m.restore = new GameObject ("Restore");
		});
	}

	[Fact]
	public void MainMenuShowsAdsLogsTheScreenAndOpensTheExitDialogOnBack ()
	{
		MoPubAds.bannerVisible = false;
		MoPubAds.lastShownAd = null;
		mm menu = Menu ();
		Frames (1);
		Assert.True (MoPubAds.bannerVisible);
		Assert.Equal ("In MainMenu", GoogleAnalyticsV4.getInstance ().lastScreen);
		Assert.Null (MoPubAds.lastShownAd);

		// Escape hides both buttons, opens the exit dialog and shows the interstitial, which the
		// start frame did not show.
		Input.SetKey (KeyCode.Escape, true);
		Frames (1);
		Assert.False (menu.removeads.activeSelf);
		Assert.False (menu.restore.activeSelf);
		Assert.True (menu.exit.activeSelf);
		Assert.Equal (MoPubAds._interstitialOnStartId, MoPubAds.lastShownAd);
	}

	[Fact]
	public void RemoveAdsButtonStaysUntilDisableAdsRecordsThePurchase ()
	{
		mm menu = Menu ();
		Frames (2);
		Assert.True (menu.removeads.activeSelf);
		// DisableAds records the purchase, and the menu hides its remove-ads button on the next
		// frame.
		GameConstants.DisableAds ();
		Frames (1);
		Assert.False (menu.removeads.activeSelf);
	}

	[Fact]
	public void LevelButtonsMoveOnReloadAndRate ()
	{
		UIButtonHelper buttons = new GameObject ("Buttons").AddComponent<UIButtonHelper> ();
		buttons.Load_Level (2);
		Assert.Equal (2, Application.loadedLevel);
		// LoadNext_Level(3) loads scene 3 and leaves the level number at 2.
		buttons.LoadNext_Level (3);
		Assert.Equal (2, GameManager.instance.LevelNumber);
		Assert.Equal (3, Application.loadedLevel);
		GameObject loading = Inactive ("Loading");
		// Restart_Level shows the loading object and reloads the current scene, 3.
		buttons.Restart_Level (loading);
		Assert.True (loading.activeSelf);
		Assert.Equal (3, Application.loadedLevel);
		buttons.More_Apps ();
		Assert.Equal (GameConstants.MORE_APPS_URL, Application.openedURL);
		// RateUs writes under "Rateuskey", a different key from the "rateUs" key that Rate_Us sets
		// below.
		buttons.RateUs ();
		Assert.Equal ("true", PlayerPrefs.GetString ("Rateuskey"));
		Assert.Equal ("market://details?id=" + GameConstants.PACKAGE_NAME, Application.openedURL);
	}

	[Fact]
	public void DialogButtonsSwapDialogsAndQuit ()
	{
		UIButtonHelper buttons = new GameObject ("Buttons").AddComponent<UIButtonHelper> ();
		buttons.removeads = Inactive ("RemoveAds");
		buttons.restore = Inactive ("Restore");
		GameObject rate = new GameObject ("RateDialog"), gameOver = Inactive ("GameOverDialog"), exit = new GameObject ("ExitDialog");
		buttons.Rate_Us (rate, gameOver);
		Assert.Equal ("rated", PlayerPrefs.GetString ("rateUs"));
		Assert.False (rate.activeSelf);
		Assert.True (gameOver.activeSelf);

		// Exit_No undoes what Escape did on the menu: it hides the exit dialog and shows both
		// buttons.
		buttons.Exit_No (exit);
		Assert.False (exit.activeSelf);
		Assert.True (buttons.removeads.activeSelf);
		Assert.True (buttons.restore.activeSelf);
		buttons.SetActive_True (exit);
		Assert.True (exit.activeSelf);
		buttons.SetActive_False (exit);
		Assert.False (exit.activeSelf);
		buttons.Exit_Yes ();
		Assert.True (Application.quitRequested);
	}

	[Fact]
	public void GameManagerIsFoundOrCreatedAndCountsEachLaunch ()
	{
		GameManager placed = new GameObject ("Manager").AddComponent<GameManager> ();
		Assert.Same (placed, GameManager.instance);
		Frames (1);
		Assert.Equal (1, placed.GameCounter);

		// Once the placed manager is destroyed, instance creates "_gamemanager", and its first
		// frame brings the count to 2. The count therefore carries over from the destroyed
		// manager.
		Object.Destroy (placed.gameObject);
		GameManager created = GameManager.instance;
		Assert.Equal ("_gamemanager", created.name);
		Frames (1);
		Assert.Equal (2, created.GameCounter);
		created.IncrementLevel ();
		Assert.Equal (2, created.LevelNumber);
	}

	[Fact]
	public void GameConstantsResetTheRunAndRecordRemoveAds ()
	{
		GameConstants.isGameOver = GameConstants.isCrashed = GameConstants.isGamePaused = GameConstants.isMissionFailed = true;
		GameConstants.totalCoins = 50;
		GameConstants.Reset ();
		Assert.False (GameConstants.isGameOver || GameConstants.isCrashed || GameConstants.isGamePaused || GameConstants.isMissionFailed);
		Assert.Equal (0, GameConstants.totalCoins);

		GameConstants.DisableAds ();
		Assert.Equal (1, PlayerPrefs.GetInt (MoPubAds._RemoveAdPrefs));
		Assert.False (GameConstants.isAdsEnabled);
		// With only "removeads" set, the restore button stays enabled; it becomes disabled once
		// "unlocked" is set as well.
		PlayerPrefs.SetInt ("removeads", 1);
		Assert.False (GameConstants.isRestoreButtonDisabled ());
		PlayerPrefs.SetInt ("unlocked", 1);
		Assert.True (GameConstants.isRestoreButtonDisabled ());
	}
}

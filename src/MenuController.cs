/*
 * Runs the in-game pause, game over and mission complete menus. On enable it sets up ads, hides
 * the loading screen and map, and restores the arcade-mode objects when
 * MenuButtonFuntion.set_arcade_mode is set. Each handler logs an analytics event, then does one of
 * four things: resumes play, buys the next mission with coins, opens the map while recording which
 * screen opened it, or saves, submits the score and loads a scene, sometimes after an interstitial
 * ad.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;

public class MenuController : MonoBehaviour {

	public GameObject LoadingScrean;
	public GameObject MenuBoard;
	public GameObject Map;
	public GameObject Game_Over_Screen, MissionComplete_UI;
	public GameObject Hide_Object_DrawCalls, Game_Store, Tab_Controller;

	/// <summary>
	/// Each map handler sets exactly one of these true and the other two false. That records
	/// whether the map was opened from the pause menu, game over or mission complete.
	/// </summary>
	public static bool pm_MapBtn, go_MapBtn, mc_MapBtn;
	public GoogleAnalyticsV3 googleAnalytics;


	void OnEnable() 
	{
		AdMobAndroid.init ("YOUR_ADMOB_APP_ID");
		AdMobAndroid.requestInterstital ("YOUR_INTERSTITIAL_AD_UNIT_ID");

		LoadingScrean.SetActive (false);
		Hide_Object_DrawCalls.SetActive (false);
		Map.SetActive (false);

		// Hide_Object_DrawCalls was switched off just above; in arcade mode it and the tab
		// controller are switched back on.
		if (MenuButtonFuntion.set_arcade_mode) {
			Hide_Object_DrawCalls.SetActive (true);
			Tab_Controller.SetActive(true);
		}

		Map.SetActive (false);
	}
	
	public void MissionComplete_Btn()
	{
		// CoinCount > 4999 means the player has at least the 5000-coin price. Below that, only
		// UI_Exit.coins_error is set and nothing else changes.
		if (GameInformation.InfoControl.CoinCount > 4999) {
			googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("MissionComplete Button Pressed")
			                         .SetEventAction("Unlock New Mission by spending 5000 coins"));

			// Only the first true mission flag is checked. Its branch raises the saved "level" to
			// that mission's number when the stored value is at or below the previous mission's
			// number; a higher stored value is kept. Example: Mission_3 with level 1 sets level to
			// 3, while with level 5 it stays 5.
			if (Communication.Mission_1) {
				if (PlayerPrefs.GetInt ("level") == 0 || PlayerPrefs.GetInt ("level") < 0) {
					PlayerPrefs.SetInt ("level", 1);
				}
			} else if (Communication.Mission_2) {
				if (PlayerPrefs.GetInt ("level") == 1 || PlayerPrefs.GetInt ("level") < 1) {
					PlayerPrefs.SetInt ("level", 2);
				}
			} else if (Communication.Mission_3) {
				if (PlayerPrefs.GetInt ("level") == 2 || PlayerPrefs.GetInt ("level") < 2) {
					PlayerPrefs.SetInt ("level", 3);
				}
			} else if (Communication.Mission_4) {
				if (PlayerPrefs.GetInt ("level") == 3 || PlayerPrefs.GetInt ("level") < 3) {
					PlayerPrefs.SetInt ("level", 4);
				}
			} else if (Communication.Mission_5) {
				if (PlayerPrefs.GetInt ("level") == 4 || PlayerPrefs.GetInt ("level") < 4) {
					PlayerPrefs.SetInt ("level", 5);
				}
			} else if (Communication.Mission_6) {
				if (PlayerPrefs.GetInt ("level") == 5 || PlayerPrefs.GetInt ("level") < 5) {
					PlayerPrefs.SetInt ("level", 6);
				}
			} else if (Communication.Mission_7) {
				if (PlayerPrefs.GetInt ("level") == 6 || PlayerPrefs.GetInt ("level") < 6) {
					PlayerPrefs.SetInt ("level", 7);
				}
			} else if (Communication.Mission_8) {
				if (PlayerPrefs.GetInt ("level") == 7 || PlayerPrefs.GetInt ("level") < 7) {
					PlayerPrefs.SetInt ("level", 8);
				}
			}
			Game_Over_Screen.SetActive (false);
			MissionComplete_UI.SetActive (true);
			// The 5000 coins are taken after the screens swap. This method does not call Save.
			GameInformation.InfoControl.CoinCount -= 5000;
		} 
		else {
			UI_Exit.coins_error = true;
		}
	}
	
	public void ResumeFunc()
	{
		googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Resume Button Pressed")
		                         .SetEventAction("Game Play Resumed"));
		// This clears the shared pause flag and hides the pause board.
		Communication.pause = false;
		MenuBoard.SetActive (false);
	}
	
	public void RetryLevelFunc()
	{
		googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Retry Button Pressed")
		                         .SetEventAction("Game Play Reloaded"));
	
		// Progress is saved and the score submitted before the scene load begins.
		GameInformation.InfoControl.Save ();
		PlayGameServices.submitScore ("YOUR_LEADERBOARD_ID", GameInformation.InfoControl.Score);
		
		// Random.Range on ints excludes its maximum, so pickone is 0 or 1 and an ad is tried on
		// about half of retries. Unity Ads is used when ready, otherwise the AdMob interstitial.
		int pickone = UnityEngine.Random.Range(0,2);
		if(pickone == 1) {
			if (Advertisement.IsReady ()) {
				UnityAdsHelper.ShowAd ("defaultZone");
			}
			else {
				AdMobAndroid.displayInterstital ();
			}
		}
		
		// If the tutorial is not finished, retry loads the tutorial instead of gameplay.
		if (GameInformation.InfoControl.TutorShown) {
			Firing_Controller.HeliBullets = true;
			Firing_Controller.HeliBomb = false; Firing_Controller.HeliBomb2 = false; Firing_Controller.HeliBomb3 = false;
			StartCoroutine (DisplayLevelToLoad ("GamePlay"));
		} 
		else {
			StartCoroutine (DisplayLevelToLoad ("Tutorial"));
		}
	}
	
	IEnumerator DisplayLevelToLoad(string level){
		LoadingScrean.SetActive(true);
		AsyncOperation async = Application.LoadLevelAsync (level);
		while (!async.isDone) {
			yield return null;
		}
	}
	
	public void MapFunc_MissionComplete()
	{
		googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Map Button Pressed")
		                         .SetEventAction("Map On Mission Complete Pressed"));
		// Each map handler pauses play, hides the gameplay objects and the screen it came from,
		// then shows the map.
		Communication.pause = true;
		mc_MapBtn = true;
		pm_MapBtn = false;
		go_MapBtn = false;
		
		Hide_Object_DrawCalls.SetActive (false);
		MissionComplete_UI.SetActive (false);
		Map.SetActive (true);
	}
	
	public void MapFunc_PauseMenu()
	{
		googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Map Button Pressed")
		                         .SetEventAction("Map On Pause Game Pressed"));
		Communication.pause = true;
		mc_MapBtn = false;
		pm_MapBtn = true;
		go_MapBtn = false;
		
		Hide_Object_DrawCalls.SetActive (false);
		MenuBoard.SetActive (false);
		Map.SetActive (true);
	}
	
	public void MapFunc_Gameover()
	{
		googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Map Button Pressed")
		                         .SetEventAction("Map On Game Over Pressed"));
		Communication.pause = true;
		pm_MapBtn = false;
		mc_MapBtn = false;
		go_MapBtn = true;
		
		Hide_Object_DrawCalls.SetActive (false);
		Map.SetActive (true);
		Game_Over_Screen.SetActive (false);
	}
	
	public void Main_MenuFunc() 
	{
		googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Main Menu Button Pressed")
		                         .SetEventAction("Loading Main Menu"));
		GameInformation.InfoControl.Save ();
		PlayGameServices.submitScore ("YOUR_LEADERBOARD_ID", GameInformation.InfoControl.Score);
		
		// Range(0,1) on ints always returns 0, so the interstitial shows whenever one is ready.
		int pickone = UnityEngine.Random.Range(0,1);
		if (AdMobAndroid.isInterstitalReady () && pickone == 0)
			AdMobAndroid.displayInterstital ();
		
		
		StartCoroutine (DisplayLevelToLoad ("MainMenu"));
		GameInformation.InfoControl.TutorShown = true;
	}
}

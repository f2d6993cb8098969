/*
 * Runs the in-game buttons that MenuController does not: Facebook login, share and invite, store
 * buttons, and the return-to-menu and retry buttons. Facebook login runs as a callback chain.
 * FBlogin calls FB.Login, and AuthcallBack then shows the logged-in or logged-out panel. When
 * logged in, two Graph API requests fill the avatar and the greeting through ProfilePicture and
 * UserName. The menu and retry handlers share one pattern: save InfoControl, submit the score to
 * the leaderboard, maybe show an interstitial, reset weapon flags when heading to gameplay, then
 * load the scene through DisplayLevelToLoad.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using System;

public class MenuScript : MonoBehaviour {

	public GameObject LoadingScrean;
	
	public GameObject Game_Store, Game_Map, Game_Over_Screen, Hide_Object_DrawCalls, Tab_Controller, InternetError;
	
	public GameObject FB_Pannel,
	UiFbIsLoggedIn, UiFbNotLoggedIn, UiFbAvatar, UiFbUserName;
	/// <summary>
	/// This holds the parsed fields from the last successful user query. It stays null until
	/// UserName succeeds.
	/// </summary>
	private Dictionary<string, string> profile = null;


	public GoogleAnalyticsV3 googleAnalytics;

	void OnEnable()
	{
		AdMobAndroid.init ("YOUR_ADMOB_APP_ID");
		AdMobAndroid.requestInterstital ("YOUR_INTERSTITIAL_AD_UNIT_ID");
		
		LoadingScrean.SetActive(false);
		Hide_Object_DrawCalls.SetActive (false);
		// The Facebook panel is hidden only in the GamePlay scene; in other scenes, such as
		// Tutorial, it keeps its scene state.
		if (Application.loadedLevelName == "GamePlay")
			FB_Pannel.SetActive (false);
	}

	public static bool IsInternetAvailable(){
		// Any reachability except NotReachable counts as online. It does not test a real
		// connection.
		if(Application.internetReachability != NetworkReachability.NotReachable){
			return true;
		}
		return false;
	}

	/********************************** Facebook *************************************/
	void AuthcallBack(FBResult result){
		// This reads FB.IsLoggedIn rather than the result, so a cancelled or failed login shows
		// the logged-out panel.
		if(FB.IsLoggedIn){
			FbLoginMenu(true);
		}
		else{
			FbLoginMenu(false);
		}
	}

	void FbLoginMenu(bool isloggedin){
		if(isloggedin){
			UiFbIsLoggedIn.SetActive(true);
			UiFbNotLoggedIn.SetActive(false);
			// The picture and name requests are both sent here, and their callbacks fill the
			// avatar and the greeting independently.
			FB.API (Util.GetPictureURL ("me", 128, 128), HttpMethod.GET, ProfilePicture);
			
			FB.API ("/me?fields=id,first_name,friends.limit(100).fields(first_name,id)", HttpMethod.GET, UserName);
		}
		else{
			UiFbIsLoggedIn.SetActive(false);
			UiFbNotLoggedIn.SetActive(true);
		}
	}

	void ProfilePicture(FBResult result){
		// On error the same request is sent again with this method as its callback, so a
		// persistent failure keeps retrying with no limit.
		if(result.Error != null){
			Debug.Log("Problem in Querying ProfilePicture URL :( ");
			FB.API (Util.GetPictureURL ("me", 128, 128), HttpMethod.GET, ProfilePicture);
			return;
		}
		
		Image UserAvatar = UiFbAvatar.GetComponent<Image>();
		// The rect assumes the returned texture is at least 128 by 128, the size requested above.
		// The pivot is the bottom-left corner.
		UserAvatar.sprite = Sprite.Create(result.Texture, new Rect(0,0,128,128), new Vector2(0,0));
	}

	void UserName(FBResult result){
		Text userNameText = UiFbUserName.GetComponent<Text>();
		// On error a placeholder greeting is shown while the same request is sent again.
		if(result.Error != null){
			Debug.Log("Problem in Querying UserName URL :( ");
			FB.API ("/me?fields=id,first_name,friends.limit(100).fields(first_name,id)", HttpMethod.GET, UserName);
			userNameText.text = "Hello, there. . .";
			return;
		}
		profile = Util.DeserializeJSONProfile(result.Text); 
		userNameText.text = "Welcome, "+profile["first_name"];
	}

	public void FBlogin(){
		googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Facebook Button")
		                         .SetEventAction("LogIn to Facebook Account"));
		// This asks for the email permission. The outcome arrives in AuthcallBack.
		FB.Login ("email", AuthcallBack);
	}

	/// <summary>
	/// s is "share" or "invite". When logged out, a press only starts login, so the action needs a
	/// second press.
	/// </summary>
	public void MissionComplete_fb_Btn(string s){
		if (IsInternetAvailable ()) {
			if(FB.IsLoggedIn){
				if(s == "share") {
					googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Facebook Button")
					                         .SetEventAction("Share Button Pressed"));
					
					FB.Feed( string.Empty, // toId
					        "https://www.facebook.com/games/?fbs=-1&app_id=YOUR_FACEBOOK_APP_ID", // link
					        "Helicopter : OIR", // linkName
					        "Destroy every single enemy in front of you", // linkCaption
					        "Helicopter:OIR is Design & Developed by Example Studio ", // linkDescription
					        "http://studio.example/1024x1024.png", // picture
					        string.Empty, // mediaSource
					        string.Empty, // actionName
					        string.Empty, // actionLink
					        string.Empty, // reference
					        null,
					        null);
				}
				if (s == "invite") {
					googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Facebook Button")
					                         .SetEventAction("Invite Frieds Button Pressed"));
					
					FB.AppRequest (
						"Helicopter:OIR is an awsome Game",
						null, null, null, null, string.Empty,
						"Invite Friends to Join you on Helicopter:OIR", null);
				}
			}
			else{
				FBlogin();
			}
		} 
		else {
			InternetError.SetActive(true);
		}
	}

	public void PauseMenu_StoreBtn()
	{
		googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Store Button Pressed")
		                         .SetEventAction("Store On pause game pressed"));
		Game_Store.SetActive (true);
	}
	
	public void GameOver_StoreBtn()
	{
		googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Store Button Pressed")
		                         .SetEventAction("Store On Game Over pressed"));
		Game_Store.SetActive (true);
	}
	
	public void MainMenu_Btn()
	{
		googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Main Menu Button Pressed")
		                         .SetEventAction("loading Main Menu"));
		GameInformation.InfoControl.Save ();
		PlayGameServices.submitScore ("YOUR_LEADERBOARD_ID", GameInformation.InfoControl.Score);
		
		// Random.Range(0,1) on ints always returns 0, so an interstitial shows whenever one is
		// ready. The same holds in the handlers below.
		int pickone = UnityEngine.Random.Range(0,1);
		if (AdMobAndroid.isInterstitalReady () && pickone == 0)
			AdMobAndroid.displayInterstital ();
		
		StartCoroutine (DisplayLevelToLoad ("MainMenu"));
		GameInformation.InfoControl.TutorShown = true;
	}
	
	public void Main_Retry_Btn()
	{
		googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Retry Button Pressed")
		                         .SetEventAction("Game Play Reloaded"));
		
		GameInformation.InfoControl.Save ();
		PlayGameServices.submitScore ("YOUR_LEADERBOARD_ID", GameInformation.InfoControl.Score);
		
		int pickone = UnityEngine.Random.Range(0,1);
		if (AdMobAndroid.isInterstitalReady () && pickone == 0)
			AdMobAndroid.displayInterstital ();

		// The weapon flags are reset before loading GamePlay, so the next run starts with bullets
		// and no bombs.
		Firing_Controller.HeliBullets = true;
		Firing_Controller.HeliBomb = false; Firing_Controller.HeliBomb2 = false; Firing_Controller.HeliBomb3 = false;
		StartCoroutine (DisplayLevelToLoad ("GamePlay"));
	}
	
	IEnumerator DisplayLevelToLoad(string level){
		LoadingScrean.SetActive(true);
		AsyncOperation async = Application.LoadLevelAsync (level);
		while (!async.isDone) {
			yield return null;
		}
	}
	
	public void StoreBtn(string ScreenName)
	{
		googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Store Button Pressed")
		                         .SetEventAction("Store Shows up"));
		// The screen name is stored in GameStore's static field before the store is activated. The
		// gameplay objects and game over screen are then hidden behind the store.
		GameStore._str = ScreenName;
		Game_Store.SetActive (true);
		Hide_Object_DrawCalls.SetActive (false);
		Game_Over_Screen.SetActive (false);
	}
	
	public void Tutor_Skip_Btn()
	{
		googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Tutor Skip Button Pressed")
		                         .SetEventAction("loading Main Menu"));
		// TutorShown is set before Save, so skipping the tutorial is written by that save.
		GameInformation.InfoControl.TutorShown = true;
		GameInformation.InfoControl.Save ();
		PlayGameServices.submitScore ("YOUR_LEADERBOARD_ID", GameInformation.InfoControl.Score);
		
		int pickone = UnityEngine.Random.Range(0,1);
		if (AdMobAndroid.isInterstitalReady () && pickone == 0)
			AdMobAndroid.displayInterstital ();
		
		StartCoroutine (DisplayLevelToLoad ("MainMenu"));
		Game_Over_Screen.SetActive (false);
	}

	/// <summary>
	/// This runs the same steps as Tutor_Skip_Btn but logs under the main-menu analytics category.
	/// </summary>
	public void Main_Menu_Btn()
	{
		googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Main Menu Button Pressed")
		                         .SetEventAction("loading Main Menu"));

		GameInformation.InfoControl.TutorShown = true;
		GameInformation.InfoControl.Save ();
		PlayGameServices.submitScore ("YOUR_LEADERBOARD_ID", GameInformation.InfoControl.Score);
		
		int pickone = UnityEngine.Random.Range(0,1);
		if (AdMobAndroid.isInterstitalReady () && pickone == 0)
			AdMobAndroid.displayInterstital ();
		
		StartCoroutine (DisplayLevelToLoad ("MainMenu"));
		Game_Over_Screen.SetActive (false);
	}
	
	/// <summary>
	/// This retries without an analytics event or an ad, and picks gameplay or the tutorial by
	/// TutorShown.
	/// </summary>
	public void Retry_Game_Over()
	{
		GameInformation.InfoControl.Save ();
		PlayGameServices.submitScore ("YOUR_LEADERBOARD_ID", GameInformation.InfoControl.Score);
		
		if (GameInformation.InfoControl.TutorShown) {
			Firing_Controller.HeliBullets = true;
			Firing_Controller.HeliBomb = false; Firing_Controller.HeliBomb2 = false; Firing_Controller.HeliBomb3 = false;
			StartCoroutine (DisplayLevelToLoad ("GamePlay"));
		} 
		else {
			StartCoroutine (DisplayLevelToLoad ("Tutorial"));
		}
	}
	
	public void Retry_Mission_Complete()
	{
		googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Retry Button Pressed")
		                         .SetEventAction("Retry on Mission Compltete Pressed"));
		GameInformation.InfoControl.Save ();
		PlayGameServices.submitScore ("YOUR_LEADERBOARD_ID", GameInformation.InfoControl.Score);
		
		// This reloads whichever of GamePlay or Tutorial is current. In any other scene, only the
		// save and score submission happen.
		if (Application.loadedLevelName == "GamePlay") {
			Firing_Controller.HeliBullets = true;
			Firing_Controller.HeliBomb = false; Firing_Controller.HeliBomb2 = false; Firing_Controller.HeliBomb3 = false;
			StartCoroutine (DisplayLevelToLoad ("GamePlay"));
		}
		if (Application.loadedLevelName == "Tutorial") {
			// TutorShown is cleared in memory after the save above, just before the tutorial
			// reloads.
			GameInformation.InfoControl.TutorShown = false;
			StartCoroutine (DisplayLevelToLoad ("Tutorial"));
		}
	}
}

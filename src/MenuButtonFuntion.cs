/*
 * Runs the main menu. On start it sets up ads and Play Games sign-in, loads saved game data, and
 * sets the sound and music buttons from the static Sound_Effects, Background_music and BG_map
 * flags. Each button handler logs an analytics event, then opens a panel (map, store or internet
 * error), starts an async scene load through DisplayLevelToLoad, or flips an audio flag. The
 * static fields keep their values across scene loads, so other scenes can read choices made here,
 * such as arcade mode and the audio settings. Start must run before any handler, because the
 * handlers use the images and audio source it caches.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class MenuButtonFuntion : MonoBehaviour
{
	public GameObject LoadingScrean;


	public GameObject SoundButton;
	public GameObject MusicButton;
	
	public Sprite sound,Music,Mute_Sound,Mute_Music;
	bool Mute_snd, Mute_msc;
	
	/// <summary>
	/// These are static, so the audio choices survive scene loads and code outside this menu can
	/// read them.
	/// </summary>
	public static bool Sound_Effects = true;
	public static bool Background_music = true;

	public GameObject Game_Store,ItemDetails,Map;
	GameObject Inpurchase;
	
	/// <summary>
	/// This is set true only when an arcade game is launched. Start and the campaign map clear it,
	/// and MenuController checks it when its scene enables.
	/// </summary>
	public static  bool set_arcade_mode = false;

	private float targetPoint;
	private float finalPoint;
	private AudioSource _src;

	Image sound_img;
	Image Music_img;

	/// <summary>
	/// When this is true, music starts muted even if Background_music is true.
	/// </summary>
	public static bool BG_map;

	public GameObject InternetError, BG_Objects;

	public GoogleAnalyticsV3 googleAnalytics;

		
    void Start () 
	{
		AdMobAndroid.init ("YOUR_ADMOB_APP_ID");
		AdMobAndroid.createBanner ("YOUR_BANNER_AD_UNIT_ID",
		                           AdMobAndroidAd.phone320x50, AdMobAdPlacement.BottomLeft);
		
		AdMobAndroid.requestInterstital ("YOUR_INTERSTITIAL_AD_UNIT_ID");

		PlayGameServices.enableDebugLog (false);

		PlayGameServices.init ("YOUR_PLAY_GAMES_CLIENT_ID.apps.googleusercontent.com", false, true, true);
		// Silent authentication is tried only when no account is signed in, so a returning player
		// is signed in without a prompt.
		if(!PlayGameServices.isSignedIn()) 
			PlayGameServices.attemptSilentAuthentication();

		// Saved data is loaded here, before any handler reads TutorShown from InfoControl.
		GameInformation.InfoControl.Load ();

		sound_img = SoundButton.GetComponent<Image>();
		Music_img = MusicButton.GetComponent<Image>();

		// Music plays through the main camera's AudioSource, so the main camera in this scene must
		// carry one.
		_src = Camera.main.GetComponent<AudioSource>();
		if (Background_music && !BG_map) {
			Music_img.sprite = Music;
			_src.Play();
		}
		else {
			Music_img.sprite = Mute_Music;
			_src.Pause();
		}
		if (Sound_Effects) {
			sound_img.sprite = sound;
		}
		else {
			sound_img.sprite = Mute_Sound;
		}
		
		// True means the next press of that button takes the disabling branch, so each button
		// starts from the state its sprite shows.
		Mute_msc = Background_music && !BG_map; Mute_snd = Sound_Effects;
		// The map and store start hidden and arcade mode is reset, so the menu always opens in
		// campaign mode.
		Map.SetActive(false);
		Game_Store.SetActive(false);
		set_arcade_mode = false;
		
		googleAnalytics.StartSession();
	}

	public static bool IsInternetAvailable(){
		// Any reachability other than NotReachable counts as online. This does not test whether a
		// server can actually be reached.
		if(Application.internetReachability != NetworkReachability.NotReachable){
			return true;
		}
		return false;
	}

	/********************************** Google SignIn *************************************/
	public void GoogleSignIn(){
		if(IsInternetAvailable ()){
			googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Google SignIn Button")
			                         .SetEventAction("Authenticating . . ."));
			PlayGameServices.authenticate ();
		}
		else {
			googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Google SignIn Button")
			                         .SetEventAction("Internet Error"));
			InternetError.SetActive(true);
		}
	}


	/// <summary>
	/// The name comes from the button's inspector setting. A string that matches none of the four
	/// branches does nothing.
	/// </summary>
	public void Main_Menu_Btns (string name)
		{
			if (name == "Campaign")
				{
				// If the tutorial has not been seen, Campaign loads the tutorial but leaves
				// TutorShown false. Only Arcade marks the tutorial as seen and saves that first.
				if (GameInformation.InfoControl.TutorShown == false)
					{
						googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Compaign Button")
						                         .SetEventAction("Pressed but Tutorial shows up"));
						StartCoroutine (DisplayLevelToLoad ("Tutorial"));
						Communication.tutor = false;
					}
				else 
					{
						googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Compaign Button")
						                         .SetEventAction("Pressed And Map Shows Up"));
						if (set_arcade_mode)
							set_arcade_mode = false;
						Map.SetActive (true);
					}
				}
		
		else if (name == "Arcade")
			{
				if (GameInformation.InfoControl.TutorShown == false)
					{
						googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Arcade Button")
						                         .SetEventAction("Pressed And Tutorial Shows Up"));
						
						// The flag is saved before the scene load starts, so it is stored by the
						// time the tutorial begins.
						GameInformation.InfoControl.TutorShown = true;
						GameInformation.InfoControl.Save();
						
						StartCoroutine (DisplayLevelToLoad ("Tutorial"));
						Communication.tutor = false;
					}
				else 
					{
						googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Arcade Button")
						                         .SetEventAction("Game Play Started with Arcade Enemies"));
						
						// The weapon flags are reset so gameplay starts with bullets selected and
						// all three bombs off.
						Firing_Controller.HeliBullets = true;
						Firing_Controller.HeliBomb = false; Firing_Controller.HeliBomb2 = false; Firing_Controller.HeliBomb3 = false;
						AdMobAndroid.hideBanner(true);	
						StartCoroutine (DisplayLevelToLoad ("GamePlay"));
						// This is set after the load has started. The static value is still true
						// when the GamePlay scene enables its MenuController.
						set_arcade_mode = true;
					}
			}
		else if(name == "Store") {
			googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Store Button")
			                         .SetEventAction("Store Shows Up"));
			Game_Store.SetActive(true);
			
		}
		else if (name == "tutor")
			{
				googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("How To Play Button")
				                         .SetEventAction("Tutorial Started"));

				// Clearing TutorShown and saving it lets the tutorial replay. The next Arcade
				// press sets the flag true again.
				GameInformation.InfoControl.TutorShown = false;
				GameInformation.InfoControl.Save();
				StartCoroutine (DisplayLevelToLoad ("Tutorial"));
			}
		}


	/// <summary>
	/// s is "achive" or "leader". With internet but no sign-in, a press starts authentication
	/// instead of opening the UI, so a second press is needed after signing in.
	/// </summary>
	public void ScoreBoard_Btn(string s) {
		if(s == "achive"){

			if(IsInternetAvailable ()){
				if(PlayGameServices.isSignedIn()){ 
					googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Achivement Button")
					                         .SetEventAction("Showing Achivements"));
					
					PlayGameServices.showAchievements();
				}
				else{
					googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Achivement Button")
					                         .SetEventAction("Not Showing Achivements, Going for SignIn Google Account"));
					
					PlayGameServices.authenticate();
				}
			}	
			else {
				InternetError.SetActive(true);
			}
		}
		
		if(s == "leader"){

			if(IsInternetAvailable ()){
				if(PlayGameServices.isSignedIn()){ 
					googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Score Board Button")
					                         .SetEventAction("Showing Score Board"));
					PlayGameServices.showLeaderboard("YOUR_LEADERBOARD_ID", GPGLeaderboardTimeScope.AllTime); 
				}  
				else{
					googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Score Board Button")
					                         .SetEventAction("Not Showing Score Board , Going For SignIn Google Account"));  
					PlayGameServices.authenticate(); 
				}
			}	
			else{
				InternetError.SetActive(true);
			}
		}
	}

	/// <summary>
	/// The loading screen is turned on first. The coroutine then yields once per frame until the
	/// async load reports isDone.
	/// </summary>
	IEnumerator DisplayLevelToLoad(string level){
		LoadingScrean.SetActive(true);
		AsyncOperation async = Application.LoadLevelAsync (level);
		while (!async.isDone) {
			yield return null;
		}
	}


	public void Sound_Btn() {
		// Mute_snd true means effects are currently on (see Start), so false takes the enabling
		// branch and flips it to true. Example: Sound_Effects is true at Start, giving Mute_snd
		// true; one press mutes effects and sets Mute_snd false.
		if (Mute_snd == false) {
			googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Sound Button")
			                         .SetEventAction("Enabling Sound effects"));
			sound_img.sprite = sound;
			Sound_Effects = true;
			Mute_snd = true;
		}
		else {
			googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Sound Button")
			                         .SetEventAction("Disabling Sound effects"));
			sound_img.sprite = Mute_Sound;
			Sound_Effects = false;
			Mute_snd = false;
		}
	}
	
	public void Music_Btn()
	{
		// This is the same toggle as Sound_Btn, but it also plays or pauses the camera's
		// AudioSource. Pause keeps the track position for the next Play.
		if (Mute_msc == false) {
			googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Sound Button")
			                         .SetEventAction("Enabling Background Music"));
			Music_img.sprite = Music;
			Background_music = true;
			_src.Play();
			Mute_msc = true;
		}
		else {
			googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Sound Button")
			                         .SetEventAction("Disabling Background Music"));
			Music_img.sprite = Mute_Music;
			Background_music = false;
			_src.Pause();
			Mute_msc = false;
		}
	}
}

/*
 * Drives the exit dialog and the camera music. Escape opens the dialog and sets
 * Communication.pause, and Exit_btn then either closes it or saves, submits the score and leaves
 * the scene. Each frame it also follows MenuButtonFuntion.Background_music and shows the coin
 * error dialog when coins_error is raised.
 */
using UnityEngine;
using System.Collections;

public class UI_Exit : MonoBehaviour {
	public GameObject Coin_Error_dialog;
	public GameObject Error_Dialog;
	public GameObject Exit_log;
	bool playing_music;
	private AudioSource _src;
	public static bool coins_error;
	public GameObject LoadingScrean;


	public GoogleAnalyticsV3 googleAnalytics;

	void Start () {
		_src = Camera.main.GetComponent<AudioSource>();
		playing_music = true;
		Exit_log.SetActive(false);
		AdMobAndroid.init("YOUR_ADMOB_PUBLISHER_ID");
		AdMobAndroid.requestInterstital("YOUR_INTERSTITIAL_AD_UNIT_ID");

	}
	void Update () {

		if (Input.GetKey (KeyCode.Escape))
		{
				Exit_log.SetActive(true);
				Communication.pause = true;
		}

		// playing_music acts as a latch, so Play or Pause runs once per change of the music
		// setting; Start sets it true, so with music on the first frame calls Play.
		if (!MenuButtonFuntion.Background_music) {
			if (!playing_music) {
				_src.Pause ();
				playing_music = true;
			}
		} else {
			if (playing_music) {
				_src.Play ();
				playing_music = false;
			}
		}


		if(coins_error)
		{
			Coin_Error_dialog.SetActive(true);

			// The flag is cleared at once so the dialog is opened once per raised flag.
			coins_error = false;
		}
	}

	public void Exit_btn(string answer)
	{
		if(answer == "yes")
		{
			if(Application.loadedLevelName == "MainMenu")
			{
				GameInformation.InfoControl.Save();


				PlayGameServices.submitScore("YOUR_LEADERBOARD_ID", GameInformation.InfoControl.Score);
				Application.Quit(); 
			}
			if(Application.loadedLevelName == "GamePlay" || Application.loadedLevelName == "Tutorial")
			{
				GameInformation.InfoControl.Save();
				

				PlayGameServices.submitScore("YOUR_LEADERBOARD_ID", GameInformation.InfoControl.Score);
				// With int arguments Range excludes the upper bound, so x is 0 and an advert shows
				// whenever one is ready.
				int x = Random.Range (0, 1);
				if (AdMobAndroid.isInterstitalReady() && x == 0)
				{
					Debug.Log("Loading Full Screan Advert . . .");
					AdMobAndroid.displayInterstital();
				}
				StartCoroutine(DisplayLevelToLoad("MainMenu"));
			}
			
			googleAnalytics.StopSession();
								

		}
		else if(answer== "no")
		{
			Exit_log.SetActive(false);
			Communication.pause = false;
		}
	}
	 private IEnumerator DisplayLevelToLoad (string level) {
		LoadingScrean.SetActive(true);
		AsyncOperation async = Application.LoadLevelAsync(level); 
		while(!async.isDone)
			yield return null;
	}

}

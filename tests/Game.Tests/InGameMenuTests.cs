/*
 * Tests the menu canvas used during play. Build wires a map with NewMap_Controller, plus
 * MenuController, MenuScript and UI_Exit, to objects made by name. Press calls a handler by name
 * on MenuController and MenuScript, whichever of them has it. The cases cover the map's round trip
 * back to the screen that opened it, retry and main menu buttons saving and submitting the score,
 * the store buttons, and paying 5000 coins for the next mission level.
 */
using UnityEngine;
using Xunit;

public class InGameMenuTests : WiredSceneTest
{
	GameObject canvas;
	NewMap_Controller map;

	// The gameplay scene's menu canvas: pause, game over and mission complete menus, the map, the exit dialog.
	void Build(string scene = "GamePlay")
	{
		Host.Scene = scene;
		Scene.Info();
		ga = Scene.Make("Analytics").Add<GoogleAnalyticsV3>();
		Scene.MainCamera().gameObject.Add<AudioSource>();
		O("MapHelicopter").Add<AudioSource>();
		O("CamSrc").Add<AudioSource>();
		// The map object is stored under both of its field names and starts inactive.
		var m = objs["Map"] = objs["Game_Map"] = Scene.Make("Map", active: false);
		m.Add<Animator>();
		// GameOver and Game_Over_Screen share one object.
		objs["GameOver"] = O("Game_Over_Screen");
		// The map is wired before the other named objects exist, so its fields create them through
		// O.
		map = m.Add<NewMap_Controller>(Wire);
		foreach (var t in new[] { typeof(MenuController), typeof(MenuScript), typeof(UI_Exit) })
			foreach (var f in t.GetFields()) if (f.FieldType == typeof(GameObject)) O(f.Name);
		canvas = Scene.Make("Canvas");
		canvas.Add<MenuController>(Wire);
		canvas.Add<MenuScript>(Wire);
		canvas.Add<UI_Exit>(Wire);
		Scene.Load();
		Host.Frame();
	}

	void Press(string handler, params object[] args)
	{
		// Handlers may sit on either script; ?.Invoke skips a script without the method, and a
		// method found on both scripts runs on both.
		foreach (MonoBehaviour c in new MonoBehaviour[] { canvas.GetComponent<MenuController>(), canvas.GetComponent<MenuScript>() })
			c.GetType().GetMethod(handler)?.Invoke(c, args);
	}

	[Theory]
	[InlineData("MapFunc_PauseMenu", "MenuBoard")]
	[InlineData("MapFunc_Gameover", "Game_Over_Screen")]
	[InlineData("MapFunc_MissionComplete", "MissionComplete_UI")]
	public void A_map_button_pauses_opens_the_map_and_Back_returns_to_the_screen_that_opened_it(string handler, string screen)
	{
		Build();
		var screens = new[] { "MenuBoard", "Game_Over_Screen", "MissionComplete_UI" };
		// Only the screen that opens the map is on before the press.
		foreach (var s in screens) O(s).SetActive(s == screen);
		Press(handler);
		Assert.True(Communication.pause);
		Assert.True(map.gameObject.activeSelf);
		Assert.False(O(screen).activeSelf);

		Host.Frame();
		map.Back();
		Assert.False(map.gameObject.activeSelf);
		// Back restores exactly the one screen that opened the map.
		foreach (var s in screens) Assert.Equal(s == screen, O(s).activeSelf);
	}

	[Theory]
	[InlineData("RetryLevelFunc", "GamePlay", true, "GamePlay")]
	[InlineData("RetryLevelFunc", "GamePlay", false, "Tutorial")]
	[InlineData("Main_Retry_Btn", "GamePlay", false, "GamePlay")]
	[InlineData("Retry_Game_Over", "GamePlay", true, "GamePlay")]
	[InlineData("Retry_Game_Over", "GamePlay", false, "Tutorial")]
	[InlineData("Retry_Mission_Complete", "GamePlay", false, "GamePlay")]
	[InlineData("Retry_Mission_Complete", "Tutorial", true, "Tutorial")]
	public void Retry_saves_submits_the_score_and_reloads_the_game_or_the_tutorial(string handler, string scene, bool tutorShown, string loaded)
	{
		Build(scene);
		var info = GameInformation.InfoControl;
		// TutorShown decides where some retries go: with it unset, RetryLevelFunc and
		// Retry_Game_Over load the tutorial, while Main_Retry_Btn still loads GamePlay.
		info.TutorShown = tutorShown; info.Score = 321;
		// The weapon flags start as bullets off and bomb on, so the assert shows that a GamePlay
		// load switches back to bullets.
		Firing_Controller.HeliBullets = false; Firing_Controller.HeliBomb = true;
		Press(handler);
		Assert.True(O("LoadingScrean").activeSelf);

		Host.Frame();
		Assert.Equal(loaded, Host.Scene);
		Assert.Equal(321, PlayGameServices.submittedScores["YOUR_LEADERBOARD_ID"]);
		Assert.Equal(loaded == "GamePlay", Firing_Controller.HeliBullets && !Firing_Controller.HeliBomb);
		info.Score = 0;
		// Clearing the score and loading the save shows that the retry saved 321.
		info.Load();
		Assert.Equal(321, info.Score);
	}

	[Theory]
	[InlineData("Main_MenuFunc", false)]
	[InlineData("MainMenu_Btn", false)]
	[InlineData("Main_Menu_Btn", true)]
	[InlineData("Tutor_Skip_Btn", true)]
	public void Main_menu_buttons_save_submit_and_load_the_main_menu(string handler, bool savedTutorShown)
	{
		Build();
		var info = GameInformation.InfoControl;
		info.Score = 55;
		Press(handler);
		// Every main menu handler sets TutorShown right away, but only Main_Menu_Btn and
		// Tutor_Skip_Btn have it true in the save.
		Assert.True(info.TutorShown);

		Host.Frame();
		Assert.Equal("MainMenu", Host.Scene);
		Assert.Equal(55, PlayGameServices.submittedScores["YOUR_LEADERBOARD_ID"]);
		info.Score = 0;
		info.Load();
		Assert.Equal(55, info.Score);
		Assert.Equal(savedTutorShown, info.TutorShown);
	}

	[Theory]
	[InlineData("StoreBtn", "go")]
	[InlineData("PauseMenu_StoreBtn", null)]
	[InlineData("GameOver_StoreBtn", null)]
	public void Store_buttons_open_the_store(string handler, string screen)
	{
		Build();
		O("Game_Store").SetActive(false);
		// StoreBtn with "go" sets GameStore._str to it and hides the game over screen; the other
		// two take no argument, leave _str null and keep the game over screen on.
		Press(handler, screen == null ? new object[0] : new object[] { screen });
		Assert.True(O("Game_Store").activeSelf);
		Assert.Equal(screen, GameStore._str);
		Assert.Equal(screen == null, O("Game_Over_Screen").activeSelf);
	}

	/// <summary>
	/// Rows: at mission 8 with 6000 coins the level goes from 7 to 8 and 1000 coins are left; at
	/// mission 3 with level 5 the player pays but the level stays 5; with 4999 coins nothing is
	/// paid and the level stays 2.
	/// </summary>
	[Theory]
	[InlineData(8, 7, 6000, 8, 1000)]
	[InlineData(3, 5, 5000, 5, 0)]
	[InlineData(3, 2, 4999, 2, 4999)]
	public void Unlocking_the_next_mission_takes_5000_coins_and_never_lowers_the_level(int mission, int level, int coins, int newLevel, int left)
	{
		Build();
		Communication.Mission_1 = false;
		typeof(Communication).GetField("Mission_" + mission).SetValue(null, true);
		PlayerPrefs.SetInt("level", level);
		GameInformation.InfoControl.CoinCount = coins;
		O("MissionComplete_UI").SetActive(false);
		O("Coin_Error_dialog").SetActive(false);
		Press("MissionComplete_Btn");
		Host.Frame();

		// Paying shows the mission complete screen again, while failing shows the game over screen
		// and the coin error dialog.
		bool paid = coins >= 5000;
		Assert.Equal(newLevel, PlayerPrefs.GetInt("level"));
		Assert.Equal(left, GameInformation.InfoControl.CoinCount);
		Assert.Equal(paid, O("MissionComplete_UI").activeSelf);
		Assert.Equal(!paid, O("Game_Over_Screen").activeSelf);
		Assert.Equal(!paid, O("Coin_Error_dialog").activeSelf);
	}
}

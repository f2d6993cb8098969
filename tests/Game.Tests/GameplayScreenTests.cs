/*
 * Builds the gameplay canvas with ButtonsList, MenuController and GameController over objects made
 * by name. The tests then check which objects the buttons switch on and off, along with the pause
 * and banner state. Before Scene.Load, Build gives the joysticks matching tags, maps some field
 * names to differently named objects and makes one object for each GameObject field, so that Wire
 * can fill every field from objs.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameplayScreenTests : WiredSceneTest
{
	ButtonsList buttons;
	MenuController menus;

	// The gameplay screen: its buttons, menus and both joysticks, every object on as the scene file has them.
	void Build(string scene = "GamePlay", bool tutorShown = true)
	{
		Host.Scene = scene;
		Scene.Info(i => i.TutorShown = tutorShown);
		ga = Scene.Make("Analytics").Add<GoogleAnalyticsV3>();
		foreach (var n in new[] { "joy_l", "joy_r" }) objs[n] = Scene.Make(n, tag: n);
		// These entries make a field name and an object with another name share one GameObject, so
		// O finds it under either name.
		objs["Game_Over_Screen"] = O("GameOver"); objs["Map"] = O("Game_Map");
		objs["MissionComplete_UI"] = O("Mission_Complete"); objs["Hide_Object_DrawCalls"] = O("Hide_objects_Drawcalls");
		// Every GameObject field of the two scripts gets its object here, before the canvas
		// exists, so Wire only looks them up.
		foreach (var f in typeof(ButtonsList).GetFields().Concat(typeof(MenuController).GetFields()))
			if (f.FieldType == typeof(GameObject)) O(f.Name);
		var canvas = Scene.Make("Canvas");
		buttons = canvas.Add<ButtonsList>(Wire);
		menus = canvas.Add<MenuController>(Wire);
		canvas.Add<GameController>();
		Scene.Load();
		Host.Frame();
	}

	[Theory]
	[InlineData("GamePlay", true)]
	[InlineData("Tutorial", false)]
	public void Start_lays_the_screen_out_paused_behind_the_tap_prompt_and_the_tap_starts_play(string scene, bool tutorShown)
	{
		Build(scene, tutorShown);
		// After the first frame all of these stay hidden until the tap.
		foreach (var n in new[] { "HeliCopter", "Background", "Wepon_Control_Left", "Tap_Right_Fly", "Tap_Left_Fire", "Tap_Left_hand",
			"MenuBoard", "ItemDetails", "GameOver", "Game_Store", "Hide_objects_Drawcalls", "joy_r" })
			Assert.False(O(n).activeSelf, n);
		Assert.True(O("Wepon_Control_Right").activeSelf);
		Assert.True(O("joy_l").activeSelf);
		// Mission_Complete is expected to be on only in the tutorial scene, and bosses and crates
		// start on only when the tutorial has not been shown yet.
		Assert.Equal(scene == "Tutorial", O("Mission_Complete").activeSelf);
		Assert.Equal(!tutorShown, O("bosses").activeSelf);
		Assert.Equal(!tutorShown, O("CrateController").activeSelf);
		// A few frames later the game is paused behind the prompt, and the banner shows only in
		// the GamePlay scene.
		Host.Frames(3);
		Assert.True(Communication.pause);
		Assert.Equal(scene == "GamePlay", AdMobAndroid.bannerShown);

		// The tap starts play: the game unpauses, the banner goes, the play objects come on and
		// the tap prompt objects go off.
		buttons.tap_btn();
		Host.Frame();
		Assert.False(Communication.pause);
		Assert.False(AdMobAndroid.bannerShown);
		foreach (var n in new[] { "HeliCopter", "Background", "bosses", "CrateController", "Hide_objects_Drawcalls" })
			Assert.True(O(n).activeSelf, n);
		foreach (var n in new[] { "Tap_Controller", "Tap_Left_hand", "Tap_Right_hand" })
			Assert.False(O(n).activeSelf, n);
	}

	[Fact]
	public void Pause_shows_the_menu_board_and_the_banner_and_resume_hides_them()
	{
		Build();
		buttons.tap_btn();
		// Pause is pressed after the tap, so the pause comes from PauseGame and not from the start
		// prompt.
		buttons.PauseGame();
		Host.Frame();
		Assert.True(Communication.pause);
		Assert.True(O("MenuBoard").activeSelf);
		Assert.True(AdMobAndroid.bannerShown);

		menus.ResumeFunc();
		Host.Frame();
		Assert.False(Communication.pause);
		Assert.False(O("MenuBoard").activeSelf);
		Assert.False(AdMobAndroid.bannerShown);
	}

	[Fact]
	public void Switching_swaps_every_left_and_right_control_the_weapon_panels_and_the_joystick()
	{
		Build();
		var left = new[] { "Tap_Left_Fire", "Tap_Left_hand", "Tap_Right_Fly", "Wepon_Control_Left", "joy_r" };
		var right = new[] { "Tap_Right_Fire", "Tap_Right_hand", "Tap_Left_Fly", "Wepon_Control_Right", "joy_l" };
		// Two switches in a row: the first moves every control to the left-hand layout and the
		// second moves it back.
		foreach (var toLeft in new[] { true, false })
		{
			buttons.Switch_ButtonsControlls();
			Host.Frame();
			Assert.Equal(toLeft, Communication.LeftControlls);
			Assert.Equal(!toLeft, Communication.RightControlls);
			foreach (var n in left) Assert.Equal(toLeft, O(n).activeSelf);
			foreach (var n in right) Assert.Equal(!toLeft, O(n).activeSelf);
		}
	}
}

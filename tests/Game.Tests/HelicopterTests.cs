/*
 * Covers two parts of the helicopter: what Controlls_Tap_Btn shows when the start tap comes for
 * each mission or mode, and how TestPlayer places and tilts the helicopter against the camera.
 * Mission makes the game information and one object for each reference and loads the scene; it
 * then sets a score and kill count and clears BB_distance, so each test can see the tap reset the
 * first two and set the scenery distance. Shown lists the named objects that GameObject.Find still
 * finds.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HelicopterTests : GameTest
{
	static Controlls_Tap_Btn Mission(bool tutorShown)
	{
		var info = Scene.Info(i => i.TutorShown = tutorShown);
		// The eight mission enemy groups go into an array, so index i holds mission i + 1.
		var o = new GameObject[8];
		for (int i = 0; i < 8; i++) o[i] = Scene.Make("Enemies_M" + (i + 1));
		GameObject G(string name) { return Scene.Make(name); }
		var tap = Scene.Make("Tap").Add<Controlls_Tap_Btn>(t =>
		{
			t.AircraftController = G("AircraftController"); t.M5_grn_bldng = G("M5_grn_bldng"); t.Dam = G("Dam");
			t.M6_Airfeild_1 = G("M6_Airfeild_1"); t.M6_Airfeild_2 = G("M6_Airfeild_2");
			t.Tutorial_Enemies = G("Tutorial_Enemies"); t.Arcade_Enemies = G("Arcade_Enemies");
			t.Enemies_M1 = o[0]; t.Enemies_M2 = o[1]; t.Enemies_M3 = o[2]; t.Enemies_M4 = o[3];
			t.Enemies_M5 = o[4]; t.Enemies_M6 = o[5]; t.Enemies_M7 = o[6]; t.Enemies_M8 = o[7];
			t.googleAnalytics = G("GA").Add<GoogleAnalyticsV3>();
		});
		Scene.Load();
		Host.Frame();
		info.Score = 70; info.EnemiesKilled = 4;
		Background_Buildings.BB_distance = 0;
		return tap;
	}

	static string[] Shown()
	{
		string[] names = { "AircraftController", "M5_grn_bldng", "Dam", "M6_Airfeild_1", "M6_Airfeild_2", "Tutorial_Enemies", "Arcade_Enemies",
			"Enemies_M1", "Enemies_M2", "Enemies_M3", "Enemies_M4", "Enemies_M5", "Enemies_M6", "Enemies_M7", "Enemies_M8" };
		// GameObject.Find skips inactive objects, so this returns only the active ones.
		return names.Where(n => GameObject.Find(n) != null).ToArray();
	}

	static void AssertReset()
	{
		Assert.Equal(0, GameInformation.InfoControl.Score);
		Assert.Equal(0, GameInformation.InfoControl.EnemiesKilled);
	}

	[Theory]
	[InlineData(1, 18, "Enemies_M1")]
	[InlineData(2, 18, "AircraftController,Enemies_M2")]
	[InlineData(5, 50, "M5_grn_bldng,Dam,Enemies_M5")]
	[InlineData(6, 50, "M6_Airfeild_1,M6_Airfeild_2,Enemies_M6")]
	[InlineData(8, 18, "AircraftController,Enemies_M8")]
	public void A_story_mission_shows_its_enemies_scenery_and_aircraft_and_resets_the_score(int mission, float distance, string shown)
	{
		var tap = Mission(tutorShown: true);
		// When the tutorial was already shown, only the tutorial enemies stay up after the first
		// frame.
		Assert.Equal(new[] { "Tutorial_Enemies" }, Shown());
		// Mission_1 is cleared so that the mission under test is the only flag set.
		Communication.Mission_1 = false;
		typeof(Communication).GetField("Mission_" + mission).SetValue(null, true);

		tap.Tap_Btn_Controlls();

		// Both sides are sorted, so the order of the expected names does not matter.
		Assert.Equal(new[] { "Tutorial_Enemies" }.Concat(shown.Split(',')).OrderBy(n => n), Shown().OrderBy(n => n));
		// The tap sets the static enemies_m flag of that mission, and the scenery distance becomes
		// 18 or 50 depending on the mission.
		Assert.True((bool)typeof(Controlls_Tap_Btn).GetField("enemies_m" + mission).GetValue(null));
		Assert.Equal(distance, Background_Buildings.BB_distance);
		// One analytics hit is expected for each tap.
		Assert.Single(tap.googleAnalytics.hits);
		AssertReset();
	}

	[Fact]
	public void Arcade_mode_shows_the_arcade_enemies_and_the_aircraft_spawner_with_a_30_second_timer()
	{
		var tap = Mission(tutorShown: true);
		// Arcade mode shows the arcade enemies and the aircraft spawner, sets the aircraft timer
		// to 30 and sets no mission flag.
		MenuButtonFuntion.set_arcade_mode = true;
		tap.Tap_Btn_Controlls();
		Assert.Equal(new[] { "AircraftController", "Tutorial_Enemies", "Arcade_Enemies" }, Shown());
		Assert.Equal(30, Aircraft_Controller.Aircraft_timer);
		Assert.False(Controlls_Tap_Btn.enemies_m1);
		Assert.Equal(18, Background_Buildings.BB_distance);
		AssertReset();
	}

	[Fact]
	public void Before_the_tutorial_was_shown_the_tap_starts_only_the_tutorial_enemies()
	{
		var tap = Mission(tutorShown: false);
		Assert.DoesNotContain("Tutorial_Enemies", Shown());
		// Before the tutorial was shown, 14 of the 15 objects are up and only the tutorial enemies
		// are off; the tap brings up all 15.
		Assert.Equal(14, Shown().Length);
		tap.Tap_Btn_Controlls();
		Assert.Equal(15, Shown().Length);
		Assert.False(Controlls_Tap_Btn.enemies_m1);
		Assert.Equal(18, Background_Buildings.BB_distance);
		AssertReset();
	}

	/// <summary>
	/// Rows: from y 20 falling at 3 the helicopter is held at 4.94 and tilted -12.5; from y -20
	/// falling at 9 it is held at -5 and tilted -25; from y 1 rising at 4 it reaches 1.08 with no
	/// tilt.
	/// </summary>
	[Theory]
	[InlineData(20, -3, 4.94f, -12.5f)]
	[InlineData(-20, -9, -5, -25)]
	[InlineData(1, 4, 1.08f, 0)]
	public void The_helicopter_keeps_its_offset_from_the_camera_stays_in_view_and_tilts_when_falling(float y, float vy, float expectedY, float angle)
	{
		Scene.MainCamera(10);
		var heli = Scene.Make("Helicopter", tag: "Helicopter").At(0, y);
		var body = heli.Add<Rigidbody2D>(r => r.gravityScale = 0);
		heli.Add<TestPlayer>();
		Scene.Load();
		Host.Frame();
		body.velocity = new Vector2(0, vy);
		Host.Frame();
		// x ends at 4.5 whatever y started at.
		Assert.Equal(4.5f, heli.transform.position.x, 3);
		Assert.Equal(expectedY, heli.transform.position.y, 2);
		Assert.Equal(Quaternion.Euler(0, 0, angle).z, heli.transform.rotation.z, 3);
	}
}

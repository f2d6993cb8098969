/*
 * Tests the mission map controller and the loading screen it opens. Build saves a level in
 * PlayerPrefs, builds the map with its helicopter, camera music and briefing panel, then loads and
 * runs a frame. Through reflection, Build fills every public string field of NewMap_Controller
 * with its own name and every float field with a tier number, so assertions can read back which
 * briefing and which health tier a mission chose. Flag, Terrain and Healths turn static flags and
 * health fields into short strings for comparison.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MissionMapTests : GameTest
{
	NewMap_Controller map;
	Game_Loading loading;
	AudioSource music, heliSound;

	public MissionMapTests() : base("MainMenu") { }

	// The map as the scenes hold it; enemy health tiers Easy = 1, Medium = 2, Hard = 3, briefing N = "MNText".
	void Build(int level, float missions = 0)
	{
		Scene.Info();
		// The saved level controls which missions can be reached. Level 3 is read back as
		// map.missions, level n-2 leaves mission n locked, and level 8 reaches all eight.
		PlayerPrefs.SetInt("level", level);
		var cam = Scene.Make("Main Camera");
		music = cam.Add<AudioSource>();
		var screen = Scene.Make("LoadingScrean");
		var go = Scene.Make("Map");
		var heli = Scene.Make("MapHelicopter", go);
		heliSound = heli.Add<AudioSource>(s => s.playOnAwake = false);
		go.Add<Animator>();
		map = go.Add<NewMap_Controller>(c =>
		{
			// After this fill a briefing field holds its own name, such as "M3Text", and a health
			// field ending in Medium holds 2.
			foreach (var f in typeof(NewMap_Controller).GetFields())
				if (f.FieldType == typeof(string)) f.SetValue(c, f.Name);
				else if (f.FieldType == typeof(float)) f.SetValue(c, f.Name.EndsWith("Easy") ? 1f : f.Name.EndsWith("Medium") ? 2f : 3f);
			// missions starts at the given value, 0 by default, so the opening test can see
			// start-up replace it with the saved level.
			c.missions = missions;
			c.CamSrc = cam; c.MapHelicopter = heli; c.LoadingScrean = screen;
			c.panel = Scene.Make("Briefing");
			c.Panel_Text = Scene.Make("BriefingText", c.panel).Add<Text>();
		});
		loading = screen.Add<Game_Loading>(g => { g.Helicopter = Scene.Make("LoadingHeli"); g.Map = go; });
		Scene.Load();
		Host.Frame();
	}

	static bool Flag(System.Type t, string name) => (bool)t.GetField(name).GetValue(null);
	/// <summary>
	/// For each of BFC, BMB and BB, this concatenates the names of the set Green, Sand and Rock
	/// flags. A map with only Sand set everywhere reads "Sand,Sand,Sand".
	/// </summary>
	static string Terrain() => string.Join(",", new[] { "BFC", "BMB", "BB" }.Select(g =>
		string.Concat(new[] { "Green", "Sand", "Rock" }.Where(k => Flag(typeof(Communication), g + "_" + k)))));
	// AirCraft, SoldierArmy, SoldierBlue, Tank, AirGun, Ship1, Ship2, Louncher (Scene.Info: 50,20,20,100,50,100,100,50)
	static string Healths()
	{
		var i = GameInformation.InfoControl;
		return string.Join(",", i.AirCraft_Health, i.SoldierArmy_Health, i.SoldierBlue_Health, i.Tank_Health, i.AirGun_Health, i.Ship1_Health, i.Ship2_Health, i.Louncher_Health);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void Opening_reads_the_saved_level_restores_the_selection_and_raises_the_reached_flags(bool effects)
	{
		MenuButtonFuntion.Sound_Effects = effects;
		// Mission_2 is preset as the selection, so the opening can be seen to restore it into
		// Helicopter_Map.M2.
		Communication.Mission_1 = false; Communication.Mission_2 = true;
		Build(level: 3);

		Assert.Equal(3, map.missions);
		Assert.True(Helicopter_Map.M2);
		Assert.False(Helicopter_Map.M1);
		Assert.Equal(effects, heliSound.isPlaying);
		// With effects on, the map helicopter's sound plays and the camera music does not; with
		// effects off, it is the other way round.
		Assert.Equal(!effects, music.isPlaying);
		var anim = map.GetComponent<Animator>();
		// Level 3 raises the flags of the first three map places and leaves the fourth, Barrack,
		// down.
		Assert.True(anim.GetBool("Flag_City") && anim.GetBool("Flag_Town") && anim.GetBool("Flag_Oilrig"));
		Assert.False(anim.GetBool("Flag_Barrack"));
	}

	[Theory]
	[InlineData(1, "Green", -1, "50,1,20,1,1,100,100,50")]
	[InlineData(2, "Sand", 45, "1,1,20,1,1,100,100,50")]
	[InlineData(3, "Rock", 35, "1,20,1,100,50,1,100,50")]
	[InlineData(4, "Green", 35, "2,2,20,100,50,100,2,1")]
	[InlineData(5, "Green", 30, "50,2,20,2,2,2,2,2")]
	[InlineData(6, "Green", 20, "50,20,20,2,2,100,100,2")]
	[InlineData(7, "Green", 15, "50,3,20,100,50,100,100,3")]
	[InlineData(8, "Rock", 10, "50,20,3,100,50,3,3,50")]
	public void A_reached_mission_becomes_the_selected_one(int n, string terrain, float timer, string healths)
	{
		// The timer is preset to -1 so a mission that does not set it, such as mission 1, leaves
		// -1 in place.
		Aircraft_Controller.Aircraft_timer = -1;
		Build(level: 8);
		MissionButton(n);

		Assert.False(map._lock);
		for (int k = 1; k <= 8; k++)
		{
			Assert.Equal(k == n, Flag(typeof(Communication), "Mission_" + k));
			Assert.Equal(k == n, Flag(typeof(Helicopter_Map), "M" + k));
		}
		Assert.Equal($"{terrain},{terrain},{terrain}", Terrain());
		Assert.Equal(timer, Aircraft_Controller.Aircraft_timer);
		// For example, mission 3 puts the Easy tier 1 on AirCraft, SoldierBlue and Ship1, gives
		// SoldierArmy 20, and leaves the rest at the Scene.Info values.
		Assert.Equal(healths, Healths());

		map.Map_PlayBtn();
		Assert.True(map.panel.activeSelf);
		// Play opens the briefing with that mission's text, and lockBackBtn closes it again.
		Assert.Equal($"M{n}Text", map.Panel_Text.text);
		map.lockBackBtn();
		Assert.False(map.panel.activeSelf);
	}

	/// <summary>
	/// Finds the single public method named Mission{n}_..., such as Mission1_City, and calls it the
	/// way the map button would.
	/// </summary>
	void MissionButton(int n) => typeof(NewMap_Controller).GetMethods().Single(m => m.Name.StartsWith($"Mission{n}_")).Invoke(map, null);

	[Theory]
	[InlineData(2)] [InlineData(3)] [InlineData(4)] [InlineData(5)] [InlineData(6)] [InlineData(7)] [InlineData(8)]
	public void A_locked_mission_only_raises_its_lock(int n)
	{
		// Level n-2 keeps mission n out of reach, so pressing it only raises the lock.
		Build(level: n - 2);
		MissionButton(n);

		Assert.True(map._lock);
		Assert.True(map.GetComponent<Animator>().GetBool($"m{n}_lock"));
		Assert.True(Communication.Mission_1);
		Assert.True(Helicopter_Map.M1);
		Assert.Equal("Green,Green,Green", Terrain());
		// A locked press leaves mission 1 selected with the default terrain and health values.
		Assert.Equal("50,20,20,100,50,100,100,50", Healths());
		// Choosing a reachable mission clears the lock again.
		map.Mission1_City();
		Assert.False(map._lock);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void Back_outside_gameplay_unpauses_closes_and_restarts_the_music_if_on(bool musicOn)
	{
		Build(level: 0);
		MenuButtonFuntion.Background_music = musicOn;
		Communication.pause = true;
		// Back clears the pause, hides the map and plays the camera music only when the music
		// switch is on.
		map.Back();

		Assert.False(Communication.pause);
		Assert.False(map.gameObject.activeSelf);
		Assert.Equal(musicOn, music.isPlaying);
	}

	[Fact]
	public void Play_on_the_briefing_shows_the_loading_screen_whose_event_loads_the_gameplay_scene_once()
	{
		Build(level: 0);
		// The banner is unhidden first so the loading event can be seen to hide it.
		AdMobAndroid.hideBanner(false);
		MenuButtonFuntion.set_arcade_mode = true;
		Firing_Controller.HeliBullets = false; Firing_Controller.HeliBomb3 = true;
		map.Pannel_Play_Btn();
		Assert.True(loading.gameObject.activeSelf);

		loading.Reverse_Rotation();
		Host.Frame();
		// Reverse_Rotation turns the loading helicopter so the y part of its rotation is ±1, a
		// half turn. Straight_rotation returns it to 0.
		Assert.Equal(1, System.Math.Abs(loading.Helicopter.transform.rotation.y), 3);
		loading.Straight_rotation();
		Host.Frame();
		Assert.Equal(0, loading.Helicopter.transform.rotation.y, 3);

		// The loading event marks the tutorial as shown, hides the banner, resets weapons to
		// bullets only and clears arcade mode.
		loading.Game_Loading_effect();
		Assert.True(GameInformation.InfoControl.TutorShown);
		Assert.False(AdMobAndroid.bannerShown);
		Assert.True(Firing_Controller.HeliBullets);
		Assert.False(Firing_Controller.HeliBomb3);
		Assert.False(MenuButtonFuntion.set_arcade_mode);
		// A second event of the same press does nothing.
		Firing_Controller.HeliBomb3 = true;
		// HeliBomb3 stays true after the second call, showing the event does its work only once
		// per press.
		loading.Game_Loading_effect();
		Assert.True(Firing_Controller.HeliBomb3);
		Host.Frame();
		Assert.Equal("GamePlay", Host.Scene);
	}
}

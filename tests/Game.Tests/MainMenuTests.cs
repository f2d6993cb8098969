/*
 * Checks the main-menu button handler against a hand-built canvas. Build creates the camera's
 * music source, an analytics object and the canvas panels, passes them to MenuButtonFuntion, then
 * loads the scene and runs one frame so the menu's start-up work has happened. The tests then
 * press buttons through the handler's public methods. They assert on which panels show, which
 * scene loads next, the static sound, music, arcade and weapon flags, and the saved tutorial flag.
 * The games-service test also checks network and sign-in handling.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainMenuTests : GameTest
{
	/// <summary>
	/// Every test starts in the MainMenu scene. A button that loads nothing leaves loadedLevelName
	/// at MainMenu.
	/// </summary>
	public MainMenuTests() : base("MainMenu") { }

	MenuButtonFuntion menu;
	AudioSource music;
	GameObject map, store, loading, netError;
	Image soundImg, musicImg;
	GoogleAnalyticsV3 ga;
	/// <summary>
	/// Four separate sprites let Assert.Same tell exactly which one a button shows.
	/// </summary>
	readonly Sprite snd = Scene.Sprite(), mus = Scene.Sprite(), muteSnd = Scene.Sprite(), muteMus = Scene.Sprite();
	GameInformation Info => GameInformation.InfoControl;

	void Build()
	{
		// The start-up test creates and saves a store before Build. Reusing that store keeps the
		// object whose save is then read back.
		if (Info == null) Scene.Info();
		music = Scene.MainCamera().gameObject.Add<AudioSource>(a => a.playOnAwake = false);
		ga = Scene.Make("Analytics").Add<GoogleAnalyticsV3>();
		var canvas = Scene.Make("Canvas");
		GameObject Part(string name, bool on = false) => Scene.Make(name, canvas, active: on);
		// Map and Store start shown so the tests can see start-up hide them. Loading and
		// InternetError start hidden so showing them is visible.
		map = Part("Map", true); store = Part("Store", true); loading = Part("Loading"); netError = Part("InternetError");
		var sound = Part("Sound", true); soundImg = sound.Add<Image>();
		var musicBtn = Part("Music", true); musicImg = musicBtn.Add<Image>();
		menu = canvas.Add<MenuButtonFuntion>(m =>
		{
			m.LoadingScrean = loading; m.SoundButton = sound; m.MusicButton = musicBtn; m.Game_Store = store; m.Map = map;
			m.InternetError = netError; m.googleAnalytics = ga;
			m.sound = snd; m.Music = mus; m.Mute_Sound = muteSnd; m.Mute_Music = muteMus;
		});
		Scene.Load();
		Host.Frame();
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void Start_loads_the_save_shows_the_switches_and_hides_map_and_store(bool on)
	{
		MenuButtonFuntion.Background_music = MenuButtonFuntion.Sound_Effects = on;
		MenuButtonFuntion.set_arcade_mode = true;
		Scene.Info(); Scene.Load();
		// The field is cleared after saving, so only loading the save can bring 321 back.
		Info.CoinCount = 321; Info.Save(); Info.CoinCount = 0;
		Build();
		Assert.Equal(321, Info.CoinCount);
		Assert.Same(on ? mus : muteMus, musicImg.sprite);
		Assert.Same(on ? snd : muteSnd, soundImg.sprite);
		Assert.Equal(on, music.isPlaying);
		// Start-up also clears arcade mode, which was set to true above.
		Assert.False(map.activeSelf || store.activeSelf || MenuButtonFuntion.set_arcade_mode);
		Assert.True(ga.sessionStarted);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void Arcade_after_the_tutorial_loads_GamePlay_in_arcade_mode_where_bullets_sound_as_the_switch_says(bool sound)
	{
		Build();
		Info.TutorShown = true;
		// The weapon flags are preset the other way round so the test can see arcade mode reset
		// them to bullets only.
		Firing_Controller.HeliBullets = false; Firing_Controller.HeliBomb2 = true;
		// One press turns effects off, so the bullets fired later are expected to be silent.
		if (!sound) menu.Sound_Btn();
		menu.Main_Menu_Btns("Arcade");
		Assert.True(loading.activeSelf);
		Host.Frame();
		Assert.Equal("GamePlay", Application.loadedLevelName);
		Assert.True(MenuButtonFuntion.set_arcade_mode && Firing_Controller.HeliBullets);
		Assert.False(Firing_Controller.HeliBomb2 || AdMobAndroid.bannerShown);

		// FightScene builds gameplay objects whose firing spawns HeliBullet-tagged shots. Each
		// shot's audio should follow the effects switch.
		var fight = FightScene.Build();
		Host.Frame();
		fight.Firing.fire();
		var shots = GameObject.FindGameObjectsWithTag("HeliBullet");
		Assert.NotEmpty(shots);
		Assert.All(shots, b => Assert.Equal(sound, b.GetComponent<AudioSource>().isPlaying));
	}

	[Theory]
	[InlineData("Campaign", false, false)]
	[InlineData("Arcade", false, true)]
	[InlineData("tutor", true, false)]
	public void Campaign_and_Arcade_before_the_tutorial_and_How_to_play_load_the_tutorial(string button, bool shown, bool saved)
	{
		Build();
		Info.TutorShown = shown; Info.Save();
		menu.Main_Menu_Btns(button);
		// The field is set to the opposite of the expected value before Load, so only what was
		// saved can make it match. Arcade before the tutorial saves true, Campaign saves false,
		// and How to play saves false even after the tutorial.
		Info.TutorShown = !saved;
		Info.Load();
		Assert.Equal(saved, Info.TutorShown);
		Assert.True(loading.activeSelf);
		Host.Frame();
		Assert.Equal("Tutorial", Application.loadedLevelName);
		Assert.False(MenuButtonFuntion.set_arcade_mode);
	}

	[Theory]
	[InlineData("Campaign")]
	[InlineData("Store")]
	[InlineData("Options")]
	public void Campaign_after_the_tutorial_opens_the_map_Store_the_store_and_other_names_nothing(string button)
	{
		Build();
		Info.TutorShown = true;
		MenuButtonFuntion.set_arcade_mode = true;
		menu.Main_Menu_Btns(button);
		Host.Frame();
		// Only Campaign opens the map and only Store opens the store. Campaign clears arcade mode,
		// and the other names leave it set.
		Assert.Equal(button == "Campaign", map.activeSelf);
		Assert.Equal(button == "Store", store.activeSelf);
		Assert.Equal(button != "Campaign", MenuButtonFuntion.set_arcade_mode);
		Assert.False(loading.activeSelf);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void Sound_and_music_buttons_alternate_sprite_flag_and_music()
	{
		Build();
		menu.Sound_Btn(); menu.Music_Btn();
		Assert.Same(muteSnd, soundImg.sprite); Assert.Same(muteMus, musicImg.sprite);
		Assert.False(MenuButtonFuntion.Sound_Effects || MenuButtonFuntion.Background_music || music.isPlaying);
		menu.Sound_Btn(); menu.Music_Btn();
		Assert.Same(snd, soundImg.sprite); Assert.Same(mus, musicImg.sprite);
		Assert.True(MenuButtonFuntion.Sound_Effects && MenuButtonFuntion.Background_music && music.isPlaying);
	}

	[Fact]
	public void UI_Exit_plays_or_pauses_the_camera_music_as_Background_music_says()
	{
		music = Scene.MainCamera().gameObject.Add<AudioSource>(a => a.playOnAwake = false);
		var exit = Scene.Make("Exit");
		exit.Add<UI_Exit>(u => u.Exit_log = Scene.Make("ExitLog", exit));
		Scene.Load();
		Host.Frame();
		// UI_Exit follows Background_music on each frame, playing or pausing the camera music as
		// the flag changes.
		Assert.True(music.isPlaying);
		MenuButtonFuntion.Background_music = false;
		Host.Frame();
		Assert.False(music.isPlaying);
		MenuButtonFuntion.Background_music = true;
		Host.Frame();
		Assert.True(music.isPlaying);
	}

	[Theory]
	[InlineData("signin", false, null, null)]
	[InlineData("achive", false, null, null)]
	[InlineData("leader", false, null, null)]
	[InlineData("signin", true, null, null)]
	[InlineData("achive", true, null, null)]
	[InlineData("leader", true, null, null)]
	[InlineData("achive", true, "p1", "achievements")]
	[InlineData("leader", true, "p1", "leaderboard:YOUR_LEADERBOARD_ID")]
	public void Games_service_buttons_need_network_then_sign_in_then_show(string button, bool online, string player, string shown)
	{
		Build();
		Host.Online = online;
		PlayGameServices.SignIn(player);
		if (button == "signin") menu.GoogleSignIn(); else menu.ScoreBoard_Btn(button);
		Assert.Equal(!online, netError.activeSelf);
		// Offline, only the error panel shows. Online and signed out, one sign-in request is made.
		// Signed in, achive shows achievements and leader shows the leaderboard; a signed-in
		// "signin" press shows nothing.
		Assert.Equal(online && player == null ? 1 : 0, PlayGameServices.authenticateRequests);
		Assert.Equal(shown == null ? new string[0] : new[] { shown }, PlayGameServices.shown);
	}
}

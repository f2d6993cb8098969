/*
 * Checks the menu's social panel: the login panels, the profile greeting and avatar, share and
 * invite posts, and hiding the panel in the gameplay scene. Build uses reflection to wire
 * MenuScript to objects created by name. The tests then call its handlers and step frames so the
 * FB answers arrive.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SocialPanelTests : GameTest
{
	readonly Dictionary<string, GameObject> objs = new Dictionary<string, GameObject>();
	MenuScript menu;

	/// <summary>
	/// Objects are cached by name, so the one wired into the menu is the same one a test inspects;
	/// active only matters the first time a name is asked for.
	/// </summary>
	GameObject O(string name, bool active = true) => objs.TryGetValue(name, out var g) ? g : objs[name] = Scene.Make(name, active: active);

	// The menu canvas with its social panel: both login panels and the internet error start hidden.
	void Build(string scene = "Tutorial")
	{
		Host.Scene = scene;
		Scene.Info();
		var ga = Scene.Make("Analytics").Add<GoogleAnalyticsV3>();
		O("UiFbAvatar").Add<Image>();
		O("UiFbUserName").Add<Text>();
		// These are made hidden before the reflection loop, so a later O call with the same name
		// returns the hidden object rather than making an active one.
		foreach (var n in new[] { "UiFbIsLoggedIn", "UiFbNotLoggedIn", "InternetError" }) O(n, false);
		var fields = typeof(MenuScript).GetFields();
		foreach (var f in fields) if (f.FieldType == typeof(GameObject)) O(f.Name);
		menu = Scene.Make("Canvas").Add<MenuScript>(m =>
		{
			foreach (var f in fields) if (f.FieldType == typeof(GameObject)) f.SetValue(m, O(f.Name));
			m.googleAnalytics = ga;
		});
		Scene.Load();
		Host.Frame();
	}

	[Fact]
	public void Login_shows_the_logged_in_panel_then_the_players_avatar_and_name()
	{
		FB.SetPlayer("42", "Ann");
		Build();
		// The logged-in panel shows on the first frame, but the avatar and name only appear on the
		// next.
		menu.FBlogin();
		Host.Frame();
		Assert.True(O("UiFbIsLoggedIn").activeSelf);
		Assert.False(O("UiFbNotLoggedIn").activeSelf);

		Host.Frame();
		Assert.NotNull(O("UiFbAvatar").GetComponent<Image>().sprite);
		Assert.Equal("Welcome, Ann", O("UiFbUserName").GetComponent<Text>().text);
	}

	[Fact]
	public void An_error_answer_greets_in_general_and_asks_again()
	{
		FB.SetPlayer("42", "Ann");
		Build();
		menu.FBlogin();
		Host.Frame();
		// The session is lost before the profile queries are answered.
		FB.SetPlayer(null, null);
		Host.Frame();
		Assert.Equal("Hello, there. . .", O("UiFbUserName").GetComponent<Text>().text);
		Assert.Null(O("UiFbAvatar").GetComponent<Image>().sprite);
		// Both queries were asked again: their answers come on this frame.
		FB.SetPlayer("42", "Ann");
		Host.Frame();
		Assert.Equal("Welcome, Ann", O("UiFbUserName").GetComponent<Text>().text);
		Assert.NotNull(O("UiFbAvatar").GetComponent<Image>().sprite);
	}

	[Fact]
	public void Login_without_an_account_shows_the_logged_out_panel()
	{
		Build();
		menu.FBlogin();
		Host.Frame();
		Assert.False(O("UiFbIsLoggedIn").activeSelf);
		Assert.True(O("UiFbNotLoggedIn").activeSelf);
	}

	[Theory]
	[InlineData(false, true, "share", null)]
	[InlineData(true, false, "share", null)]
	[InlineData(true, true, "share", "feed:https://www.facebook.com/games/?fbs=-1&app_id=YOUR_FACEBOOK_APP_ID")]
	[InlineData(true, true, "invite", "invite:Helicopter:OIR is an awsome Game")]
	public void Share_and_invite_need_the_internet_and_a_login(bool online, bool loggedIn, string button, string post)
	{
		// Offline, the internet error shows and nothing is posted. Online but logged out, nothing
		// is posted either. Only with both is exactly one share feed or invite posted.
		if (loggedIn) FB.SetPlayer("42", "Ann");
		Host.Online = online;
		Build();
		menu.MissionComplete_fb_Btn(button);
		Host.Frame();

		Assert.Equal(!online, O("InternetError").activeSelf);
		Assert.Equal(post == null ? new string[0] : new[] { post }, FB.posts);
		// Logged out, the button only starts the login, which answers with the logged-out panel.
		Assert.Equal(online && !loggedIn, O("UiFbNotLoggedIn").activeSelf);
	}

	[Theory]
	[InlineData("GamePlay", false)]
	[InlineData("Tutorial", true)]
	public void The_social_panel_is_hidden_in_the_gameplay_scene(string scene, bool shown)
	{
		// Only the GamePlay scene hides the object named FB_Pannel.
		Build(scene);
		Assert.Equal(shown, O("FB_Pannel").activeSelf);
	}
}

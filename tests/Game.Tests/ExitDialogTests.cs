/*
 * Tests the exit dialog. Build sets the scene name, a score of 77, an analytics object with a
 * started session and a UI_Exit wired to its dialogs; the tests then press Escape and answer
 * through Exit_btn. The answer string decides the outcome: "no" closes the dialog and unpauses,
 * "yes" saves, submits 77, ends the session and leaves, and any other string leaves every state as
 * it was.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class ExitDialogTests : GameTest
{
	UI_Exit exit;
	GoogleAnalyticsV3 ga;

	// The exit dialog of a scene, its analytics session started.
	void Build(string scene)
	{
		Host.Scene = scene;
		Scene.Info().Score = 77;
		Scene.MainCamera().gameObject.Add<AudioSource>();
		ga = Scene.Make("Analytics").Add<GoogleAnalyticsV3>(g => g.sessionStarted = true);
		exit = Scene.Make("UI_Exit").Add<UI_Exit>(u =>
		{
			u.Exit_log = Scene.Make("Exit_log");
			u.Coin_Error_dialog = Scene.Make("Coin_Error_dialog", active: false);
			u.Error_Dialog = Scene.Make("Error_Dialog", active: false);
			u.LoadingScrean = Scene.Make("LoadingScrean", active: false);
			u.googleAnalytics = ga;
		});
		Scene.Load();
		Host.Frame();
	}

	/// <summary>
	/// Saving counts as done when the save file exists in this test's own data folder.
	/// </summary>
	bool Saved => File.Exists(Path.Combine(dataPath, "HelicopterOIR.exe"));

	[Fact]
	public void The_back_key_opens_the_dialog_and_pauses_and_no_closes_it_and_unpauses()
	{
		Build("GamePlay");
		Assert.False(exit.Exit_log.activeSelf);
		Host.Key(KeyCode.Escape);
		Host.Frame();
		Assert.True(exit.Exit_log.activeSelf);
		Assert.True(Communication.pause);

		exit.Exit_btn("no");
		Assert.False(exit.Exit_log.activeSelf);
		Assert.False(Communication.pause);
	}

	[Theory]
	[InlineData("MainMenu", true)]
	[InlineData("GamePlay", false)]
	[InlineData("Tutorial", false)]
	public void Yes_saves_submits_the_score_ends_the_session_and_quits_from_the_main_menu_or_goes_back_to_it(string scene, bool quits)
	{
		Build(scene);
		Host.Key(KeyCode.Escape);
		Host.Frame();
		// Yes quits only from the main menu; from play or the tutorial it loads the main menu
		// instead, so Host.Scene ends as MainMenu in every row.
		exit.Exit_btn("yes");
		Host.Frame();

		Assert.True(Saved);
		Assert.Equal(77, PlayGameServices.submittedScores["YOUR_LEADERBOARD_ID"]);
		Assert.False(ga.sessionStarted);
		Assert.Equal(quits, Application.quitRequested);
		Assert.Equal("MainMenu", Host.Scene);
	}

	[Fact]
	public void Any_other_answer_does_nothing()
	{
		Build("GamePlay");
		Host.Key(KeyCode.Escape);
		Host.Frame();
		exit.Exit_btn("maybe");
		Host.Frame();

		Assert.True(exit.Exit_log.activeSelf);
		Assert.True(Communication.pause);
		// Nothing is saved, nothing is submitted and the session keeps running.
		Assert.False(Saved);
		Assert.Empty(PlayGameServices.submittedScores);
		Assert.True(ga.sessionStarted);
		Assert.Equal("GamePlay", Host.Scene);
	}
}

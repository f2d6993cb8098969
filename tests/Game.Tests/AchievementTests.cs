using System.Linq;
using UnityEngine;
using Xunit;

public class AchievementTests : GameTest
{
	static GameInformation Info => GameInformation.InfoControl;

	static void Build()
	{
		Scene.Info();
		Scene.Make("Achievements").Add<Achivement>();
		Scene.Load();
	}

	/// <summary>
	/// The flags are read by field name, Achive_1 to Achive_10; if a field is renamed, GetField
	/// returns null and the test throws.
	/// </summary>
	static int[] Flags() => Enumerable.Range(1, 10).Where(k => (bool)typeof(GameInformation).GetField("Achive_" + k).GetValue(Info)).ToArray();
	static void ClearFlags() { for (int k = 1; k <= 10; k++) typeof(GameInformation).GetField("Achive_" + k).SetValue(Info, false); }

	static void Reach(string what, int value)
	{
		switch (what)
		{
			case "kills": Info.EnemiesKilled = value; break;
			case "total": Info.Total_EnemiesKilled = value; break;
			case "crash": Achivement.crash = value; break;
			case "level": PlayerPrefs.SetInt("level", value); break;
			// The mission count is set together with the score. The data expects a score of 199 to
			// unlock achievement 6 and a score of 200 to unlock nothing.
			case "score": Info.Score = value; Achivement.achive_6_mission_count = 3; break;
			case "tanks": Achivement.achive_7_tank_count = value; break;
			// Completing the mission unlocks achievement 10 only when the heli-hit flag is false,
			// that is, for value 0.
			case "complete": Communication.Mission_Complete = true; Achivement.achive_10_heli_hit = value == 1; break;
		}
	}

	[Theory]
	[InlineData("kills", 9, 0)]
	[InlineData("kills", 10, 1)]
	[InlineData("kills", 112, 1)]
	[InlineData("kills", 113, 2)]
	[InlineData("kills", 499, 2)]
	[InlineData("kills", 500, 4)]
	[InlineData("crash", 9, 0)]
	[InlineData("crash", 10, 3)]
	[InlineData("crash", 11, 3)]
	[InlineData("level", 2, 0)]
	[InlineData("level", 3, 5)]
	[InlineData("level", 4, 5)]
	[InlineData("score", 199, 6)]
	[InlineData("score", 200, 0)]
	[InlineData("tanks", 10, 7)]
	[InlineData("total", 699, 0)]
	[InlineData("total", 700, 8)]
	[InlineData("total", 999, 8)]
	[InlineData("total", 1000, 9)]
	[InlineData("complete", 0, 10)]
	[InlineData("complete", 1, 0)]
	public void Online_each_condition_unlocks_its_achievement_once_and_saves_it(string what, int value, int n)
	{
		Host.Online = true;
		Build();
		Reach(what, value);
		Host.Frame();
		// An n of 0 means no achievement may unlock.
		var expected = n == 0 ? new int[0] : new[] { n };
		Assert.Equal(expected.Select(k => "YOUR_ACHIEVEMENT_ID_" + k), PlayGameServices.unlockedAchievements);
		Assert.Equal(expected, Flags());
		// Clearing the flags in memory and then loading proves that they were saved.
		ClearFlags();
		Info.Load();
		Assert.Equal(expected, Flags());
		// The flags are already set, so a second frame must not send any achievement again.
		PlayGameServices.unlockedAchievements.Clear();
		Host.Frame();
		Assert.Empty(PlayGameServices.unlockedAchievements);
	}

	[Fact]
	public void Offline_the_flag_is_set_and_saved_and_the_next_start_sends_every_flag_set()
	{
		Build();
		Reach("kills", 120);
		Host.Frame();
		Assert.Empty(PlayGameServices.unlockedAchievements);
		ClearFlags();
		Info.Load();
		Assert.Equal(new[] { 2 }, Flags());

		// Achive_7 is set directly so that the next start has to send every stored flag, not only
		// the ones earned in this run.
		Info.EnemiesKilled = 0; Info.Achive_7 = true;
		Application.LoadLevelAsync("GamePlay");
		Host.Frame();
		Host.Online = true;
		Build();
		Host.Frame();
		Assert.Equal(new[] { "YOUR_ACHIEVEMENT_ID_2", "YOUR_ACHIEVEMENT_ID_7" }, PlayGameServices.unlockedAchievements);
	}
}

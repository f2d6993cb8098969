/*
 * Checks what happens as a mission's enemy row scrolls past. Mission builds the ground, the
 * helicopter at -5, a hidden mission-complete screen and a row of enemies whose last member
 * carries a unit. Story adds Enemy_Controller to the row. Boss adds M5_Enemy_Controller with three
 * inactive bosses. Stepping the clock, the tests check enemy scrolling, the saved level, the coin
 * reward, boss timing and when the complete screen shows.
 */
using UnityEngine;
using Xunit;

public class MissionProgressTests : GameTest
{
	GameObject heli, screen, last;
	GameObject[] bosses;

	// The mission screen: the ground (its enable sets the scroll speed to 1), the helicopter at -5,
	// the hidden mission-complete screen and the enemies; the last enemy carries one unit.
	GameObject Mission(float lastX, params float[] xs)
	{
		Scene.Info();
		Scene.MainCamera();
		Scene.Make("Background_Front").Add<Background_Front_Controller>();
		heli = Scene.Make("Helicopter", tag: "Helicopter").At(-5, 0);
		// The sized sprite gives the helicopter bounds. In the tests the complete screen only
		// shows after the helicopter is moved away to x -20.
		heli.Add<SpriteRenderer>(r => r.sprite = Scene.Sprite(1.5f, 0.8f));
		heli.Add<BoxCollider2D>();
		screen = Scene.Make("Mission_Complete", active: false);
		screen.Add<Animator>();
		var enemies = Scene.Make("Enemies");
		foreach (var x in xs) Scene.Make("Enemy", enemies).At(x, 0);
		last = Scene.Make("LastEnemy", enemies).At(lastX, 0);
		Scene.Make("Unit", last).At(lastX, 0).Add<SpriteRenderer>(r => r.sprite = Scene.Sprite(1, 1));
		return enemies;
	}

	void Story(float lastX, params float[] xs)
	{
		// The row is scrolled by the ground speed of 1. In the first test the last enemy goes from
		// 3 to 1.9 in 1.1 s.
		Mission(lastX, xs).Add<Enemy_Controller>(e => { e.Mission_Complete_UI = screen; e.M1_Last_Enemy = last; e.Heli = heli; e._mc = true; e._go = true; });
		Scene.Load();
	}

	[Fact]
	public void A_story_mission_scrolls_its_enemies_and_pays_500_coins_once_when_done()
	{
		Controlls_Tap_Btn.enemies_m1 = true;
		Story(3, -14, 20);
		var enemies = last.transform.parent;
		Host.Seconds(1.1f);
		Assert.Equal(1.9f, last.transform.position.x, 2);
		// Both other enemies start inactive. The one that started at 20 is active by about 9 s,
		// when it has scrolled to around 10.9.
		Assert.False(enemies.GetChild(0).gameObject.activeSelf);
		Assert.False(enemies.GetChild(1).gameObject.activeSelf);
		Host.Seconds(8);
		Assert.True(enemies.GetChild(1).gameObject.activeSelf);
		Host.Seconds(3);
		Assert.True(Communication.Mission_Complete);
		Assert.Equal(1, PlayerPrefs.GetInt("level"));
		Assert.False(Controlls_Tap_Btn.enemies_m1);
		// Once the last enemy has gone, the mission is complete, level 1 is saved and enemies_m1
		// is cleared, but the screen waits for the helicopter to leave.
		Assert.False(screen.activeSelf);

		heli.transform.position = new Vector3(-20, 0, 0);
		Host.Seconds(3);
		// The 500 coins and one mission count are paid once. The screen opens with its fb flag
		// set, and the ground speed reads 1.1.
		Assert.Equal(500, GameInformation.InfoControl.CoinCount);
		Assert.Equal(1, Achivement.achive_6_mission_count);
		Assert.True(screen.activeSelf);
		Assert.True(screen.GetComponent<Animator>().GetBool("fb"));
		Assert.Equal(1.1f, Background_Front_Controller.BFC_Speed, 3);
	}

	[Theory]
	[InlineData(1, 3, 3)]
	[InlineData(7, 6, 7)]
	[InlineData(8, 7, 8)]
	public void A_completed_mission_raises_level_to_its_number_once_and_never_lowers_it(int mission, int stored, int level)
	{
		// The saved level becomes the larger of the stored level and the mission number: 3 stays
		// 3, 6 becomes 7, 7 becomes 8. The mission's flag is cleared only when the level is
		// raised.
		var flag = typeof(Controlls_Tap_Btn).GetField("enemies_m" + mission);
		typeof(Communication).GetField("Mission_" + mission).SetValue(null, true);
		flag.SetValue(null, true);
		PlayerPrefs.SetInt("level", stored);
		Story(-10);
		Host.Frames(2);
		Assert.Equal(level, PlayerPrefs.GetInt("level"));
		Assert.Equal(level == stored, flag.GetValue(null));
	}

	M5_Enemy_Controller Boss(float lastX, params float[] xs)
	{
		var enemies = Mission(lastX, xs);
		// The heli boss sits at the helicopter's x of -5. The others keep their default position.
		bosses = new[] { Scene.Make("HeliBoss", active: false).At(-5, 0), Scene.Make("AirCraftBoss", active: false), Scene.Make("TankBoss", active: false) };
		return enemies.Add<M5_Enemy_Controller>(m =>
		{
			m.Heli = heli; m.M5_Last_Enemy = last; m.Mission_Complete_UI = screen;
			m.HeliBoss = bosses[0]; m.AirCraftBoss = bosses[1]; m.TankBoss = bosses[2];
		});
	}

	[Fact]
	public void On_mission_5_the_boss_comes_once_after_the_last_enemy_and_holds_the_scroll_until_it_is_down()
	{
		Communication.Mission_5 = true;
		Controlls_Tap_Btn.enemies_m5 = true;
		Boss(2);
		var boss = bosses[0];
		Scene.Make("Engine", boss).Add<AudioSource>();
		boss.Add<Animator>();
		boss.Add<BoxCollider2D>(c => c.isTrigger = true);
		// With 20 health the boss goes down within the next 4 s. The row then moves again and the
		// boss flag is cleared.
		boss.Add<Boss_Heli_Movement>(b => { b.TotalHealth = 20; b.coin = Scene.Make("BossCoins", active: false); b.HealthBar = Scene.Make("HealthBar", boss); b.HealthBar.Add<SpriteRenderer>(); });
		Scene.Load();
		// The boss appears between 10.8 s and 10.9 s, after the last enemy. While it is up, the
		// row stays still and level 5 is already saved.
		Host.Seconds(10.8f);
		Assert.False(boss.activeSelf);
		Host.Seconds(0.1f);
		Assert.True(boss.activeSelf);
		Assert.True(M5_Enemy_Controller.boss);
		float x = last.transform.position.x;
		Host.Seconds(3);
		Assert.Equal(x, last.transform.position.x);
		Assert.Equal(5, PlayerPrefs.GetInt("level"));

		Host.Seconds(4);
		Assert.False(M5_Enemy_Controller.boss);
		Assert.False(boss.activeSelf);
		Assert.True(last.transform.position.x < x);
		Assert.False(screen.activeSelf);
		heli.transform.position = new Vector3(-20, 0, 0);
		Host.Seconds(1);
		Assert.True(screen.activeSelf);
		// With the helicopter away, the screen shows and the game pauses. The boss stays hidden
		// and the mission count is 1.
		Assert.True(Communication.pause);
		Assert.False(boss.activeSelf);
		Assert.Equal(1, Achivement.achive_6_mission_count);
	}

	[Theory]
	[InlineData(6, 1)]
	[InlineData(8, 2)]
	public void Missions_6_and_8_call_their_own_boss_once_and_a_pause_after_it_shows_the_screen(int mission, int which)
	{
		typeof(Communication).GetField("Mission_" + mission).SetValue(null, true);
		Boss(-10);
		Scene.Load();
		Host.Frame();
		// Mission 6 activates the AirCraft boss and mission 8 the Tank boss on the first frame.
		// Once switched off, the boss stays off.
		for (int i = 0; i < 3; i++) Assert.Equal(i == which, bosses[i].activeSelf);
		bosses[which].SetActive(false);
		Host.Seconds(1);
		Assert.False(bosses[which].activeSelf);
		Assert.False(screen.activeSelf);
		// On these missions the screen waits for a pause rather than for the helicopter to leave,
		// and the mission count stays 0.
		Communication.pause = true;
		Host.Frame();
		Assert.True(screen.activeSelf);
		Assert.Equal(0, Achivement.achive_6_mission_count);
	}
}

/*
 * Checks the boss helicopter. Build places it at x 2 with its engine sound as child 0, a health
 * bar, and a launcher turned to fire left. The launcher's controller fires one of ten pooled
 * missiles every half second. Tests build the shared FightScene or a bare Helicopter, advance the
 * clock, and read the missile pool, the boss's health and bar, and the mission flags and saved
 * level.
 */
using UnityEngine;
using Xunit;
using static TestParts;

public class BossHelicopterTests : GameTest
{
	Boss_Heli_Movement boss;
	GameObject launcher, coins, bar;
	GameObject[] missiles = new GameObject[10];

	// The boss at x = 2 facing left: engine sound (child 0), health bar, missile launcher with its ten missiles.
	void Build(float health)
	{
		var go = Scene.Make("BossHeli", tag: "Enemy").At(2, 0);
		go.Add<BoxCollider2D>(c => { c.isTrigger = true; c.size = new Vector2(2, 1); });
		go.Add<Animator>();
		Scene.Make("Engine", go).Add<AudioSource>();
		bar = Scene.Make("HealthBar", go);
		bar.Add<SpriteRenderer>();
		coins = Scene.Make("BossCoins", active: false);
		launcher = Scene.Make("MissilePosition", go).At(1, 0);
		// A 180° turn about z points the launcher's heading to the left, toward the helicopter's
		// side.
		launcher.transform.rotation = Quaternion.Euler(0, 0, 180);
		for (int i = 0; i < 10; i++)
		{
			var m = missiles[i] = Scene.Make("BossMissile", launcher, active: false);
			m.Add<AudioSource>();
			m.Add<Animator>();
			m.Add<BoxCollider2D>(c => { c.isTrigger = true; c.size = new Vector2(0.4f, 0.2f); });
			Scene.Make("Smoke", m).Add<SpriteRenderer>(r => r.sprite = Scene.Sprite(0.4f, 0.2f));
			m.Add<Boss_heli_missile_Movement>(b => { b._Parent = launcher; b.newMissileSpeed = 10; });
		}
		launcher.Add<Boss_Helicopter_MissileController>(c => { c.Obj_timer = 0.5f; c.Missiles = missiles; });
		boss = go.Add<Boss_Heli_Movement>(b => { b.TotalHealth = health; b.coin = coins; b.HealthBar = bar; });
		Scene.Load();
	}

	[Fact]
	public void Its_missiles_hit_the_helicopter_and_the_gun_kills_it_raising_level_5_then_the_mission_ends()
	{
		Communication.Mission_5 = true;
		Controlls_Tap_Btn.enemies_m5 = true;
		PlayerPrefs.SetInt("level", 4);
		var fight = FightScene.Build(tankX: 30);
		Build(6);
		Assert.True(M5_Enemy_Controller.boss);

		Host.Seconds(1.3f);
		var first = missiles[0].GetComponent<Boss_heli_missile_Movement>();
		Assert.True(missiles[0].GetComponent<Animator>().GetBool("hit"));
		Assert.Equal(0, first.MissileSpeed);
		Assert.InRange(missiles[0].transform.position.x, -5, -4);
		// While the first missile sits hit with speed 0, the second has already been fired.
		Assert.True(missiles[1].activeSelf);
		first.ResetHeliMissiles();
		Assert.False(missiles[0].activeSelf);
		Assert.Same(launcher.transform, missiles[0].transform.parent);

		fight.Firing.fire();
		Host.Frames(50);
		Assert.Equal(0, boss.TotalHealth);
		Assert.Equal(0.97f, bar.transform.localScale.x, 4);
		Assert.Equal(new Color(1, 0, 0, 1), bar.GetComponent<SpriteRenderer>().color);
		Assert.True(coins.activeSelf);
		Assert.True(boss.GetComponent<Animator>().GetBool("heli_expo"));
		// Child 0 is the engine sound object, which the kill must hide.
		Assert.False(boss.transform.GetChild(0).gameObject.activeSelf);
		Assert.Equal(5, PlayerPrefs.GetInt("level"));
		Assert.False(Controlls_Tap_Btn.enemies_m5);

		Host.Seconds(6);
		// Six seconds after the kill the boss is hidden, the shared boss flag is down and the
		// mission is complete.
		Assert.False(boss.gameObject.activeSelf);
		Assert.False(M5_Enemy_Controller.boss);
		Assert.True(Communication.Mission_Complete);
	}

	// Each round of the three-round burst hits; the bar keeps green above 80%, yellow below 50%, red below 20%.
	[Theory]
	[InlineData("HeliBullet", 100, 94, 0, 1, 0)]
	[InlineData("HeliBomb", 50, 20, 1, 0.92f, 0.016f)]
	[InlineData("bomb3", 100, 10, 1, 0, 0)]
	public void Player_rounds_take_health_by_their_tag_and_colour_the_bar(string tag, float health, float left, float r, float g, float b)
	{
		// Worked through: 100 to 94 is 94%, green; 50 to 20 is 40%, yellow; 100 to 10 is 10%, red.
		var fight = FightScene.Build(tankX: 30);
		fight.Bullets.Bullet.tag = tag;
		Build(health);
		Host.Frame();
		fight.Firing.fire();
		Host.Frames(50);
		Assert.Equal(left, boss.TotalHealth);
		Assert.Equal(0.97f, bar.transform.localScale.x, 4);
		Assert.Equal(new Color(r, g, b, 1), bar.GetComponent<SpriteRenderer>().color);
	}

	[Theory]
	[InlineData(4, 5, false)]
	[InlineData(7, 7, true)]
	public void Ramming_it_takes_20_and_kills_it_raising_the_level_but_never_lowering_it(int level, int after, bool flagLeft)
	{
		Communication.Mission_5 = true;
		Controlls_Tap_Btn.enemies_m5 = true;
		PlayerPrefs.SetInt("level", level);
		Helicopter(2, 0);
		Build(20);
		// Called before the first frame, while the boss is alive, StopMovement must leave the
		// Animator on; called again after stopExplossionAnim, it turns it off.
		boss.StopMovement();
		Assert.True(boss.GetComponent<Animator>().enabled);
		Host.Frame();
		// The helicopter placed on the boss at (2,0) rams it on the first frame, and 20 health
		// falls to 0.
		Assert.Equal(0, boss.TotalHealth);
		Assert.Equal(0.9f, bar.transform.localScale.x, 4);
		// Level 4 becomes 5 and clears enemies_m5; level 7 stays 7 and the flag stays set.
		Assert.Equal(after, PlayerPrefs.GetInt("level"));
		Assert.Equal(flagLeft, Controlls_Tap_Btn.enemies_m5);

		boss.stopExplossionAnim();
		boss.StopMovement();
		Assert.False(boss.GetComponent<Animator>().GetBool("heli_expo"));
		Assert.False(boss.GetComponent<Animator>().enabled);
	}

	[Fact]
	public void A_missile_that_hits_the_ground_stops_there()
	{
		Helicopter(-5.5f, 0);
		var ground = Scene.Make("Ground", tag: "ground").At(-2, 0);
		ground.Add<BoxCollider2D>(c => c.size = new Vector2(0.5f, 4));
		Build(100);
		Host.Seconds(1.2f);
		Assert.True(missiles[0].GetComponent<Animator>().GetBool("hit"));
		// The missile stops at the ground block, between −2 and −1.5, short of the helicopter at
		// −5.5.
		Assert.InRange(missiles[0].transform.position.x, -2, -1.5f);
	}

	[Fact]
	public void A_missile_that_misses_leaves_the_view_goes_back_and_the_eleventh_shot_reuses_the_first()
	{
		Helicopter(-5.5f, 0, body: false);
		Build(100);
		Host.Seconds(2);
		// By 2 s the first missile has left the view and is back, hidden, under the launcher,
		// while the third is still out.
		Assert.False(missiles[0].activeSelf);
		Assert.Same(launcher.transform, missiles[0].transform.parent);
		Assert.True(missiles[2].activeSelf);
		Host.Seconds(3.8f);
		// With ten missiles, the shot at 5.8 s reuses index 0, seen again between x −3 and 1.
		Assert.True(missiles[0].activeSelf);
		Assert.InRange(missiles[0].transform.position.x, -3, 1);
	}
}

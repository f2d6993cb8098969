/*
 * Checks the boss aircraft. Build places it at x 2 with a propeller, a health bar, a gun pool of
 * ten bullets and a launcher pool of ten missiles, each pool fed by its controller every half
 * second. The missiles are given the helicopter to chase. Tests build either the shared
 * FightScene, whose helicopter and gun can hit back, or a bare Helicopter. They then advance the
 * clock and read animator flags, health, the bar, the saved level and where the shots end up.
 */
using UnityEngine;
using Xunit;
using static TestParts;

public class BossAircraftTests : GameTest
{
	Boss_Aircraft_movement boss;
	GameObject gun, launcher, coins, bar;
	GameObject[] bullets = new GameObject[10], missiles = new GameObject[10];

	// The boss at x = 2: propeller (child 0), health bar, gun with its bullet position (ten bullets), launcher (ten missiles).
	void Build(float health, GameObject heli)
	{
		var go = Scene.Make("BossAircraft", tag: "Enemy").At(2, 0);
		go.Add<BoxCollider2D>(c => { c.isTrigger = true; c.size = new Vector2(2, 1); });
		go.Add<Animator>();
		go.Add<AudioSource>();
		Scene.Make("Propeller", go);
		bar = Scene.Make("HealthBar", go);
		bar.Add<SpriteRenderer>();
		coins = Scene.Make("BossCoins", active: false);
		gun = Scene.Make("BulletPosition", Scene.Make("Gun", go)).At(1, -0.2f);
		launcher = Scene.Make("MissilePosition", go).At(1, 0.2f);
		for (int i = 0; i < 10; i++)
		{
			var b = bullets[i] = Projectile("BossBullet", gun);
			b.Add<SpriteRenderer>(r => r.sprite = Scene.Sprite(0.2f, 0.1f));
			b.Add<Boss_Aircraft_Bullet_movement>();
			var m = missiles[i] = Projectile("BossMissile", launcher);
			Scene.Make("Smoke", m).Add<SpriteRenderer>(r => r.sprite = Scene.Sprite(0.4f, 0.2f));
			m.Add<Boss_Aircraft_missile_Movement>(s => { s.heli = heli; s.newMissilesSpeed = 10; });
		}
		gun.Add<Boss_Aircraft_BulletController>(c => { c.Obj_timer = 0.5f; c.Bullets = bullets; });
		launcher.Add<Boss_Aircraft_MissileController>(c => { c.Obj_timer = 0.5f; c.Missiles = missiles; });
		boss = go.Add<Boss_Aircraft_movement>(b => { b.TotalHealth = health; b.Coin = coins; b.HealthBar = bar; });
		Scene.Load();
	}

	/// <summary>
	/// Makes an inactive shot under the given pool with a sound, an animator and a small trigger
	/// collider; the caller adds the sprite and movement script.
	/// </summary>
	static GameObject Projectile(string name, GameObject pool)
	{
		var p = Scene.Make(name, pool, active: false);
		p.Add<AudioSource>();
		p.Add<Animator>();
		p.Add<BoxCollider2D>(c => { c.isTrigger = true; c.size = new Vector2(0.2f, 0.1f); });
		return p;
	}

	[Fact]
	public void Its_bullets_and_missiles_hit_the_helicopter_and_the_gun_kills_it_raising_level_6_then_the_mission_ends()
	{
		Communication.Mission_6 = true;
		Controlls_Tap_Btn.enemies_m6 = true;
		PlayerPrefs.SetInt("level", 5);
		var fight = FightScene.Build(tankX: 30);
		Build(6, fight.Helicopter);
		// Just loading the boss must raise the shared boss flag, the same flag that keeps ordinary
		// aircraft from spawning in AircraftTests.
		Assert.True(M5_Enemy_Controller.boss);

		Host.Seconds(1.3f);
		Assert.True(Anim(boss.gameObject, "fire"));
		Assert.True(Anim(bullets[0], "bullet_Hit"));
		Assert.False(bullets[0].GetComponent<SpriteRenderer>().enabled);
		// Both first shots must have hit and stopped between x −5 and −4 by 1.3 s; a bullet that
		// hits the helicopter also hides its sprite, unlike one that hits the ground.
		Assert.InRange(bullets[0].transform.position.x, -5, -4);
		Assert.True(Anim(missiles[0], "hit"));
		Assert.InRange(missiles[0].transform.position.x, -5, -4);
		// After these three calls the fire flag is off and both shots are hidden and back under
		// their own pools.
		boss.stopFireAnim();
		bullets[0].GetComponent<Boss_Aircraft_Bullet_movement>().ResetHeliBullets();
		missiles[0].GetComponent<Boss_Aircraft_missile_Movement>().ResetHeliMissiles();
		Assert.False(Anim(boss.gameObject, "fire"));
		Assert.False(bullets[0].activeSelf || missiles[0].activeSelf);
		Assert.Same(gun.transform, bullets[0].transform.parent);
		Assert.Same(launcher.transform, missiles[0].transform.parent);

		fight.Firing.fire();
		Host.Frames(50);
		Assert.Equal(0, boss.TotalHealth);
		Assert.Equal(0.97f, bar.transform.localScale.x, 4);
		Assert.True(coins.activeSelf);
		Assert.True(Anim(boss.gameObject, "air_exp"));
		Assert.False(boss.transform.GetChild(0).gameObject.activeSelf);
		// The kill itself writes level 6 over 5 and clears enemies_m6; 6 s later the boss is gone,
		// the boss flag is down and the mission is complete.
		Assert.Equal(6, PlayerPrefs.GetInt("level"));
		Assert.False(Controlls_Tap_Btn.enemies_m6);

		Host.Seconds(6);
		Assert.False(boss.gameObject.activeSelf);
		Assert.False(M5_Enemy_Controller.boss);
		Assert.True(Communication.Mission_Complete);
	}

	[Theory]
	[InlineData("HeliBullet", 100, 94, 0, 1, 0)]
	[InlineData("HeliBomb", 50, 20, 1, 0.92f, 0.016f)]
	[InlineData("bomb3", 100, 10, 1, 0, 0)]
	public void Player_rounds_take_health_by_their_tag_and_colour_the_bar(string tag, float health, float left, float r, float g, float b)
	{
		// Worked through: 100 to 94 keeps 94% and Unity's green; 50 to 20 keeps 40% and Unity's
		// yellow (1, 0.92, 0.016); 100 to 10 keeps 10% and red.
		var fight = FightScene.Build(tankX: 30);
		fight.Bullets.Bullet.tag = tag;
		Build(health, fight.Helicopter);
		Host.Frame();
		fight.Firing.fire();
		Host.Frames(50);
		Assert.Equal(left, boss.TotalHealth);
		Assert.Equal(0.97f, bar.transform.localScale.x, 4);
		Assert.Equal(new Color(r, g, b, 1), bar.GetComponent<SpriteRenderer>().color);
	}

	[Theory]
	[InlineData(5, 6, false)]
	[InlineData(8, 8, true)]
	public void Ramming_it_takes_20_and_kills_it_raising_the_level_but_never_lowering_it(int level, int after, bool flagLeft)
	{
		Communication.Mission_6 = true;
		Controlls_Tap_Btn.enemies_m6 = true;
		PlayerPrefs.SetInt("level", level);
		Build(20, Helicopter(2, 0));
		// StopMovement is called twice: while the boss is alive it must leave the Animator on, and
		// after the kill and stopExplossionAnim it must turn it off.
		boss.StopMovement();
		Assert.True(boss.GetComponent<Animator>().enabled);
		Host.Frame();
		Assert.Equal(0, boss.TotalHealth);
		// Ramming takes 20 health to 0 in one frame; level 5 becomes 6 and clears the flag, while
		// level 8 stays 8 and the flag stays set.
		Assert.Equal(0.9f, bar.transform.localScale.x, 4);
		Assert.Equal(after, PlayerPrefs.GetInt("level"));
		Assert.Equal(flagLeft, Controlls_Tap_Btn.enemies_m6);

		boss.stopExplossionAnim();
		boss.StopMovement();
		Assert.False(Anim(boss.gameObject, "air_exp"));
		Assert.False(boss.GetComponent<Animator>().enabled);
	}

	[Fact]
	public void On_the_ground_a_bullet_stops_still_showing_and_a_missile_stops()
	{
		var heli = Helicopter(-5.5f, 0);
		Scene.Make("Ground", tag: "ground").At(-2, 0).Add<BoxCollider2D>(c => c.size = new Vector2(0.5f, 4));
		Build(100, heli);
		Host.Seconds(1.2f);
		Assert.True(Anim(bullets[0], "bullet_Hit") && Anim(missiles[0], "hit"));
		Assert.True(bullets[0].GetComponent<SpriteRenderer>().enabled);
		Assert.InRange(bullets[0].transform.position.x, -2, -1.5f);
		Assert.InRange(missiles[0].transform.position.x, -2, -1.5f);
	}

	[Fact]
	public void Shots_that_miss_leave_the_view_and_go_back_and_the_eleventh_reuses_the_first()
	{
		Build(100, Helicopter(-5.5f, 0, body: false));
		Host.Seconds(2);
		// By 2 s the first bullet and missile are back in their pools while the third pair is
		// still out.
		Assert.False(bullets[0].activeSelf || missiles[0].activeSelf);
		Assert.Same(gun.transform, bullets[0].transform.parent);
		Assert.Same(launcher.transform, missiles[0].transform.parent);
		Assert.True(bullets[2].activeSelf && missiles[2].activeSelf);
		Host.Seconds(3.8f);
		// With ten per pool, the shot at 5.8 s must reuse index 0, seen active again between x −3
		// and 1.
		Assert.True(bullets[0].activeSelf && missiles[0].activeSelf);
		Assert.InRange(bullets[0].transform.position.x, -3, 1);
	}
}

/*
 * Checks the boss tank, which fires three kinds of pooled shot. The aiming gun fires ten gunner
 * bullets, a rocket position fires ten rockets, and a low rear position fires five missiles that
 * are given the helicopter. Build places the tank at x 2 and gives each shot its parent position
 * and speed, and each controller its pool and a half-second interval. Tests read the shots, the
 * tank's health, bar and animator flags, the gunner's ten-second cycle and the gun's aim.
 */
using UnityEngine;
using Xunit;
using static TestParts;

public class BossTankTests : GameTest
{
	Boss_Tank_Movement boss;
	GameObject gun, gunner, rocketPos, missilePos, coins, bar;
	GameObject[] bullets = new GameObject[10], rockets = new GameObject[10], missiles = new GameObject[5];

	// The tank at x = 2: gun (child 0, gunner bullets), rocket position turned to fire left (child 1),
	// missile position low at the back (child 2), health bar.
	void Build(float health, GameObject heli)
	{
		var go = Scene.Make("BossTank", tag: "Enemy").At(2, 0);
		go.Add<BoxCollider2D>(c => { c.isTrigger = true; c.size = new Vector2(2, 1); });
		go.Add<SpriteRenderer>(r => r.sprite = Scene.Sprite(2, 1));
		go.Add<Animator>();
		go.Add<AudioSource>();
		gun = Scene.Make("Gun", go).At(1, -0.5f);
		gun.Add<Boss_Tank_Gun_movement>();
		gunner = Scene.Make("GunnerPosition", gun).At(1, -0.5f);
		rocketPos = Scene.Make("RocketPosition", go).At(1, 0.3f);
		rocketPos.transform.rotation = Quaternion.Euler(0, 0, 90);
		missilePos = Scene.Make("MissilePosition", go).At(3, -3);
		bar = Scene.Make("HealthBar", go);
		bar.Add<SpriteRenderer>();
		coins = Scene.Make("BossCoins", active: false);
		for (int i = 0; i < 10; i++)
		{
			// p is reassigned before each Add and every lambda captures that one variable, so each
			// shot gets the right parent only if its lambda runs during its own Add call, before p
			// changes.
			var p = gunner;
			bullets[i] = Projectile(gunner).Add<Boss_Tank_Bullet_movement>(b => { b._Parent = p; b.newBossBulletsSpeed = 10; }).gameObject;
			p = rocketPos;
			rockets[i] = Projectile(p).Add<Boss_Tank_rocket_movement>(b => { b._Parent = p; b.newBossTankRocketSpeed = 10; }).gameObject;
			p = missilePos;
			if (i < 5) missiles[i] = Projectile(p).Add<Boss_Tank_Missile_movement>(b => { b._Parent = p; b.Heli = heli; b.newRocket_Speed = 4; }).gameObject;
		}
		gunner.Add<Boss_tank_gunner_bulletController>(c => { c.Obj_timer = 0.5f; c.BossBullets = bullets; });
		rocketPos.Add<Boss_Tank_Rocket_Controller>(c => { c.Obj_timer = 0.5f; c.BossTankRocket = rockets; });
		missilePos.Add<Boss_Tank_Missiles_Controller>(c => { c.Obj_timer = 0.5f; c.BossTankMissile = missiles; });
		boss = go.Add<Boss_Tank_Movement>(b => { b.TotalHealth = health; b.Coin = coins; b.HealthBar = bar; });
		Scene.Load();
	}

	/// <summary>
	/// Every shot kind has this shape: inactive under its pool, with sound, animator, a small
	/// trigger collider and a child sprite.
	/// </summary>
	static GameObject Projectile(GameObject pool)
	{
		var p = Scene.Make("BossShot", pool, active: false);
		p.Add<AudioSource>();
		p.Add<Animator>();
		p.Add<BoxCollider2D>(c => { c.isTrigger = true; c.size = new Vector2(0.2f, 0.2f); });
		Scene.Make("Sprite", p).Add<SpriteRenderer>(r => r.sprite = Scene.Sprite(0.2f, 0.2f));
		return p;
	}

	[Fact]
	public void Its_bullets_rockets_and_missiles_hit_the_helicopter_and_the_gun_kills_it_raising_level_8_then_the_mission_ends()
	{
		Communication.Mission_8 = true;
		Controlls_Tap_Btn.enemies_m8 = true;
		PlayerPrefs.SetInt("level", 7);
		var fight = FightScene.Build(tankX: 30);
		Build(6, fight.Helicopter);
		Assert.True(M5_Enemy_Controller.boss);

		Host.Seconds(2.2f);
		var bullet = bullets[0].GetComponent<Boss_Tank_Bullet_movement>();
		var rocket = rockets[0].GetComponent<Boss_Tank_rocket_movement>();
		var missile = missiles[0].GetComponent<Boss_Tank_Missile_movement>();
		Assert.True(Anim(bullet, "hit") && Anim(rocket, "hit") && Anim(missile, "hit"));
		// A hit must also stop each shot, so the three speeds sum to 0.
		Assert.Equal(0, bullet.BossBulletsSpeed + rocket.BossTankRocketSpeed + missile.Rocket_Speed);
		foreach (var shot in new Component[] { bullet, rocket, missile })
			Assert.InRange(shot.transform.position.x, -5.2f, -4);
		// Each shot kind has its own reset, and each puts the shot back, hidden, under the
		// position it came from.
		bullet.ResetHeliBossBulletss();
		rocket.ResetHeliBossTankRockets();
		missile.Reset_Rocket();
		Assert.False(bullets[0].activeSelf || rockets[0].activeSelf || missiles[0].activeSelf);
		Assert.Same(gunner.transform, bullets[0].transform.parent);
		Assert.Same(rocketPos.transform, rockets[0].transform.parent);
		Assert.Same(missilePos.transform, missiles[0].transform.parent);

		fight.Firing.fire();
		Host.Frames(50);
		Assert.Equal(0, boss.TotalHealth);
		Assert.Equal(0.997f, bar.transform.localScale.x, 4);
		Assert.Equal(new Color(1, 0, 0, 1), bar.GetComponent<SpriteRenderer>().color);
		Assert.True(coins.activeSelf);
		Assert.True(Anim(boss, "tank_exp"));
		Assert.Equal(8, PlayerPrefs.GetInt("level"));
		Assert.False(Controlls_Tap_Btn.enemies_m8);

		// Boss_Tank_explossion drops the shared boss flag and hides the tank's sprite and all
		// three fire positions; the tank object itself stays active until the 6 s check.
		boss.Boss_Tank_explossion();
		Assert.False(M5_Enemy_Controller.boss);
		Assert.False(boss.GetComponent<SpriteRenderer>().enabled || gun.activeSelf || rocketPos.activeSelf || missilePos.activeSelf);
		Host.Seconds(6);
		Assert.False(boss.gameObject.activeSelf);
		Assert.True(Communication.Mission_Complete);
	}

	[Theory]
	[InlineData("HeliBullet", 100, 94, 0, 1, 0)]
	[InlineData("HeliBomb", 50, 20, 1, 0.92f, 0.016f)]
	[InlineData("bomb3", 100, 10, 1, 0, 0)]
	public void Player_rounds_take_health_by_their_tag_and_colour_the_bar(string tag, float health, float left, float r, float g, float b)
	{
		var fight = FightScene.Build(tankX: 30);
		fight.Bullets.Bullet.tag = tag;
		Build(health, fight.Helicopter);
		Host.Frame();
		fight.Firing.fire();
		Host.Frames(50);
		Assert.Equal(left, boss.TotalHealth);
		Assert.Equal(new Color(r, g, b, 1), bar.GetComponent<SpriteRenderer>().color);
	}

	[Theory]
	[InlineData(7, 8, false)]
	[InlineData(8, 8, true)]
	public void Ramming_it_takes_20_and_kills_it_raising_the_level_but_never_lowering_it(int level, int after, bool flagLeft)
	{
		Communication.Mission_8 = true;
		Controlls_Tap_Btn.enemies_m8 = true;
		PlayerPrefs.SetInt("level", level);
		Build(20, Helicopter(2, 0));
		// Stopmeovemnt is private, so it is found by reflection; the first call, while the tank
		// lives, must leave the Animator on, and the second, after the kill, turns it off.
		var freeze = typeof(Boss_Tank_Movement).GetMethod("Stopmeovemnt", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
		freeze.Invoke(boss, null);
		Assert.True(boss.GetComponent<Animator>().enabled);
		Host.Frame();
		Assert.Equal(0, boss.TotalHealth);
		// Ramming takes 20 health to 0 in one frame; level 7 becomes 8 and clears enemies_m8,
		// while 8 stays 8 with the flag still set.
		Assert.Equal(0.98f, bar.transform.localScale.x, 4);
		Assert.Equal(after, PlayerPrefs.GetInt("level"));
		Assert.Equal(flagLeft, Controlls_Tap_Btn.enemies_m8);
		freeze.Invoke(boss, null);
		Assert.False(boss.GetComponent<Animator>().enabled);
	}

	[Fact]
	public void The_gunner_rises_every_10_seconds_counted_again_from_its_deactivate_event()
	{
		Build(100, Helicopter(-5.5f, 0));
		Host.Seconds(9.9f);
		Assert.False(Anim(boss, "gunner"));
		Host.Seconds(0.2f);
		Assert.True(Anim(boss, "gunner"));
		boss.Boss_TankGunner_Bullets_Activate();
		Assert.True(Boss_Tank_Movement.Tank_Boss_activate_fire);
		Host.Seconds(5);
		// The deactivate event clears both the gunner flag and the static fire flag, and the next
		// rise is timed from here: not by 9.9 s, but by 10.1 s.
		boss.Boss_TankGunner_Bullets_Deactivate();
		Assert.False(Anim(boss, "gunner") || Boss_Tank_Movement.Tank_Boss_activate_fire);
		Host.Seconds(9.9f);
		Assert.False(Anim(boss, "gunner"));
		Host.Seconds(0.2f);
		Assert.True(Anim(boss, "gunner"));
		boss.GetComponent<Animator>().SetBool("fire", true);
		boss.Boss_Tank_Gun_flame();
		Assert.False(Anim(boss, "fire"));
	}

	// Gun at (1, -0.5): the helicopter up-left is in its arc, one to its right or below it is not.
	[Theory]
	[InlineData(-4, 3, 145)]
	[InlineData(-4, -2, 0)]
	[InlineData(6, 0, 0)]
	public void The_gun_turns_toward_the_helicopter_only_within_its_arc(float x, float y, float angle)
	{
		// Worked through: from the gun at (1, −0.5) to (−4, 3) is (−5, 3.5), and atan2(3.5, −5) =
		// 180° − atan(0.7) ≈ 145°; a helicopter below or to the right leaves the gun at 0°.
		Build(100, Helicopter(x, y));
		Host.Frame();
		// The gun's rotated x axis is its aim; its angle is read back in degrees and compared to
		// one decimal place.
		Vector3 aim = gun.transform.rotation * new Vector3(1, 0, 0);
		Assert.Equal(angle, Mathf.Atan2(aim.y, aim.x) * Mathf.Rad2Deg, 1);
	}

	[Fact]
	public void A_missile_holds_in_pause_and_climbs_again_when_reused()
	{
		Build(100, Helicopter(-5.5f, 0));
		Camera.main.transform.position = new Vector3(0, -3, 0); // x is judged against the camera's x
		Host.Seconds(1.2f);
		var m = missiles[0];
		Assert.True(m.activeSelf);
		Communication.pause = true;
		var at = m.transform.position;
		Host.Frames(10);
		Assert.Equal(at, m.transform.position);
		Communication.pause = false;
		m.GetComponent<Boss_Tank_Missile_movement>().Reset_Rocket();
		m.SetActive(true);
		m.transform.parent = null;
		Host.Frames(5);
		// Five frames after reuse the missile must still be at x 3, the x given to its missile
		// position, so those frames move it only in y.
		Assert.Equal(3, m.transform.position.x);
	}

	[Fact]
	public void Shots_that_hit_the_ground_stop_and_shots_that_miss_leave_the_view_and_go_back()
	{
		var ground = Scene.Make("Ground", tag: "ground").At(-2, 0.4f);
		// A low, short block at x −2 stops the rockets, which leave at y 0.3; bullets and missiles
		// are expected to miss it and be back in their pools by 2.8 s.
		ground.Add<BoxCollider2D>(c => c.size = new Vector2(0.5f, 0.4f));
		Build(100, Helicopter(-5.5f, 0, body: false));
		Host.Seconds(1.2f);
		Assert.True(Anim(rockets[0].transform, "hit"));
		Assert.InRange(rockets[0].transform.position.x, -2, -1.5f);
		Host.Seconds(1.6f);
		Assert.False(bullets[0].activeSelf || missiles[0].activeSelf);
		Assert.Same(gunner.transform, bullets[0].transform.parent);
		Assert.Same(missilePos.transform, missiles[0].transform.parent);
	}
}

/*
 * Tests the tank enemy: spotting the helicopter, firing pooled rockets that climb and curve onto
 * it, camera-distance limits, pausing and muting, damage per weapon, kill counting, and an older
 * rocket pack and controller. Tank builds one tank with a launcher child, a two-rocket pool, a
 * health bar, an explosion and a separate coin object, and returns them as a tuple for the tests
 * to inspect. Each test loads the scene only once every part exists, then steps frames or seconds
 * through Host before asserting.
 */
using UnityEngine;
using Xunit;
using static TestParts;

// The tank's health-and-kill path by bullets is in FightTests; these test its rockets and rules.
public class TankTests : GameTest
{
	// A tank at x: rocket launcher (child 0, off until the tank sees the helicopter), bar, explosion.
	static (GameObject tank, Animator anim, TankHitAnimation hp, Tank_Activate_OnDetecting_Player act, TankRocketController pool, SpriteRenderer bar, GameObject boom, GameObject coin) Tank(float x)
	{
		Scene.Info(); Scene.MainCamera();
		var tank = Scene.Make("Tank", tag: "Enemy").At(x, -3);
		var rocket = Scene.Make("TankRocket", active: false);
		rocket.Add<SpriteRenderer>(); rocket.Add<AudioSource>();
		rocket.Add<BoxCollider2D>(c => { c.isTrigger = true; c.size = new Vector2(0.3f, 0.3f); });
		var hit = Scene.Make("RocketHit", rocket); hit.Add<AudioSource>(); hit.Add<TankRocketHitDeactivate>();
		rocket.Add<TankRocketMovement>(m => { m.newRocketSpeed = 4; m.HitAnimation = hit; });
		var launcher = Scene.Make("TankRocketPos", tank, active: false).At(x, -2.5f);
		launcher.transform.rotation = Quaternion.Euler(0, 0, 30);
		var pool = launcher.Add<TankRocketController>(c => { c.Max_Rockets = 2; c.Rocket = rocket; c._parent = tank; });
		tank.Add<AudioSource>(); var anim = tank.Add<Animator>();
		tank.Add<BoxCollider2D>(c => { c.isTrigger = true; c.size = new Vector2(2, 1); });
		var bar = Scene.Make("HealthBar", tank).Add<SpriteRenderer>();
		var boom = Scene.Make("TankExplosion", tank); boom.Add<AudioSource>(); boom.Add<TankExplossionDeactivate>(e => e.Tank = tank);
		var coin = Scene.Make("TankCoins");
		var hp = tank.Add<TankHitAnimation>(t => { t.Coin = coin; t.Tank_Explossion = boom; t.HealthBar = bar.gameObject; });
		var act = tank.Add<Tank_Activate_OnDetecting_Player>();
		return (tank, anim, hp, act, pool, bar, boom, coin);
	}

	[Fact]
	public void A_tank_in_range_fires_a_rocket_that_climbs_and_curves_onto_the_helicopter()
	{
		// The tank at x 5 with the helicopter at (-2,-1.2) is close enough that two frames set
		// Activate, and the full-health bar reads green.
		var t = Tank(5);
		Heli(-2, -1.2f);
		Scene.Load();
		Host.Frames(2);
		Assert.True(t.anim.GetBool("Activate"));
		Assert.Equal("green", Hue(t.bar));
		var rocket = t.pool._list[0];
		var move = rocket.GetComponent<TankRocketMovement>();

		// The rocket read from _list[0] is the one that flies: above y 0.5 after 1.2 s, and after
		// 3 s in all it has stopped, hidden its sprite and shown its hit.
		t.act.Fire();
		Assert.True(t.anim.GetBool("flame"));
		Host.Seconds(1.2f);
		Assert.True(rocket.transform.position.y > 0.5f);
		Host.Seconds(1.8f);
		Assert.Equal(0, move.RocketSpeed);
		Assert.False(rocket.GetComponent<SpriteRenderer>().enabled);
		Assert.True(move.HitAnimation.activeSelf);

		// Ending the hit puts the rocket back inactive in the list, so the pool again holds
		// Max_Rockets.
		move.HitAnimation.GetComponent<TankRocketHitDeactivate>().Reset_TankRocket();
		Assert.False(rocket.activeSelf);
		Assert.Contains(rocket, t.pool._list);
		Assert.Equal(t.pool.Max_Rockets, t.pool._list.Count);
	}

	[Fact]
	public void Fires_only_within_7_of_the_camera_launcher_off_beyond_8()
	{
		// At x 7.5 with the camera at 0 the tank is past the 7 limit, so Fire does nothing and the
		// launcher, built inactive, stays off.
		var t = Tank(7.5f);
		Scene.Load();
		Host.Frames(2);
		t.act.Fire();
		Assert.False(t.pool.gameObject.activeSelf);
		Assert.False(t.anim.GetBool("flame"));

		// With the camera at 1 the distance is 6.5, inside the limit, so the launcher switches on;
		// at -1 it is 8.5, beyond 8, which turns the launcher off and clears Activate within one
		// frame.
		Camera.main.transform.position = new Vector3(1, 0, 0);
		Host.Frames(2);
		Assert.True(t.pool.gameObject.activeSelf);
		Camera.main.transform.position = new Vector3(-1, 0, 0);
		Host.Frame();
		Assert.False(t.pool.gameObject.activeSelf);
		Assert.False(t.anim.GetBool("Activate"));
	}

	[Fact]
	public void Pause_holds_tank_and_rocket_sound_switch_silences_them_off_view_returns()
	{
		var t = Tank(5);
		Scene.Load();
		Host.Frames(2);
		var rocket = t.pool._list[0];
		t.act.Fire();
		Host.Frame();
		Communication.pause = true;
		MenuButtonFuntion.Sound_Effects = false;
		var at = rocket.transform.position;
		Host.Frames(10);
		Assert.Equal(at, rocket.transform.position);
		Assert.Equal(0, t.anim.speed);
		Assert.False(rocket.GetComponent<AudioSource>().isPlaying);
		Assert.False(t.tank.GetComponent<AudioSource>().isPlaying);

		// Rocket sound returns within a frame even while paused, but the tank's own sound waits
		// until play resumes.
		MenuButtonFuntion.Sound_Effects = true;
		Host.Frame();
		Assert.True(rocket.GetComponent<AudioSource>().isPlaying);
		Communication.pause = false;
		Host.Frame();
		Assert.True(t.tank.GetComponent<AudioSource>().isPlaying);
		// With no helicopter in this scene the rocket hits nothing, yet within 5 s it is back in
		// the pool.
		Host.Seconds(5);
		Assert.False(rocket.activeSelf);
		Assert.Contains(rocket, t.pool._list);
	}

	/// <summary>
	/// Each row is the health left on a 100-health tank: 80 and 70 leave a yellow bar, bomb3 leaves
	/// 0 and a red bar, and the Helicopter row fires nothing but moves the helicopter onto the
	/// tank.
	/// </summary>
	[Theory]
	[InlineData("HeliBomb", 80, "yellow")]
	[InlineData("HeliBomb2", 70, "yellow")]
	[InlineData("bomb3", 0, "red")]
	[InlineData("Helicopter", 75, "yellow")]
	public void Each_weapon_takes_its_damage_from_the_tank(string tag, float health, string hue)
	{
		var t = Tank(2);
		var heli = Heli(-5, 3);
		var gun = Gun(tag, 2);
		Scene.Load();
		Host.Frame();
		if (tag == "Helicopter") heli.At(2, -2.8f); else gun.Get_Bullets();
		Host.Frames(60);
		Assert.Equal(health, t.hp.Total_Enemy_Health);
		Assert.Equal(hue, Hue(t.bar));
		Assert.Equal(health == 0, t.boom.activeSelf && t.coin.activeSelf);
	}

	[Fact]
	public void A_destroyed_tank_counts_once_for_the_ten_tanks_achievement()
	{
		var t = Tank(2);
		var gun = Gun("bomb3", 2);
		Scene.Load();
		Host.Frame();
		gun.Get_Bullets();
		Host.Frames(60);
		Assert.True(t.boom.activeSelf);
		// achive_7_tank_count is static, so it keeps counting across resets of the same tank.
		Assert.Equal(1, Achivement.achive_7_tank_count);

		// ResetTank and reactivating the tank restore 100 health, so a second kill raises the
		// count to 2.
		t.boom.GetComponent<TankExplossionDeactivate>().ResetTank();
		t.tank.SetActive(true);
		Assert.Equal(100, t.hp.Total_Enemy_Health);
		gun.Get_Bullets();
		Host.Frames(60);
		Assert.Equal(2, Achivement.achive_7_tank_count);
	}

	[Fact]
	public void Older_set_pack_pool_and_controller_send_a_rocket_onto_the_helicopter()
	{
		Scene.MainCamera();
		Heli(0, 1);
		Scene.Make("TankRocket_Pos").At(0, -3);
		var rocket = Scene.Make("OldTankRocket", active: false);
		rocket.Add<BoxCollider2D>(c => c.size = new Vector2(0.3f, 0.3f));
		var hit = Scene.Make("Hit", rocket);
		rocket.Add<Tank_movement>(m => { m.newTank_Speed = 5; m.HitAnimation = hit; });
		var pack = Scene.Make("TankRocketPack").Add<TankRocket_Pack>(p => p.TankRocket = rocket);
		Scene.Make("TankFire").Add<Tank_Controller>(c => c.ObjectTime = 0.5f);
		Scene.Load();
		Host.Frame();
		// After one frame the pack holds ten rocket copies as children; with ObjectTime 0.5 the
		// first is active at 0.5 s and a second later has stopped below the helicopter with its
		// hit shown.
		Assert.Equal(10, pack.transform.childCount);
		var first = pack.transform.GetChild(0).gameObject;

		Host.Seconds(0.5f);
		Assert.True(first.activeSelf);
		Host.Seconds(1);
		Assert.Equal(0, first.GetComponent<Tank_movement>().Tank_Speed);
		Assert.True(first.GetComponent<Tank_movement>().HitAnimation.activeSelf);
	}
}

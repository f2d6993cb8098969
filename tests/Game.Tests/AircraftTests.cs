/*
 * Checks the enemy aircraft in a built scene. Build makes a hidden aircraft with a health bar, a
 * coin object, a gun holding a pool of three bullets, and a spawner timed to one second. Each test
 * then advances the host clock and reads positions, animator flags, the gun's pool and the scores.
 * The fields keep what Build made so tests can reach it after Scene.Load. The last test builds its
 * own scene for one launched missile.
 */
using UnityEngine;
using Xunit;
using static TestParts;

public class AircraftTests : GameTest
{
	GameObject heli, plane, bar, coins;
	Aircraft_movement move;
	Aircraft_BulletController gun;

	// One aircraft that the spawner sends from (6,3) after 1 s; its gun shoots at the helicopter.
	void Build(float health = 50)
	{
		// health becomes AirCraft_Health in the game information; the first test expects
		// Total_Enemy_Health to equal it each time the aircraft appears, and the damage theory
		// passes 30.
		Scene.Info(i => i.AirCraft_Health = health);
		Scene.MainCamera();
		heli = Heli(-5, 0);
		// The bullet template is inactive and tagged EnemyBullet, so a shot in flight can be found
		// by that tag while the pooled inactive ones are not.
		var bullet = Scene.Make("AircraftBullet", tag: "EnemyBullet", active: false);
		bullet.Add<Animator>();
		bullet.Add<BoxCollider2D>(c => { c.isTrigger = true; c.size = new Vector2(0.2f, 0.2f); });
		bullet.Add<Aircraft_BulletMovement>(m => { m.newBulletSpeed = 6; m.heli = heli; m.Angel = 30; });
		coins = Scene.Make("Coins");
		plane = Scene.Make("Aircraft", active: false);
		plane.Add<AudioSource>();
		plane.Add<SpriteRenderer>();
		plane.Add<Animator>();
		plane.Add<BoxCollider2D>(c => { c.isTrigger = true; c.size = new Vector2(1.5f, 0.6f); });
		// Guns is the first object made under the plane, so it is the plane's child 0, which the
		// kill test expects hidden.
		gun = Scene.Make("Gun", Scene.Make("Guns", plane)).Add<Aircraft_BulletController>(g => { g.Max_Bullets = 3; g.Bullet = bullet; g.ObjectTime = 1; });
		Scene.Make("Explosion", plane).Add<AudioSource>();
		bar = Scene.Make("Bar", plane);
		bar.Add<SpriteRenderer>();
		move = plane.Add<Aircraft_movement>(m => { m.Coins = coins; m._Parent = Scene.Make("Spawn").At(6, 3); m.HealthBar = bar; });
		Scene.Make("Aircrafts").Add<Aircraft_Controller>(c => c.Aircraft = new[] { plane });
		Aircraft_Controller.Aircraft_timer = 1;
		Scene.Load();
	}

	[Fact]
	public void An_aircraft_comes_dives_shoots_the_helicopter_and_its_kill_scores_10()
	{
		Build();
		Host.Seconds(1.1f);
		Assert.True(plane.activeSelf);
		Assert.False(Aircraft_Controller.Activate_timer);
		Assert.Equal(50, move.Total_Enemy_Health);
		Host.Seconds(0.3f);
		// Sent from (6,3), the plane must be 0.2 to 1 to the left and 3 to 3.4 lower 0.3 s later,
		// so it is diving.
		Assert.InRange(plane.transform.position.y, -0.4f, 0);
		Assert.InRange(plane.transform.position.x, 5, 5.8f);
		Assert.True(plane.GetComponent<AudioSource>().isPlaying);

		Host.Seconds(0.8f);
		var shot = GameObject.FindGameObjectWithTag("EnemyBullet");
		Assert.True(plane.GetComponent<Animator>().GetBool("fire"));
		Host.Seconds(1.5f);
		Assert.True(shot.GetComponent<Animator>().GetBool("hit"));
		shot.GetComponent<Aircraft_BulletMovement>().ResetHeliBullets();
		Assert.False(shot.activeSelf);
		Assert.Contains(shot, gun._list);

		// A bomb3 hit placed 1.2 to the left of the plane must take all 50 health within five
		// frames.
		Shoot("bomb3", plane.transform.position - new Vector3(1.2f, 0, 0));
		Host.Frames(5);
		Assert.Equal(0, move.Total_Enemy_Health);
		Assert.True(coins.activeSelf && plane.GetComponent<Animator>().GetBool("active"));
		Assert.False(plane.GetComponent<SpriteRenderer>().enabled);
		Assert.False(plane.transform.GetChild(0).gameObject.activeSelf);
		move.Reset_Aircraft();
		var info = GameInformation.InfoControl;
		// Score 10 and both kill counters at 1 are read only after Reset_Aircraft, the same call
		// after which the plane is hidden.
		Assert.Equal((10, 1, 1), (info.Score, info.EnemiesKilled, info.Total_EnemiesKilled));
		Assert.False(plane.activeSelf);
		Host.Seconds(1.1f);
		Assert.True(plane.activeSelf);
		Assert.Equal(50, move.Total_Enemy_Health);
	}

	[Theory]
	[InlineData("HeliBullet", 25, "0 1")]
	[InlineData("HeliBomb", 10, "1 0.92")]
	[InlineData("HeliBomb2", 30, "0 1")] // not an aircraft's concern
	[InlineData("Helicopter", 0, "1 0")]
	[InlineData("bomb3", 0, "1 0")]
	public void Each_hit_takes_its_damage_and_the_bar_turns_colour(string tag, float health, string colour)
	{
		// From 30 health: HeliBullet leaves 25 (about 83%), HeliBomb leaves 10 (about 33%, its
		// colour string starting with the red and green of Unity's yellow), HeliBomb2 does
		// nothing, and Helicopter or bomb3 leave 0.
		Build(30);
		Host.Seconds(1.3f);
		Shoot(tag, plane.transform.position - new Vector3(1.2f, 0, 0));
		Host.Frames(5);
		Assert.Equal(health, move.Total_Enemy_Health);
		Assert.Equal(colour, Colour(bar));
	}

	[Theory]
	[InlineData(true, false)]
	[InlineData(false, true)]
	public void No_aircraft_comes_while_paused_or_with_a_boss(bool pause, bool boss)
	{
		Build();
		Communication.pause = pause;
		M5_Enemy_Controller.boss = boss;
		Host.Seconds(2);
		Assert.False(plane.activeSelf);
	}

	[Fact]
	public void Pause_holds_the_aircraft_and_its_bullets_and_leaving_the_view_rearms_the_spawner()
	{
		Build();
		Host.Seconds(2.2f);
		// With the helicopter moved up, the shot is expected back in the gun's pool after 4.2 s
		// without any call to ResetHeliBullets.
		heli.transform.position = new Vector3(-5, 3, 0);
		var shot = GameObject.FindGameObjectWithTag("EnemyBullet");
		Communication.pause = true;
		Vector3 at = plane.transform.position, shotAt = shot.transform.position;
		Host.Seconds(2);
		Assert.Equal(at, plane.transform.position);
		Assert.Equal(shotAt, shot.transform.position);
		Assert.Equal(2, gun._list.Count);
		Assert.Equal(0, plane.GetComponent<Animator>().speed);
		Assert.False(plane.GetComponent<AudioSource>().isPlaying);
		Communication.pause = false;
		Host.Seconds(4.2f);
		Assert.Contains(shot, gun._list);
		Host.Seconds(8.3f);
		// After 8.3 s more the aircraft has left and Activate_timer is true again, so the spawner
		// brings it back 1.1 s later.
		Assert.False(plane.activeSelf);
		Assert.True(Aircraft_Controller.Activate_timer);
		Host.Seconds(1.1f);
		Assert.True(plane.activeSelf);
		Assert.Equal(3, gun.transform.childCount + GameObject.FindGameObjectsWithTag("EnemyBullet").Length); // no bullets beside the pool's own
	}

	[Fact]
	public void A_diving_aircraft_holds_in_pause_and_leaves_by_the_cameras_own_axes()
	{
		Build();
		Host.Seconds(1.04f);
		Communication.pause = true;
		var at = plane.transform.position;
		Host.Frames(5);
		Assert.Equal(at, plane.transform.position);
		Communication.pause = false;
		Camera.main.transform.position = new Vector3(0, -6, 0);
		Host.Frame();
		Assert.True(plane.activeSelf);
	}

	[Fact]
	public void Bullets_leave_by_the_cameras_own_axes_and_go_back_once()
	{
		Build();
		Host.Seconds(3.2f);
		Camera.main.transform.position = new Vector3(12, 0, 0);
		Host.Frame();
		Assert.Single(gun._list);
		Camera.main.transform.position = new Vector3(30, 20, 0); // both bounds passed at once
		Host.Frame();
		// Three distinct entries means each bullet went back once, not twice, even though it
		// passed both bounds in one frame.
		Assert.Equal(3, new System.Collections.Generic.HashSet<GameObject>(gun._list).Count);
	}

	[Fact]
	public void A_launched_missile_keeps_the_launchers_heading_then_turns_to_the_helicopter()
	{
		Scene.Info();
		Scene.MainCamera(12); // bounds by the camera's own axes
		Heli(-3, 0);
		var launcher = Scene.Make("Launcher").At(3, 0);
		var missile = Scene.Make("Missile", launcher, active: false);
		missile.Add<Animator>();
		missile.Add<BoxCollider2D>(c => { c.isTrigger = true; c.size = new Vector2(0.3f, 0.1f); });
		var m = missile.Add<Aircraft_Missile_Movement>(a => { a.newMissileSpeed = 8; a._Parent = launcher; });
		Scene.Load();
		missile.SetActive(true);
		missile.transform.parent = null;
		Host.Seconds(0.2f);
		// The launcher is at x 3 and the helicopter at x −3, so x beyond 4 after 0.2 s means the
		// missile first flew right, away from its target.
		Assert.True(missile.transform.position.x > 4);
		Host.Seconds(1);
		Assert.True(missile.GetComponent<Animator>().GetBool("hit"));
		Assert.Equal(0, m.MissileSpeed);
		m.ResetHeliMissiles();
		Assert.False(missile.activeSelf);
		Assert.Same(launcher.transform, missile.transform.parent);
	}
}

/*
 * Runs the SoldierBlue enemy through the frame loop. It covers activation within 7 of the camera,
 * disarming in pause and out of range, and turning to face the helicopter. It also covers firing a
 * pooled rocket by calling Fire_SoldierBlue directly, its return to the pool after a hit or a
 * miss, damage per weapon, and the kill that scores 5. Soldier builds everything one soldier needs
 * and returns it as a tuple. The last test covers the older pack and fire-event set.
 */
using UnityEngine;
using Xunit;
using static TestParts;

public class SoldierBlueTests : GameTest
{
	/// <summary>
	/// SB_Bullets_Active is static, so it is one value shared by every SoldierBlue detector, not a
	/// property of this soldier.
	/// </summary>
	static bool Armed { get { return SoldierBlue_Activate_OnDetecting_Player.SB_Bullets_Active; } }

	// The helicopter, then a soldier at x: launch point (child 0, aimed up and left), rockets, health.
	static (GameObject heli, GameObject soldier, SoldierBlue_RocketController pool, SoldierBlueExplossionActivate hp, SpriteRenderer bar, GameObject boom, GameObject coin) Soldier(float x, float hx, float hy, float health = 40)
	{
		Scene.Info(i => i.SoldierBlue_Health = health); Scene.MainCamera();
		var heli = Heli(hx, hy);
		var soldier = Scene.Make("SoldierBlue", tag: "Enemy").At(x, -3);
		Scene.Make("RocketPos", soldier).At(x - 0.3f, -2.5f).transform.rotation = Quaternion.Euler(0, 0, 45);
		var rocket = Scene.Make("SoldierBlueRocket", active: false);
		Scene.Make("Sprite", rocket).Add<SpriteRenderer>();
		var hit = Scene.Make("RocketHit", rocket); hit.Add<AudioSource>(); hit.Add<SoldierBlueHitDeactivate>();
		rocket.Add<AudioSource>();
		rocket.Add<BoxCollider2D>(c => { c.isTrigger = true; c.size = new Vector2(0.3f, 0.3f); });
		rocket.Add<SoldierBlue_RocketMovement>(m => { m.newRocketSpeed = 4; m.HitAnimation = hit; });
		soldier.Add<Animator>();
		soldier.Add<BoxCollider2D>(c => { c.isTrigger = true; c.size = new Vector2(1, 1); });
		// The pool's _Parent is a separate top-level object, so pooled rockets do not sit under
		// the soldier.
		var pool = soldier.Add<SoldierBlue_RocketController>(c => { c.Max_Rockets = 2; c._Parent = Scene.Make("SoldierBlueRockets"); c.Rocket = rocket; });
		soldier.Add<SoldierBlue_Activate_OnDetecting_Player>();
		var bar = Scene.Make("HealthBar", soldier).Add<SpriteRenderer>();
		var boom = Scene.Make("SoldierBlueExplosion", soldier); boom.Add<AudioSource>(); boom.Add<SoldierBlueExplossionDeactivate>(e => e.SoldierBlue = soldier);
		var coin = Scene.Make("SoldierBlueCoins");
		var hp = soldier.Add<SoldierBlueExplossionActivate>(s => { s.Coin = coin; s.SoldierBlue_Explossion = boom; s.HealthBar = bar.gameObject; });
		return (heli, soldier, pool, hp, bar, boom, coin);
	}

	[Fact]
	public void A_soldier_in_range_fires_a_rocket_onto_the_helicopter_and_bullets_kill_it()
	{
		var s = Soldier(5, 0, 2.2f, 30);
		var gun = Gun("HeliBullet", 6);
		Scene.Load();
		Host.Frame();
		var anim = s.soldier.GetComponent<Animator>();
		Assert.True(anim.GetBool("Activate"));
		Assert.True(Armed);
		Assert.Equal("green", Hue(s.bar));
		var rocket = s.pool._list[0];
		// Right after the call the flame flag is set but the rocket is still under _Parent; only 2
		// s later has it detached and hit the helicopter.
		s.pool.Fire_SoldierBlue();
		Assert.True(anim.GetBool("flame"));
		Assert.Same(s.pool._Parent.transform, rocket.transform.parent);
		Host.Seconds(2);
		var move = rocket.GetComponent<SoldierBlue_RocketMovement>();
		Assert.Equal(0, move.RocketSpeed);
		Assert.Null(rocket.transform.parent);
		Assert.True(move.HitAnimation.activeSelf);
		// Resetting hides the rocket and returns it to _list, which is back to Max_Rockets
		// entries.
		move.HitAnimation.GetComponent<SoldierBlueHitDeactivate>().Reset_SoldierBlueRocket();
		Assert.False(rocket.activeSelf);
		Assert.Contains(rocket, s.pool._list);
		Assert.Equal(s.pool.Max_Rockets, s.pool._list.Count);

		for (int i = 0; i < 4; i++) { gun.Get_Bullets(); Host.Frames(5); }
		Host.Frames(60);
		// Health 30 with the six-shot gun: four volleys leave 10 and a yellow bar, and two more
		// reach red with the explosion and coin.
		Assert.Equal(10, s.hp.Total_Enemy_Health);
		Assert.Equal("yellow", Hue(s.bar));
		for (int i = 0; i < 2; i++) { gun.Get_Bullets(); Host.Frames(5); }
		Host.Frames(60);
		Assert.Equal("red", Hue(s.bar));
		Assert.True(s.boom.activeSelf && s.coin.activeSelf);

		// Resetting the explosion is what scores the kill: 5 points and one on each kill counter.
		s.boom.GetComponent<SoldierBlueExplossionDeactivate>().ResetSoldierBlue();
		var g = GameInformation.InfoControl;
		Assert.Equal((5, 1, 1), (g.Score, g.EnemiesKilled, g.Total_EnemiesKilled));
		Assert.False(s.soldier.activeSelf);
	}

	[Fact]
	public void Active_within_7_unpaused_faces_the_helicopter_rocket_returns_off_view()
	{
		// With the soldier at 7.5, a camera at 0 gives a gap of 7.5, beyond 7, so it stays idle. A
		// camera at 1 gives 6.5 and activates it; a camera at -1 gives 8.5 and deactivates it.
		var s = Soldier(7.5f, -5, 3);
		Scene.Load();
		Host.Frame();
		var anim = s.soldier.GetComponent<Animator>();
		Assert.False(anim.GetBool("Activate"));
		Camera.main.transform.position = new Vector3(1, 0, 0);
		Host.Frame();
		Assert.True(anim.GetBool("Activate"));
		Assert.True(Armed);
		// Pause freezes the animator and clears the shared armed flag even while the soldier is in
		// range.
		Communication.pause = true;
		Host.Frame();
		Assert.Equal(0, anim.speed);
		Assert.False(Armed);
		Communication.pause = false;
		Camera.main.transform.position = new Vector3(-1, 0, 0);
		Host.Frame();
		Assert.False(anim.GetBool("Activate"));
		Assert.False(Armed);

		// Placing the helicopter right of the soldier turns it 180° about y. A rocket fired then
		// plays no sound and within 2 s has left view and returned to the pool.
		s.heli.At(12, 3);
		Camera.main.transform.position = new Vector3(1, 0, 0);
		MenuButtonFuntion.Sound_Effects = false;
		Host.Frame();
		Assert.Equal(Quaternion.Euler(0, 180, 0), s.soldier.transform.rotation);
		var rocket = s.pool._list[0];
		s.pool.Fire_SoldierBlue();
		Assert.False(rocket.GetComponent<AudioSource>().isPlaying);
		Host.Seconds(2);
		Assert.False(rocket.activeSelf);
		Assert.Contains(rocket, s.pool._list);
	}

	[Theory]
	[InlineData("HeliBomb", 20)]
	[InlineData("HeliBomb2", 10)]
	[InlineData("bomb3", 0)]
	[InlineData("Helicopter", 0)]
	public void Each_weapon_takes_its_damage_from_the_soldier(string tag, float health)
	{
		// From 40 health, HeliBomb costs 20 and HeliBomb2 costs 30. bomb3 or a helicopter ram at
		// (2,-2.8) kills, and only those cases show the explosion and coin.
		var s = Soldier(2, -5, 3);
		var gun = Gun(tag, 1);
		Scene.Load();
		Host.Frame();
		if (tag == "Helicopter") s.heli.At(2, -2.8f); else gun.Get_Bullets();
		Host.Frames(60);
		Assert.Equal(health, s.hp.Total_Enemy_Health);
		Assert.Equal(health == 0, s.boom.activeSelf && s.coin.activeSelf);
	}

	[Fact]
	public void Older_set_pack_pool_and_fire_event_send_a_rocket_onto_the_helicopter()
	{
		Scene.MainCamera();
		Heli(0, 1);
		Scene.Make("SoldierBlueRocket_Position").At(0, -3);
		var rocket = Scene.Make("OldSoldierBlueRocket", active: false);
		rocket.Add<BoxCollider2D>(c => c.size = new Vector2(0.3f, 0.3f));
		var hit = Scene.Make("Hit", rocket);
		rocket.Add<SoldierBlue_movement>(m => { m.newSoldierBlue_Speed = 5; m.HitAnimation = hit; });
		var pack = Scene.Make("SoldierBluePack").Add<SoldierBlue_Rocket_Pack>(p => p.SoldierBlueRocket = rocket);
		var fire = Scene.Make("SoldierBlueOld").Add<SoldierBlue_Controller>();
		Scene.Load();
		Host.Frame();
		// Ten copies of the template fill the pack on the first frame. fire activates the first at
		// once, and it stops at the helicopter at (0,1) within a second.
		Assert.Equal(10, pack.transform.childCount);
		var first = pack.transform.GetChild(0);
		fire.fire();
		Assert.True(first.gameObject.activeSelf);
		Host.Seconds(1);
		Assert.Equal(0, first.GetComponent<SoldierBlue_movement>().SoldierBlue_Speed);
		Assert.True(first.GetChild(0).gameObject.activeSelf);
	}
}

/*
 * Runs the SoldierArmy enemy through the frame loop. It covers facing the helicopter, firing
 * pooled rockets within 8 of the camera, and hiding the rocket holder in pause. It also covers
 * returning exploded or missed rockets to the pool, damage per weapon, and the kill that scores 5.
 * Soldier builds the helicopter and soldier and returns the parts the tests read. The last test
 * covers the older pack, pool and fire-event set.
 */
using UnityEngine;
using Xunit;
using static TestParts;

public class SoldierArmyTests : GameTest
{
	// The helicopter, then a soldier at x: launch point (child 0, aimed up and left), rocket holder, health.
	static (GameObject heli, GameObject soldier, SoldierArmyController pool, GameObject holder, SoldierExplossionActivate hp, SpriteRenderer bar, GameObject boom, GameObject coin) Soldier(float x, float hx, float hy, float health = 40)
	{
		Scene.Info(i => i.SoldierArmy_Health = health); Scene.MainCamera();
		var heli = Heli(hx, hy);
		var soldier = Scene.Make("SoldierArmy", tag: "Enemy").At(x, -3);
		// The soldier's child 0 is the launch point, turned 45° so rockets head up and left from
		// just left of the soldier.
		Scene.Make("RocketPos", soldier).At(x - 0.3f, -2.5f).transform.rotation = Quaternion.Euler(0, 0, 45);
		var holder = Scene.Make("SoldierArmyRockets", soldier, active: false);
		var rocket = Scene.Make("SoldierRocket", active: false);
		Scene.Make("Sprite", rocket).Add<SpriteRenderer>();
		var hit = Scene.Make("RocketHit", rocket); hit.Add<AudioSource>(); hit.Add<SoldierArmyHitDeactivate>();
		rocket.Add<AudioSource>();
		rocket.Add<BoxCollider2D>(c => { c.isTrigger = true; c.size = new Vector2(0.3f, 0.3f); });
		rocket.Add<SoldierArmyMovement>(m => { m.newRocketSpeed = 4; m.HitAnimation = hit; });
		soldier.Add<Animator>();
		soldier.Add<BoxCollider2D>(c => { c.isTrigger = true; c.size = new Vector2(1, 1); });
		// The pool keeps its rockets in _list under the holder, which starts hidden and is shown
		// when the soldier activates. Max_Rockets is 2 unless a test raises it before Scene.Load.
		var pool = soldier.Add<SoldierArmyController>(c => { c.Max_Rockets = 2; c._Parent = holder; c.Rocket = rocket; });
		soldier.Add<SoldierArmy_Activate_OnDetecting_Player>(a => a.SoldierArmyRockets = holder);
		var bar = Scene.Make("HealthBar", soldier).Add<SpriteRenderer>();
		var boom = Scene.Make("SoldierExplosion", soldier); boom.Add<AudioSource>(); boom.Add<SoldierArmyDeactivated>(e => e.SoldierArmy = soldier);
		var coin = Scene.Make("SoldierCoins");
		var hp = soldier.Add<SoldierExplossionActivate>(s => { s.Coin = coin; s.SoldierArmy_Explossion = boom; s.HealthBar = bar.gameObject; });
		return (heli, soldier, pool, holder, hp, bar, boom, coin);
	}

	[Fact]
	public void A_soldier_in_range_fires_a_rocket_onto_the_helicopter_and_bullets_kill_it()
	{
		// The helicopter at (0,2.2) is up and left of the soldier at x 5, in the rocket's path.
		// With health 30 and a six-shot HeliBullet gun, four volleys leave 10 and six kill.
		var s = Soldier(5, 0, 2.2f, 30);
		s.pool.Max_Rockets = 3;
		var gun = Gun("HeliBullet", 6);
		Scene.Load();
		Host.Frame();
		var anim = s.soldier.GetComponent<Animator>();
		Assert.True(anim.GetBool("Activate"));
		Assert.True(s.holder.activeSelf);
		Assert.Equal("green", Hue(s.bar));
		var rocket = s.pool._list[0];
		Host.Seconds(1);
		Assert.True(anim.GetBool("flame"));
		Assert.True(rocket.activeSelf);
		Host.Seconds(2);
		var move = rocket.GetComponent<SoldierArmyMovement>();
		Assert.Equal(0, move.RocketSpeed);
		Assert.Null(rocket.transform.parent);
		Assert.True(move.HitAnimation.activeSelf);
		// Resetting from the hit object hides the rocket and puts it back both in _list and under
		// the holder.
		move.HitAnimation.GetComponent<SoldierArmyHitDeactivate>().Reset_SoldierArmyRocket();
		Assert.False(rocket.activeSelf);
		Assert.Contains(rocket, s.pool._list);
		Assert.Equal(2, s.pool._list.Count);
		Assert.Same(s.holder.transform, rocket.transform.parent);

		for (int i = 0; i < 4; i++) { gun.Get_Bullets(); Host.Frames(5); }
		Host.Frames(60);
		Assert.Equal(10, s.hp.Total_Enemy_Health);
		Assert.Equal("yellow", Hue(s.bar));
		for (int i = 0; i < 2; i++) { gun.Get_Bullets(); Host.Frames(5); }
		Host.Frames(60);
		Assert.Equal("red", Hue(s.bar));
		Assert.True(s.boom.activeSelf && s.coin.activeSelf);

		// Score and kill counts only change when the explosion resets, and a soldier is worth 5.
		s.boom.GetComponent<SoldierArmyDeactivated>().ResetSoldierArmy();
		var g = GameInformation.InfoControl;
		Assert.Equal((5, 1, 1), (g.Score, g.EnemiesKilled, g.Total_EnemiesKilled));
		Assert.False(s.soldier.activeSelf);
	}

	[Fact]
	public void Faces_the_helicopter_fires_within_8_hides_rockets_in_pause_loses_them_off_view()
	{
		// With the camera at 0, the soldier at 9 is beyond 8, so it stays idle with its full pool
		// of 2. Moving the camera to 2 brings the gap to 7.
		var s = Soldier(9, -5, 3);
		Scene.Load();
		Host.Seconds(1.5f);
		var anim = s.soldier.GetComponent<Animator>();
		Assert.False(anim.GetBool("Activate"));
		Assert.Equal(2, s.pool._list.Count);

		MenuButtonFuntion.Sound_Effects = false;
		// With the helicopter moved right of the soldier, the soldier turns 180° about y to face
		// it and fires at once, silently because sound effects are off.
		s.heli.At(12, 3);
		Camera.main.transform.position = new Vector3(2, 0, 0);
		Host.Frame();
		var rocket = s.holder.transform.GetChild(0).gameObject;
		Assert.Equal(Quaternion.Euler(0, 180, 0), s.soldier.transform.rotation);
		Assert.True(anim.GetBool("Activate"));
		Assert.True(rocket.activeSelf);
		Assert.False(rocket.GetComponent<AudioSource>().isPlaying);

		// Pausing hides the holder while one rocket is still out, so _list holds a single entry.
		// After unpausing, the rocket shows again, and 3 s later it has left view and returned to
		// the pool.
		Communication.pause = true;
		Host.Seconds(2);
		Assert.Equal(0, anim.speed);
		Assert.False(s.holder.activeSelf);
		Assert.Single(s.pool._list);

		Communication.pause = false;
		Host.Frame();
		Assert.True(rocket.activeInHierarchy);
		Host.Seconds(3);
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
		// From 40 health, HeliBomb costs 20 and HeliBomb2 costs 30, while bomb3 and a helicopter
		// ram at (2,-2.8) both kill outright.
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
		Scene.Make("SoldierArmy_Rocket_Position").At(0, -3);
		var rocket = Scene.Make("OldSoldierRocket", active: false);
		rocket.Add<BoxCollider2D>(c => c.size = new Vector2(0.3f, 0.3f));
		var hit = Scene.Make("Hit", rocket);
		rocket.Add<SoldierArmy_movement>(m => m.HitAnimation = hit);
		var pack = Scene.Make("SoldierArmyPack").Add<SoldierArmy_Rocket_Pack>(p => p.SoldierArmyRocket = rocket);
		var fire = Scene.Make("SoldierArmyOld").Add<SoldierArmy_Controller>();
		Scene.Load();
		Host.Frame();
		// The pack makes ten rocket copies on the first frame. s_a_fire activates the first copy
		// at once, and within a second it stops at the helicopter at (0,1) with its hit showing.
		Assert.Equal(10, pack.transform.childCount);
		var first = pack.transform.GetChild(0);

		fire.s_a_fire();
		Assert.True(first.gameObject.activeSelf);
		Host.Seconds(1);
		Assert.Equal(0, first.GetComponent<SoldierArmy_movement>().SoldierArmyRocket_Speed);
		Assert.True(first.GetChild(0).gameObject.activeSelf);
	}
}

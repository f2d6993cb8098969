/*
 * Exercises the Ship2 enemy through the frame loop. It covers arming within 6 of the camera and
 * disarming past 10 or in pause, and the gun sending a pooled bullet onto the helicopter. It also
 * covers that bullet's hit and return, damage per weapon, and the explosion that scores 20. Ship
 * builds the ship, its gun pool and its health part and returns them as a tuple. Each test adds
 * its helicopter or gun before calling Scene.Load.
 */
using UnityEngine;
using Xunit;
using static TestParts;

public class Ship2Tests : GameTest
{
	// A ship at x: its gun (15 bullets laid under it, aimed up and left), and its health part.
	static (GameObject ship, Ship2ExplossionActivate hp, GameObject[] bullets, SpriteRenderer bar, GameObject boom, GameObject coin) Ship(float x, float health = 100)
	{
		Scene.Info(i => i.Ship2_Health = health); Scene.MainCamera();
		var ship = Scene.Make("Ship2", tag: "Enemy").At(x, -3);
		ship.Add<Animator>();
		ship.Add<Ship2_Activate_OnDetecting_Player>();
		var gun = Scene.Make("Ship2Gun", ship).At(x, -2.5f);
		gun.transform.rotation = Quaternion.Euler(0, 0, 150);
		var bullets = new GameObject[15];
		for (int i = 0; i < 15; i++)
		{
			var b = bullets[i] = Scene.Make("Ship2Bullet", gun);
			// Each bullet gets its three Ball children first, so the Hit object becomes child 3;
			// the first test reaches it by that index.
			for (int k = 0; k < 3; k++) Scene.Make("Ball", b).Add<SpriteRenderer>();
			Scene.Make("Hit", b).Add<Ship2_Bullet_1_hit_deactivate>();
			b.Add<Animator>(); b.Add<AudioSource>();
			b.Add<BoxCollider2D>(c => { c.isTrigger = true; c.size = new Vector2(0.3f, 0.3f); });
			b.Add<Ship2BulletMovement>(m => { m.newBulletSpeed = 5; m.Ship2Bullets_Parent = gun; });
		}
		gun.Add<Ship2BulletController>(c => { c.Obj_timer = 0.5f; c.Bullets = bullets; });
		var part = Scene.Make("Ship2Health", ship, "Enemy");
		part.Add<AudioSource>();
		part.Add<BoxCollider2D>(c => { c.isTrigger = true; c.size = new Vector2(2, 1); });
		var bar = Scene.Make("HealthBar", part).Add<SpriteRenderer>();
		var boom = Scene.Make("Ship2Explosion", part); boom.Add<AudioSource>(); boom.Add<Ship2ExplossionDeactivate>(e => e.Ship2 = ship);
		var coin = Scene.Make("Ship2Coins");
		// The only collider on the ship is this 2 by 1 trigger on the health part, which also
		// holds the health script and its audio.
		var hp = part.Add<Ship2ExplossionActivate>(s => { s.Coin = coin; s.Ship2_Explossion = boom; s.HealthBar = bar.gameObject; });
		return (ship, hp, bullets, bar, boom, coin);
	}

	[Fact]
	public void A_ship_in_range_shoots_the_helicopter_and_bullets_kill_it()
	{
		var s = Ship(4, 30);
		Heli(-2, 1);
		// With a six-shot HeliBullet gun, four volleys take 30 health down to 10, so each volley
		// costs 5 here and six volleys finish the ship.
		var gun = Gun("HeliBullet", 6);
		Scene.Load();
		Host.Frame();
		Assert.True(Ship2_Activate_OnDetecting_Player.Bullets_Active);
		Assert.Equal("green", Hue(s.bar));
		var b = s.bullets[0];
		Host.Seconds(0.5f);
		Assert.Null(b.transform.parent);
		Camera.main.transform.position = new Vector3(0, -3, 0); // x is judged against the camera's x
		Host.Seconds(1.5f);
		Assert.Equal(0, b.GetComponent<Ship2BulletMovement>().BulletSpeed);
		Assert.True(b.GetComponent<Animator>().GetBool("hit"));
		Assert.False(b.transform.GetChild(0).GetComponent<SpriteRenderer>().enabled);
		// Resetting from the Hit object hides the bullet and puts it back under the gun, which is
		// the ship's child 0.
		b.transform.GetChild(3).GetComponent<Ship2_Bullet_1_hit_deactivate>().Reset_Ship2Bullet();
		Assert.False(b.activeSelf);
		Assert.Same(s.ship.transform.GetChild(0), b.transform.parent);

		for (int i = 0; i < 4; i++) { gun.Get_Bullets(); Host.Frames(5); }
		Host.Frames(60);
		Assert.Equal(10, s.hp.Total_Enemy_Health);
		Assert.Equal("yellow", Hue(s.bar));
		for (int i = 0; i < 2; i++) { gun.Get_Bullets(); Host.Frames(5); }
		Host.Frames(60);
		Assert.Equal("red", Hue(s.bar));
		Assert.True(s.boom.activeSelf && s.coin.activeSelf);

		s.boom.GetComponent<Ship2ExplossionDeactivate>().ResetShip2();
		var g = GameInformation.InfoControl;
		Assert.Equal((20, 1, 1), (g.Score, g.EnemiesKilled, g.Total_EnemiesKilled));
		Assert.False(s.ship.activeSelf);
	}

	[Fact]
	public void Armed_within_6_of_the_camera_held_in_pause_disarmed_beyond_10()
	{
		// At x 7 the ship is 7 from the camera at 0, beyond 6, so it stays unarmed. Moving it to x
		// 5 arms it, and the 0.5 s timer then fires bullet 0.
		var s = Ship(7);
		Scene.Load();
		Host.Seconds(1);
		Assert.False(Ship2_Activate_OnDetecting_Player.Bullets_Active);
		Assert.False(s.bullets[0].activeSelf);

		s.ship.transform.position = new Vector3(5, -3, 0);
		Host.Seconds(0.6f);
		var b = s.bullets[0];
		Assert.True(b.activeSelf);
		// The pause must stop the animator, hold the flying bullet still, fire no second bullet
		// and leave the health part's audio silent.
		Communication.pause = true;
		MenuButtonFuntion.Sound_Effects = false;
		var at = b.transform.position;
		Host.Seconds(1);
		Assert.False(Ship2_Activate_OnDetecting_Player.Bullets_Active);
		Assert.Equal(0, s.ship.GetComponent<Animator>().speed);
		Assert.Equal(at, b.transform.position);
		Assert.False(s.bullets[1].activeSelf);
		Assert.False(s.hp.GetComponent<AudioSource>().isPlaying);

		Communication.pause = false;
		// At x 11 the ship is past 10 from the camera, which disarms it and clears Activate;
		// within 5 s the bullet in flight is inactive.
		s.ship.transform.position = new Vector3(11, -3, 0);
		Host.Seconds(5);
		Assert.False(Ship2_Activate_OnDetecting_Player.Bullets_Active);
		Assert.False(s.ship.GetComponent<Animator>().GetBool("Activate"));
		Assert.False(b.activeSelf);
	}

	[Theory]
	[InlineData("HeliBomb", 80)]
	[InlineData("HeliBomb2", 70)]
	[InlineData("bomb3", 0)]
	[InlineData("Helicopter", 75)]
	public void Each_weapon_takes_its_damage_from_the_ship(string tag, float health)
	{
		var s = Ship(2);
		// The helicopter starts at (-5,3), clear of the ship. For the Helicopter tag it is moved
		// onto the ship at (2,-2.8) to ram it.
		var heli = Heli(-5, 3);
		var gun = Gun(tag, 1);
		Scene.Load();
		Host.Frame();
		if (tag == "Helicopter") heli.At(2, -2.8f); else gun.Get_Bullets();
		Host.Frames(60);
		// From 100 health, HeliBomb costs 20, HeliBomb2 costs 30 and Helicopter costs 25. Only
		// bomb3 takes all of it, which is the only case that explodes.
		Assert.Equal(health, s.hp.Total_Enemy_Health);
		Assert.Equal(health == 0, s.boom.activeSelf && s.coin.activeSelf);
	}

	[Fact]
	public void Older_set_pack_pool_and_controller_send_a_bullet_onto_the_helicopter()
	{
		Scene.MainCamera();
		Heli(0, 1);
		Scene.Make("Ship2_Gun_Pos1").At(0, -3).transform.rotation = Quaternion.Euler(0, 0, 90);
		var bullet = Scene.Make("OldShip2Bullet", active: false);
		bullet.Add<BoxCollider2D>(c => c.size = new Vector2(0.3f, 0.3f));
		var hits = new GameObject[3];
		for (int i = 0; i < 3; i++) hits[i] = Scene.Make("Hit", bullet);
		bullet.Add<Ship2_Bullet_1_Movement>(m => { m.Ship2_Bullet_1_newSpeed = 5; m.HitAnimation1 = hits[0]; m.HitAnimation2 = hits[1]; m.HitAnimation3 = hits[2]; });
		var pack = Scene.Make("Ship2BulletPack").Add<Ship2_Bullet_Pack1>(p => p.Ship2_Bullet_1 = bullet);
		Scene.Make("Ship2Fire").Add<Ship2_Bullet_1_Controller>(c => c.ObjectTime = 0.5f);
		Scene.Load();
		Host.Frame();
		// The pack fills itself with ten bullet copies on the first frame. The controller fires
		// the first copy after 0.5 s, and a second later it has stopped with all three hit
		// animations on.
		Assert.Equal(10, pack.transform.childCount);
		var first = pack.transform.GetChild(0);

		Host.Seconds(0.5f);
		Assert.True(first.gameObject.activeSelf);
		Host.Seconds(1);
		Assert.Equal(0, first.GetComponent<Ship2_Bullet_1_Movement>().Ship2_Bullet_1_Speed);
		for (int i = 0; i < 3; i++) Assert.True(first.GetChild(i).gameObject.activeSelf);
	}
}

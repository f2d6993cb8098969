using UnityEngine;
using Xunit;
using static TestParts;

public class AirGunTests : GameTest
{
	GameObject body, gun, bar, boom, coin;
	AirGunBulletController pool;

	// An air gun at (2,-3) looking up-left along its detection line, the helicopter at (-2,heliY).
	void Build(float heliY = 1, float camX = 0)
	{
		// At 40 health and 8 per helicopter bullet, one bullet leaves 32, as the data below
		// expects.
		Scene.Info(i => { i.AirGun_Health = 40; i.Heli_Bullet_Damage = 8; });
		Scene.MainCamera(camX);
		Heli(-2, heliY, playerLayer: true);
		var bullet = Scene.Make("AirGunBullet", tag: "EnemyBullet", active: false);
		bullet.Add<AudioSource>();
		bullet.Add<Animator>();
		bullet.Add<BoxCollider2D>(c => { c.isTrigger = true; c.size = new Vector2(0.2f, 0.2f); });
		bullet.Add<AirGunBulletMovement>(m => m.newBulletSpeed = 5);
		body = Scene.Make("AirGun").At(2, -3);
		body.Add<Animator>();
		body.Add<AudioSource>();
		body.Add<BoxCollider2D>();
		gun = Scene.Make("Gun", body, active: false).At(2, -3);
		// A rotation of 135 degrees points the gun up-left, along its detection line.
		gun.transform.rotation = Quaternion.Euler(0, 0, 135);
		// The pool holds three bullets, so after the first shot two are left.
		pool = gun.Add<AirGunBulletController>(c => { c.Max_Bullets = 3; c.Bullet = bullet; c._Parent = gun; });
		bar = Scene.Make("Bar", body);
		bar.Add<SpriteRenderer>();
		boom = Scene.Make("Boom", body);
		boom.Add<AudioSource>();
		boom.Add<AirGun_Explossion>(e => e.AirGun = body);
		coin = Scene.Make("Coins");
		body.Add<AirGun_Explossion_activate>(a => { a.Coin = coin; a.AirGun_Explossion = boom; a.HealthBar = bar; });
		body.Add<AirGun_Activate_OnDetecting_Player>(d =>
		{
			d.AirGunBulletController = gun;
			// The line runs from (2,-3) to (-4,3). A helicopter at (-2,1) lies on it, while one at
			// (-2,4) does not.
			d.Start = Scene.Make("From", body).At(2, -3).transform;
			d.End = Scene.Make("To", body).At(-4, 3).transform;
		});
		Scene.Load();
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void The_gun_sees_the_helicopter_shoots_it_and_dies_to_a_bomb3_for_10_points(bool sound)
	{
		MenuButtonFuntion.Sound_Effects = sound;
		Build();
		Host.Seconds(1.1f);
		Assert.True(body.GetComponent<Animator>().GetBool("Activate"));
		var shot = GameObject.FindGameObjectWithTag("EnemyBullet");
		Assert.Equal(2, pool._list.Count);
		Assert.Equal(sound, shot.GetComponent<AudioSource>().isPlaying);
		Camera.main.transform.position = new Vector3(0, -4, 0); // x is judged against the camera's x
		Host.Seconds(1);
		Assert.True(shot.GetComponent<Animator>().GetBool("hit"));
		Assert.Equal(sound ? 1 : 0, shot.GetComponent<AudioSource>().oneShots);
		var at = shot.transform.position;
		Host.Frame();
		// A bullet that has hit stays where it is until it is reset.
		Assert.Equal(at, shot.transform.position);
		shot.GetComponent<AirGunBulletMovement>().ResetAirGunBullets();
		Assert.False(shot.activeSelf);
		// Resetting deactivates the bullet and puts it back in the pool's list.
		Assert.Contains(shot, pool._list);

		Assert.Equal(40, body.GetComponent<AirGun_Explossion_activate>().Total_Enemy_Health);
		Assert.Equal("0 1", Colour(bar));
		Shoot("bomb3", 0, -3);
		Host.Seconds(0.4f);
		Assert.Equal(0, body.GetComponent<AirGun_Explossion_activate>().Total_Enemy_Health);
		Assert.Equal("1 0", Colour(bar));
		Assert.True(boom.activeSelf && coin.activeSelf);
		boom.GetComponent<AirGun_Explossion>().reset_AirGun();
		var info = GameInformation.InfoControl;
		// One bomb3 kill gives 10 points and adds one to both kill counters.
		Assert.Equal((10, 1, 1), (info.Score, info.EnemiesKilled, info.Total_EnemiesKilled));
		Assert.False(body.activeSelf);
	}

	[Theory]
	[InlineData("HeliBullet", 32, "0 1")]
	[InlineData("HeliBomb", 20, "0 1")] // half is not below half
	[InlineData("HeliBomb2", 10, "1 0.92")]
	[InlineData("Helicopter", 15, "1 0.92")]
	[InlineData("bomb3", 0, "1 0")]
	public void Each_hit_takes_its_damage_and_the_bar_turns_colour(string tag, float health, string colour)
	{
		Build();
		Shoot(tag, 0, -3);
		Host.Seconds(0.4f);
		Assert.Equal(health, body.GetComponent<AirGun_Explossion_activate>().Total_Enemy_Health);
		Assert.Equal(colour, Colour(bar));
	}

	[Theory]
	[InlineData(1, false, 0, true)]
	[InlineData(4, false, 0, false)] // off the line
	[InlineData(1, true, 0, false)]  // paused
	[InlineData(1, false, -7, false)] // 9 from the camera
	public void The_gun_works_only_when_it_sees_the_helicopter_unpaused_and_near(float heliY, bool pause, float camX, bool on)
	{
		Build(heliY, camX);
		Communication.pause = pause;
		Host.Frames(2);
		Assert.Equal(on, gun.activeSelf);
		Assert.Equal(on, body.GetComponent<Animator>().GetBool("Activate"));
	}

	[Fact]
	public void Pause_holds_a_bullet_and_one_that_misses_goes_back_to_the_pool_out_of_view()
	{
		Build();
		Host.Seconds(1.1f);
		var shot = GameObject.FindGameObjectWithTag("EnemyBullet");
		// Moving the helicopter up to y 8 makes the bullet miss.
		GameObject.Find("Helicopter").transform.position = new Vector3(-2, 8, 0);
		Communication.pause = true;
		var at = shot.transform.position;
		Host.Frames(10);
		Assert.Equal(at, shot.transform.position);
		Assert.False(shot.GetComponent<AudioSource>().isPlaying);
		Assert.Equal(0, body.GetComponent<Animator>().speed);
		Communication.pause = false;
		Host.Seconds(4);
		Assert.False(shot.activeSelf);
		// A missed bullet is parented back under the gun, which puts it back in its pool.
		Assert.Same(gun.transform, shot.transform.parent);
	}

	[Fact]
	public void Older_set_a_factory_bullet_flies_hits_the_helicopter_and_goes_back()
	{
		Scene.Info();
		Scene.MainCamera();
		Heli(-2, 0, playerLayer: true);
		var bullet = Scene.Make("Bullet1", active: false);
		bullet.Add<Animator>();
		bullet.Add<BoxCollider2D>(c => c.size = new Vector2(0.2f, 0.2f));
		bullet.Add<AirGun_Bullet_1_Movement>(m => m.AirGun_Bullet_1_newSpeed = 5);
		var gun1 = Scene.Make("AirGun1").At(2, 0);
		gun1.transform.rotation = Quaternion.Euler(0, 0, 180);
		gun1.Add<AirGun_Bullet_1_Controller>(c => { c.AirGun_Bullet = bullet; c.ObjectTime = 0.5f; });
		var gun2 = Scene.Make("AirGun2").At(2, 4);
		gun2.Add<AirGun_Bullet_1_Controller>(c => { c.AirGun_Bullet = bullet; c.ObjectTime = 0.5f; });
		Scene.Load();
		Host.Seconds(0.52f);
		// Each gun has fired once at 0.5 s, so each has nine left in its own pool.
		Assert.Equal((9, 9), (gun1.transform.childCount, gun2.transform.childCount)); // each gun fires from its own pool
		var shot = GameObject.Find("Bullet1");
		// A bullet in flight has no parent.
		Assert.Null(shot.transform.parent);
		Host.Seconds(0.7f);
		Assert.True(shot.GetComponent<Animator>().GetBool("hit"));
		Assert.Equal(0, shot.GetComponent<AirGun_Bullet_1_Movement>().AirGun_Bullet_1_Speed);
		shot.GetComponent<AirGun_Bullet_1_Movement>().ResetAirGunBullets();
		Assert.False(shot.activeSelf);
		Assert.Equal(gun1.transform, shot.transform.parent);
		// On reset the bullet returns to the gun it came from, at local zero.
		Assert.Equal(Vector3.zero, shot.transform.localPosition);
	}
}

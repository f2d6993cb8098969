/*
 * Drives one Ship1 enemy through the hosted frame loop and checks it end to end. It covers arming
 * by camera distance and pause, the launch, flight, hit and return of a pooled rocket, damage per
 * weapon tag with the bar colour, and the explosion that scores the kill. Build lays out the ship
 * and its ten-rocket pool and starts the scene with Scene.Load. Each test then steps time with
 * Host.Frame or Host.Seconds and reads state back.
 */
using UnityEngine;
using Xunit;
using static TestParts;

public class Ship1Tests : GameTest
{
	GameObject body, pos, bar, boom, coin;
	bool Armed { get { return body.GetComponent<Ship1_Activate_OnDetecting_Player>().Rockets_Active; } }

	// A ship at (3,-3) launching up-left (30°) once a second; the helicopter at (-2.5,0); farShip adds one at x 20.
	void Build(float camX = 0, bool farShip = false)
	{
		// The expected healths below follow from health 40 and bullet damage 8: one HeliBullet
		// leaves 40 - 8 = 32.
		Scene.Info(i => { i.Ship1_Health = 40; i.Heli_Bullet_Damage = 8; });
		Scene.MainCamera(camX);
		Heli(-2.5f, 0);
		var root = Scene.Make("Ship1").At(3, -3);
		body = Scene.Make("Ship1Body", root).At(3, -3);
		body.Add<Animator>();
		body.Add<AudioSource>();
		body.Add<BoxCollider2D>();
		body.Add<Ship1_Activate_OnDetecting_Player>();
		if (farShip) { var far = Scene.Make("FarShip1").At(20, -3); far.Add<Animator>(); far.Add<Ship1_Activate_OnDetecting_Player>(); }
		pos = Scene.Make("RocketPos", Scene.Make("Launcher", body)).At(3, -3);
		pos.transform.rotation = Quaternion.Euler(0, 0, 30);
		// The ten rockets start inactive under RocketPos, so a fired rocket's parent becomes null
		// and a returned one is found under RocketPos again.
		var list = new GameObject[10];
		for (int i = 0; i < 10; i++)
		{
			var r = list[i] = Scene.Make("Rocket", pos, "EnemyRocket", false);
			r.Add<SpriteRenderer>();
			r.Add<AudioSource>();
			r.Add<BoxCollider2D>(c => { c.isTrigger = true; c.size = new Vector2(0.2f, 0.4f); });
			var hit = Scene.Make("RocketHit", r);
			hit.Add<AudioSource>();
			hit.Add<Ship1HitDeactivate>();
			r.Add<Ship_RocketMovement>(m => { m.newRocketSpeed = 4; m.HitAnimation = hit; });
		}
		pos.Add<Ship1_RocketController>(c => { c.Obj_timer = 1; c.test_obj = list; });
		bar = Scene.Make("Bar", body);
		bar.Add<SpriteRenderer>();
		boom = Scene.Make("Boom", body);
		boom.Add<AudioSource>();
		boom.Add<Ship1ExplossionDeactivate>(e => e.Ship1Body = body);
		coin = Scene.Make("Coins");
		body.Add<Ship1ExplossionActivate>(a => { a.Coin = coin; a.Ship1Explossion = boom; a.HealthBar = bar; });
		Scene.Load();
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void The_ship_arms_its_rocket_arcs_onto_the_helicopter_then_a_bomb3_kill_scores_10(bool sound)
	{
		MenuButtonFuntion.Sound_Effects = sound;
		Build();
		Host.Frame();
		Assert.True(Armed);
		Assert.Equal(40, body.GetComponent<Ship1ExplossionActivate>().Total_Enemy_Health);
		Host.Seconds(1.05f);
		Assert.True(body.GetComponent<Animator>().GetBool("flame"));
		var rocket = GameObject.FindGameObjectWithTag("EnemyRocket");
		Assert.Null(rocket.transform.parent);
		Assert.Equal(sound, rocket.GetComponent<AudioSource>().isPlaying);
		Camera.main.transform.position = new Vector3(0, -3, 0); // x is judged against the camera's x
		Host.Seconds(2);
		var hit = rocket.transform.GetChild(0).gameObject;
		Assert.True(hit.activeSelf);
		Assert.Equal(sound, hit.GetComponent<AudioSource>().isPlaying);
		Assert.Equal(0, rocket.GetComponent<Ship_RocketMovement>().RocketSpeed);
		hit.GetComponent<Ship1HitDeactivate>().Reset_Ship1Rocket();
		Assert.False(rocket.activeSelf);
		Assert.Same(pos.transform, rocket.transform.parent);

		Assert.Equal("0 1", Colour(bar));
		// bomb3 takes all 40 health in one hit, so within 0.4 s the bar goes from "0 1" to "1 0"
		// and the explosion and coin are both active.
		Shoot("bomb3", 1, -3);
		Host.Seconds(0.4f);
		Assert.Equal("1 0", Colour(bar));
		Assert.True(boom.activeSelf && coin.activeSelf);
		// The kill is only counted when the explosion resets: score 10, both kill counters at 1,
		// and the ship body hidden.
		boom.GetComponent<Ship1ExplossionDeactivate>().ResetShip1();
		var info = GameInformation.InfoControl;
		Assert.Equal((10, 1, 1), (info.Score, info.EnemiesKilled, info.Total_EnemiesKilled));
		Assert.False(body.activeSelf);
	}

	[Theory]
	[InlineData("HeliBullet", 32, "0 1")]
	[InlineData("HeliBomb", 20, "0 1")]
	[InlineData("HeliBomb2", 10, "1 0.92")]
	[InlineData("Helicopter", 15, "1 0.92")]
	[InlineData("bomb3", 0, "1 0")]
	public void Each_hit_takes_its_damage_and_the_bar_turns_colour(string tag, float health, string colour)
	{
		Build();
		// Each tag's damage is 40 minus the expected health: HeliBomb 20, HeliBomb2 30, Helicopter
		// 25 and bomb3 40. At 20 health the bar still shows "0 1", while at 15 and 10 it shows "1
		// 0.92".
		Shoot(tag, 1, -3);
		Host.Seconds(0.4f);
		Assert.Equal(health, body.GetComponent<Ship1ExplossionActivate>().Total_Enemy_Health);
		Assert.Equal(colour, Colour(bar));
	}

	[Fact]
	public void Rockets_are_armed_only_within_6_unpaused_and_disarmed_past_10()
	{
		// With the camera at x -5, the ship at x 3 is 8 away, beyond 6, so nothing arms or
		// launches in 1.5 s. Once the camera is at 0 the gap is 3 and the ship arms on the next
		// frame.
		Build(-5);
		Host.Seconds(1.5f);
		Assert.False(Armed);
		Assert.Null(GameObject.FindGameObjectWithTag("EnemyRocket"));
		Camera.main.transform.position = Vector3.zero;
		Host.Frame();
		Assert.True(Armed);
		Communication.pause = true;
		Host.Frame();
		Assert.False(Armed);
		Communication.pause = false;
		// A camera at 14 leaves a gap of 11, past 10, which turns off both the rockets and the
		// Activate animator flag.
		Camera.main.transform.position = new Vector3(14, 0, 0);
		Host.Frame();
		Assert.False(Armed);
		Assert.False(body.GetComponent<Animator>().GetBool("Activate"));
	}

	[Fact]
	public void A_ship_out_of_range_leaves_a_near_ships_rockets_armed()
	{
		Build(farShip: true);
		Host.Seconds(1.05f);
		Assert.NotNull(GameObject.FindGameObjectWithTag("EnemyRocket"));
	}

	[Fact]
	public void Pause_holds_a_rocket_and_one_that_misses_goes_back_out_of_view()
	{
		Build();
		Host.Seconds(1.3f);
		var rocket = GameObject.FindGameObjectWithTag("EnemyRocket");
		// Raising the helicopter to y 4 moves it out of the rocket's path, so this rocket misses,
		// and after unpausing it leaves view and returns inactive under RocketPos.
		GameObject.Find("Helicopter").transform.position = new Vector3(-2.5f, 4, 0);
		Communication.pause = true;
		var at = rocket.transform.position;
		Host.Seconds(2);
		Assert.Equal(at, rocket.transform.position);
		Assert.Equal(0, body.GetComponent<Animator>().speed);
		Assert.False(body.GetComponent<AudioSource>().isPlaying);
		Communication.pause = false;
		Host.Seconds(4);
		Assert.False(rocket.activeSelf);
		Assert.Same(pos.transform, rocket.transform.parent);
	}

	[Fact]
	public void Older_set_a_pack_rocket_flies_up_into_the_helicopter()
	{
		// The older set is built directly: the pack gets one rocket template and the controller
		// fires every 0.5 s from Ship1_Rocket_Pos at (0,-3), under the helicopter at (0,1).
		Scene.Info();
		Scene.MainCamera();
		Heli(0, 1);
		Scene.Make("Ship1_Rocket_Pos").At(0, -3);
		var rocket = Scene.Make("Rocket", active: false);
		rocket.Add<BoxCollider2D>(c => c.size = new Vector2(0.2f, 0.4f));
		rocket.Add<Ship_movement>(m => m.HitAnimation = Scene.Make("Hit", rocket));
		var pack = Scene.Make("Pack");
		pack.Add<Ship1Rocket_Pack>(p => p.Ship1Rocket = rocket);
		pack.Add<Ship1RocketController>(c => c.ObjectTime = 0.5f);
		Scene.Load();
		Host.Seconds(0.52f);
		var shot = GameObject.Find("Rocket");
		Assert.InRange(shot.transform.position.y, -3, -2.8f);
		Host.Seconds(1);
		var m = shot.GetComponent<Ship_movement>();
		Assert.Equal(0, m.Ship_Speed);
		Assert.True(m.HitAnimation.activeSelf);
		// A second after launch the rocket has stopped with its hit animation showing, at a height
		// between 0 and 0.6 near the helicopter.
		Assert.InRange(shot.transform.position.y, 0, 0.6f);
	}
}

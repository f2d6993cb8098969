/*
 * Drives the rocket launcher through a hand-built scene and checks how it behaves as the host
 * clock advances. Build wires up the launcher body, its health bar, explosion and coin objects, a
 * hidden rack of three tagged rockets that chase a helicopter, and the detector that switches the
 * rack on. It does all of this before Scene.Load, so each component already has its references
 * when it starts. The tests then check animator flags, which object each rocket is parented to,
 * audio, damage and score. The last test builds its own objects to cover the pack-based rocket
 * set.
 */
using UnityEngine;
using Xunit;
using static TestParts;

public class LauncherTests : GameTest
{
	GameObject body, rockets, bar, boom, coin;
	Louncher_Activate_OnDetecting_Player detect;

	// A launcher at (3,-3) with three rockets; the helicopter at (-3,0).
	void Build(float camX = 0)
	{
		// Health 40 and bullet damage 8 give the 32 that one HeliBullet leaves in the damage
		// theory. The first test waits 1.1 s after ActivateRockets before it looks for a launched
		// rocket, which matches a fire rate of 1.
		Scene.Info(i => { i.Louncher_Health = 40; i.Louncher_FireRate = 1; i.Heli_Bullet_Damage = 8; });
		Scene.MainCamera(camX);
		var heli = Heli(-3, 0);
		body = Scene.Make("Louncher").At(3, -3);
		body.Add<Animator>();
		body.Add<AudioSource>();
		body.Add<BoxCollider2D>();
		// The rack starts inactive. The first test shows it stays hidden after detection sets
		// Activate, until ActivateRockets is called.
		rockets = Scene.Make("Rockets", body, active: false).At(3, -3);
		var list = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			// Rockets start inactive, and FindGameObjectWithTag returns only active objects. So in
			// the tests it finds the one rocket that has been launched.
			var r = list[i] = Scene.Make("Rocket", rockets, "EnemyRocket", false);
			r.Add<Animator>();
			r.Add<AudioSource>();
			r.Add<BoxCollider2D>(c => { c.isTrigger = true; c.size = new Vector2(0.2f, 0.4f); });
			var hit = Scene.Make("RocketHit", r);
			hit.Add<AudioSource>();
			hit.Add<RocketHitDeactivate>();
			// Each rocket is given the helicopter to chase, a speed of 4, the rack to go back
			// under when it is reset, and the child it shows on a hit.
			r.Add<Louncher_RocketMovement>(m => { m.Heli = heli; m.newRocket_Speed = 4; m._Parent = rockets; m.HitAnimation = hit; });
		}
		rockets.Add<Louncher_RocketController>(c => c.Rockets = list);
		bar = Scene.Make("Bar", body);
		bar.Add<SpriteRenderer>();
		boom = Scene.Make("Boom", body);
		boom.Add<AudioSource>();
		boom.Add<LouncherExplossionDeactivate>(e => e.Louncher = body);
		coin = Scene.Make("Coins");
		body.Add<LouncherExplossionActivate>(a => { a.Coin = coin; a.LouncherExplossion = boom; a.HealthBar = bar; });
		detect = body.Add<Louncher_Activate_OnDetecting_Player>(d => d.LouncherRockets = rockets);
		// Load comes last so that every Add above is in place before any component starts.
		Scene.Load();
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void The_launcher_wakes_its_rocket_climbs_turns_and_hits_then_a_bomb3_kill_scores_20(bool sound)
	{
		MenuButtonFuntion.Sound_Effects = sound;
		Build();
		Host.Frame();
		Assert.True(body.GetComponent<Animator>().GetBool("Activate"));
		Assert.False(rockets.activeSelf);
		detect.ActivateRockets();
		Host.Seconds(1.1f);
		var rocket = GameObject.FindGameObjectWithTag("EnemyRocket");
		// A launched rocket has no parent, so it no longer moves with the rack.
		Assert.Null(rocket.transform.parent);
		Assert.Equal(sound, rocket.GetComponent<AudioSource>().isPlaying);
		Camera.main.transform.position = new Vector3(0, -3, 0); // x is judged against the camera's x
		Host.Seconds(0.2f);
		// After another 0.2 s the rocket has risen above -2 while x is still exactly 3, so it
		// first climbs straight up before it turns.
		Assert.True(rocket.transform.position.y > -2 && rocket.transform.position.x == 3);
		Host.Seconds(1);
		var hit = rocket.transform.GetChild(0).gameObject;
		Assert.True(hit.activeSelf);
		Assert.Equal(sound, hit.GetComponent<AudioSource>().isPlaying);
		// When the rocket hits, its speed drops to 0 and the hit child becomes active, with sound
		// only if effects are on.
		Assert.Equal(0, rocket.GetComponent<Louncher_RocketMovement>().Rocket_Speed);
		// The reset hides the rocket and puts it back under the rack, so the same object can be
		// fired again.
		hit.GetComponent<RocketHitDeactivate>().Reset_LouncherRocket();
		Assert.False(rocket.activeSelf);
		Assert.Same(rockets.transform, rocket.transform.parent);

		// At full health the bar colour string is "0 1". After the lethal bomb3 it reads "1 0".
		Assert.Equal("0 1", Colour(bar));
		// bomb3 at (1,-3), two units left of the launcher, takes all 40 health in one hit, as the
		// damage theory shows.
		Shoot("bomb3", 1, -3);
		Host.Seconds(0.4f);
		Assert.Equal("1 0", Colour(bar));
		Assert.True(boom.activeSelf && coin.activeSelf);
		boom.GetComponent<LouncherExplossionDeactivate>().ResetLouncher();
		var info = GameInformation.InfoControl;
		// One launcher kill adds 20 to the score and 1 to each kill counter.
		Assert.Equal((20, 1, 1), (info.Score, info.EnemiesKilled, info.Total_EnemiesKilled));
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
		Shoot(tag, 1, -3);
		Host.Seconds(0.4f);
		// Traced from 40 health: HeliBullet takes 8, HeliBomb 20, HeliBomb2 30, a Helicopter
		// collision 25 and bomb3 40. At 32 and 20 the bar is still "0 1", and at 15 and 10 it
		// reads "1 0.92".
		Assert.Equal(health, body.GetComponent<LouncherExplossionActivate>().Total_Enemy_Health);
		Assert.Equal(colour, Colour(bar));
	}

	[Fact]
	public void Far_from_the_camera_it_sleeps_and_left_behind_it_switches_its_rockets_off()
	{
		// With the camera at -5 the launcher at x 3 is 8 units away, and Activate stays false.
		Build(-5);
		Host.Frame();
		Assert.False(body.GetComponent<Animator>().GetBool("Activate"));
		Camera.main.transform.position = Vector3.zero;
		Host.Frame();
		detect.ActivateRockets();
		// With the camera at 12 the launcher is 9 units behind it. It goes to sleep and its rack
		// is switched off even though ActivateRockets was called.
		Camera.main.transform.position = new Vector3(12, 0, 0);
		Host.Frame();
		Assert.False(body.GetComponent<Animator>().GetBool("Activate"));
		Assert.False(rockets.activeSelf);
	}

	[Fact]
	public void Pause_holds_the_launcher_and_its_rocket_and_a_rocket_that_misses_goes_back()
	{
		Build();
		Host.Frame();
		detect.ActivateRockets();
		// 1.2 s is enough for one rocket to launch. Moving the helicopter up to y 4 makes that
		// rocket miss.
		Host.Seconds(1.2f);
		var rocket = GameObject.FindGameObjectWithTag("EnemyRocket");
		GameObject.Find("Helicopter").transform.position = new Vector3(-3, 4, 0);
		Communication.pause = true;
		var at = rocket.transform.position;
		Host.Seconds(2);
		// While paused, the rocket keeps its position and both animators run at speed 0.
		Assert.Equal(at, rocket.transform.position);
		Assert.Equal(0, body.GetComponent<Animator>().speed);
		Assert.Equal(0, rocket.GetComponent<Animator>().speed);
		Communication.pause = false;
		// Once unpaused, the rocket that missed is back under the rack and inactive within 2.3 s.
		Host.Seconds(2.3f);
		Assert.False(rocket.activeSelf);
		Assert.Same(rockets.transform, rocket.transform.parent);
	}

	[Fact]
	public void Older_set_a_pack_rocket_climbs_turns_and_hits_the_helicopter()
	{
		// Older set: the pack fires its rocket from the Louncher_Rocket_Pos object at (3,-3).
		// ObjectTime 0.5 means that by 0.52 s the rocket sits there, just starting to climb.
		Scene.Info();
		Scene.MainCamera();
		Heli(-3, 0);
		Scene.Make("Louncher_Rocket_Pos").At(3, -3);
		var rocket = Scene.Make("Rocket", active: false);
		rocket.Add<BoxCollider2D>(c => c.size = new Vector2(0.2f, 0.4f));
		rocket.Add<LouncherRocket_movement>(m => m.HitAnimation = Scene.Make("Hit", rocket));
		var pack = Scene.Make("Pack");
		pack.Add<LauncherRocket_Pack>(p => p.Louncher_Rocket = rocket);
		pack.Add<LouncherRocket_Controller>(c => c.ObjectTime = 0.5f);
		Scene.Load();
		Host.Seconds(0.52f);
		var shot = GameObject.Find("Rocket");
		Assert.Equal(3, shot.transform.position.x);
		Assert.InRange(shot.transform.position.y, -3, -2.8f);
		// Within 1.5 s more the rocket has turned left and reached the helicopter near x -3, where
		// it stops and shows its hit object.
		Host.Seconds(1.5f);
		var m = shot.GetComponent<LouncherRocket_movement>();
		Assert.Equal(0, m.LouncherRocket_Speed);
		Assert.True(m.HitAnimation.activeSelf);
		Assert.InRange(shot.transform.position.x, -3, -1.5f);
	}
}

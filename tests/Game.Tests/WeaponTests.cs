/*
 * Tests the helicopter's weapons in the fight scene: the gun's three-round burst and pool, bullets
 * stopping on the ground, the static weapon flags of Firing_Controller, falling back to bullets
 * when a missile type has none, and the angled and drop bombs from launch to return.
 * FightScene.Build with the tank far off at x 50 supplies the gun, its pool, the firing control
 * and the launchers. Tests add shells and ground, then step frames of set sizes to time the
 * flights.
 */
using UnityEngine;
using Xunit;
using static TestParts;
using F = Firing_Controller;

public class WeaponTests : GameTest
{
	/// <summary>
	/// Ground calls Scene.Load itself, so it comes after every part a test adds.
	/// </summary>
	static GameObject Ground(float y, float width = 40)
	{
		var g = Scene.Make("Ground", tag: "ground").At(0, y);
		g.Add<BoxCollider2D>(c => c.size = new Vector2(width, 1));
		Scene.Load();
		return g;
	}

	/// <summary>
	/// The order bullets, bomb, bomb 2, bomb 3 matches the index used by each selection row.
	/// </summary>
	static bool[] Flags() { return new[] { F.HeliBullets, F.HeliBomb, F.HeliBomb2, F.HeliBomb3 }; }

	[Fact]
	public void The_gun_fires_a_three_round_burst_and_sets_the_flash()
	{
		var s = FightScene.Build(tankX: 50);
		// Frames of 0.01 s time the burst: one round leaves at once (pool 6 to 5), the second
		// after 0.02 s and by 0.04 s, and the third by 0.07 s.
		Host.Frame(0.01f);
		s.Firing.fire();
		var flash = GameObject.Find("HeliGunFire").GetComponent<Animator>();
		Assert.True(flash.GetBool("fire") && flash.GetBool("casing"));
		Assert.Equal(5, s.Bullets._list.Count);
		Host.Frames(2, 0.01f);
		Assert.Equal(5, s.Bullets._list.Count);
		Host.Frames(2, 0.01f);
		Assert.Equal(4, s.Bullets._list.Count);
		Host.Frames(3, 0.01f);
		Assert.Equal(3, s.Bullets._list.Count);
	}

	[Fact]
	public void Bullets_that_leave_the_view_go_back_to_the_pool_and_an_empty_pool_fires_nothing()
	{
		var s = FightScene.Build(tankX: 50);
		Host.Frame();
		// Two fires empty the six-round pool, so a third finds nothing and leaves the flash off.
		// FindGameObjectsWithTag sees only active objects, so six are in flight here and none
		// after they return.
		s.Firing.fire();
		s.Firing.fire();
		Host.Frames(5);
		Assert.Empty(s.Bullets._list);
		var flash = GameObject.Find("HeliGunFire").GetComponent<Animator>();
		flash.SetBool("fire", false);
		s.Firing.fire();
		Host.Frames(5);
		Assert.False(flash.GetBool("fire"));
		Assert.Equal(6, GameObject.FindGameObjectsWithTag("HeliBullet").Length);

		Host.Seconds(2);
		Assert.Equal(6, s.Bullets._list.Count);
		Assert.All(s.Bullets._list, b => Assert.Same(s.Gun.transform, b.transform.parent));
		Assert.Empty(GameObject.FindGameObjectsWithTag("HeliBullet"));
	}

	[Fact]
	public void A_bullet_that_touches_the_ground_stops_hides_and_shows_its_hit_until_the_clip_returns_it()
	{
		var s = FightScene.Build(tankX: 50);
		// With the ground one unit wide at the origin, bullets stop between x -0.8 and -0.4,
		// around its left edge at -0.5.
		Ground(0, 1);
		Host.Frame();
		s.Firing.fire();
		Host.Seconds(1);
		var bullets = GameObject.FindGameObjectsWithTag("HeliBullet");
		Assert.Equal(3, bullets.Length);
		foreach (var b in bullets)
		{
			var m = b.GetComponent<BulletMovement>();
			Assert.Equal(0, m.BulletSpeed);
			Assert.False(b.GetComponent<SpriteRenderer>().enabled);
			Assert.True(m.HitAnimation.activeSelf);
			Assert.InRange(b.transform.position.x, -0.8f, -0.4f);
		}
		s.EndHitEffects();
		Assert.Equal(6, s.Bullets._list.Count);
	}

	[Theory]
	[InlineData("bmb1", 1)]
	[InlineData("bmb2", 2)]
	[InlineData("bmb3", 3)]
	public void Each_selection_leaves_exactly_one_weapon_flag_set(string bmb, int index)
	{
		var s = FightScene.Build(tankX: 50);
		Host.Frame();
		var ui = GameObject.Find("Wepon_Control_right").GetComponent<UI_Test>();
		var tap = Scene.Make("TapSelection", active: false);
		var guided = Scene.Make("HeliBombPosition").Add<HeliBombController>(c => c.TapSelection = tap);
		var b2 = GameObject.Find("HeliBomb2Position").GetComponent<HeliBomb2Controller>();
		var b3 = GameObject.Find("HeliBomb3Position").GetComponent<HeliBomb3Controller>();
		Scene.Load();
		var expected = new bool[4];
		expected[index] = true;

		ui.Bomb_selection(bmb);
		Assert.Equal(expected, Flags());
		ui.Bullet_button();
		Assert.Equal(new[] { true, false, false, false }, Flags());

		// Slot 0 is null because index runs from 1 to 3. Each Activate sets the same single flag
		// as Bomb_selection, and each Deactivate clears all four until Activate_Bullets sets
		// bullets again.
		new System.Action[] { null, guided.Activate_Bomb, b2.Activate_Bomb2, b3.Activate_Bomb3 }[index]();
		Assert.Equal(expected, Flags());
		Assert.Equal(index == 1, tap.activeSelf);
		new System.Action[] { null, guided.Deactivate_Bomb, b2.Deactivate_Bomb2, b3.Deactivate_Bomb3 }[index]();
		Assert.Equal(new bool[4], Flags());
		Assert.False(tap.activeSelf);
		s.Bullets.Activate_Bullets();
		Assert.Equal(new[] { true, false, false, false }, Flags());
	}

	[Theory]
	[InlineData("bmb1")]
	[InlineData("bmb2")]
	[InlineData("bmb3")]
	public void Fire_with_a_missile_type_that_has_none_left_falls_back_to_bullets(string bmb)
	{
		var s = FightScene.Build(tankX: 50);
		Host.Frame();
		GameObject.Find("Wepon_Control_right").GetComponent<UI_Test>().Bomb_selection(bmb);
		s.Firing.fire();
		Assert.Equal(new[] { true, false, false, false }, Flags());
		Assert.Equal(5, s.Bullets._list.Count);
	}

	[Fact]
	public void The_angled_missile_flies_down_at_30_degrees_hits_the_ground_and_its_clip_returns_it()
	{
		var s = FightScene.Build(tankX: 50);
		var shell = Shell(out var hit);
		hit.Add<bomb2_Hit_Explossion>();
		shell.Add<Bomb2Movement>(m => { m.newSpeed = 4; m.HitAnimation = hit; });
		var launcher = GameObject.Find("HeliBomb2Position").GetComponent<HeliBomb2Controller>();
		launcher.Max_Bullets = 2; launcher.Bombs_2 = shell;
		launcher.transform.position = new Vector3(-5, 0, 0);
		Ground(-3);
		Host.Frame();
		// One fire spends one (3 to 2), takes one of the two shells and leaves the bullet pool at
		// 6.
		s.Info.Missile2_Count = 3;
		GameObject.Find("Wepon_Control_right").GetComponent<UI_Test>().Bomb_selection("bmb2");
		s.Firing.fire();
		Assert.Equal(2, s.Info.Missile2_Count);
		Assert.Single(launcher._list);
		Assert.True(GameObject.Find("HeliBombFire").GetComponent<Animator>().GetBool("fire"));
		Assert.Equal(6, s.Bullets._list.Count);

		var bomb = GameObject.Find("Shell");
		Host.Seconds(0.5f);
		// At speed 4 for 0.5 s the shell covers 2 units at 30 degrees below level from (-5,0): x =
		// -5 + 2 cos 30 = -5 + √3 ≈ -3.27, and y = -2 sin 30 = -1.
		Assert.Equal(-5 + System.MathF.Sqrt(3), bomb.transform.position.x, 1);
		Assert.Equal(-1, bomb.transform.position.y, 1);
		Communication.pause = true;
		Host.Seconds(0.5f);
		Assert.Equal(-1, bomb.transform.position.y, 1);
		Assert.Equal(0, bomb.GetComponent<Animator>().speed);
		Communication.pause = false;
		// The ground at y -3 has its top at -2.5; the shell reaches it within this second, stops,
		// hides and shows its explosion.
		Host.Seconds(1);
		var move = bomb.GetComponent<Bomb2Movement>();
		Assert.Equal(0, move.Speed);
		Assert.False(bomb.GetComponent<SpriteRenderer>().enabled);
		Assert.True(move.HitAnimation.activeSelf);

		move.HitAnimation.GetComponent<bomb2_Hit_Explossion>().Bomb2Reset();
		Assert.Equal(2, launcher._list.Count);
		Assert.False(bomb.activeSelf);
	}

	[Fact]
	public void The_drop_bomb_falls_straight_down_explodes_on_the_ground_rides_left_and_its_clip_returns_it()
	{
		var s = FightScene.Build(tankX: 50);
		var shell = Shell(out var hit);
		hit.Add<Bomb3_Hit_Explossion>();
		shell.Add<Bomb3Movement>(m => { m.newSpeed = 4; m.BombHit3 = hit; });
		var launcher = GameObject.Find("HeliBomb3Position").GetComponent<HeliBomb3Controller>();
		launcher.Max_Bullets = 2; launcher.Bombs_3 = shell;
		launcher.transform.position = new Vector3(-5, 0, 0);
		Ground(-3);
		Host.Frame();
		s.Info.Missile3_Count = 1;
		GameObject.Find("Wepon_Control_right").GetComponent<UI_Test>().Bomb_selection("bmb3");
		s.Firing.fire();
		Assert.Equal(0, s.Info.Missile3_Count);
		Assert.Single(launcher._list);

		var bomb = GameObject.Find("Shell");
		Host.Seconds(0.25f);
		// Falling straight down at 4 per second, the shell is at (-5,-1) after 0.25 s; the ground
		// top at -2.5 lies 2.5 units down, about 0.63 s, so by 0.75 s it has hit.
		Assert.Equal(-5, bomb.transform.position.x, 2);
		Assert.Equal(-1, bomb.transform.position.y, 1);
		Host.Seconds(0.5f);
		var move = bomb.GetComponent<Bomb3Movement>();
		Assert.Equal(0, move.Speed);
		Assert.True(move.BombHit3.activeSelf);
		Assert.False(bomb.GetComponent<SpriteRenderer>().enabled);
		// After exploding, the shell drifts left about 1 unit per second.
		float x = bomb.transform.position.x;
		Host.Seconds(1);
		Assert.Equal(x - 1, bomb.transform.position.x, 1);

		// Bomb3Reset re-enables the sprite, hides the explosion and returns the shell inactive to
		// the two-shell pool.
		move.BombHit3.GetComponent<Bomb3_Hit_Explossion>().Bomb3Reset();
		Assert.True(bomb.GetComponent<SpriteRenderer>().enabled);
		Assert.False(move.BombHit3.activeSelf);
		Assert.Equal(2, launcher._list.Count);
		Assert.False(bomb.activeSelf);
	}
}

/*
 * Tests guided bombs fired by tapping enemies: which touches select a target and spend ammunition,
 * the bomb's path to the target, the hit and return to the pool, and the damage to aircraft and
 * bosses. Build makes the shared scene kept in the guided and tap fields: a helicopter, and
 * TapSelection with children Tap, HeliBombPosition, HeliBomb2Position and HeliBomb3Position, with
 * Tap_selection added last. Tests add enemies, load the scene, set missile counts, arm a weapon
 * and then touch an enemy on screen.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static TestParts;

public class TapTargetingTests : GameTest
{
	HeliBombController guided;
	GameObject tap;

	void Build()
	{
		Scene.Info();
		Scene.MainCamera();
		var heli = Scene.Make("Helicopter", tag: "Helicopter").At(-5, 4);
		Scene.Make("HeliBombFire", heli).Add<Animator>();
		tap = Scene.Make("TapSelection");
		Scene.Make("Tap", tap);
		var bomb = Scene.Make("GuidedBomb", tag: "HeliBomb", active: false);
		bomb.Add<SpriteRenderer>(r => r.sprite = Scene.Sprite(0.5f, 0.5f));
		bomb.Add<AudioSource>();
		bomb.Add<BoxCollider2D>(c => { c.isTrigger = true; c.size = new Vector2(0.5f, 0.5f); });
		var hit = Scene.Make("BombHit", bomb, active: false);
		hit.Add<AudioSource>();
		hit.Add<BombHitAnim>();
		bomb.Add<Bomb_movement_byTap_enemy>(m => { m.newSpeed = 5; m.HitAnimation = hit; });
		guided = Scene.Make("HeliBombPosition", tap).At(-5, 0).Add<HeliBombController>(c => { c.Max_Bullets = 2; c.Bombs = bomb; c.TapSelection = tap; });
		var shell = Shell(out var shellHit);
		shell.Add<Bomb2Movement>(m => m.HitAnimation = shellHit);
		Scene.Make("HeliBomb2Position", tap).Add<HeliBomb2Controller>(c => { c.Max_Bullets = 1; c.Bombs_2 = shell; });
		Scene.Make("HeliBomb3Position", tap).Add<HeliBomb3Controller>();
		tap.Add<Tap_selection>();
	}

	static GameObject Enemy(string name, float x, float y)
	{
		var e = Scene.Make(name, tag: "Enemy").At(x, y);
		e.Add<BoxCollider2D>(c => c.size = new Vector2(1, 1));
		return e;
	}

	/// <summary>
	/// Maps a world position to a touch with the origin at pixel (400,240) and 48 pixels per unit,
	/// so an enemy at (3,-3) is touched at (544,96); one frame lets the tap be handled.
	/// </summary>
	static void TouchAt(GameObject target, TouchPhase phase = TouchPhase.Began)
	{
		var p = target.transform.position;
		Host.Touch(new Touch { position = new Vector2(400 + 48 * p.x, 240 + 48 * p.y), phase = phase });
		Host.Frame();
	}

	[Fact]
	public void Tapping_the_soldier_army_fires_a_guided_bomb_that_flies_to_it_dives_and_hits()
	{
		Build();
		var soldiers = Enemy("SoldierArmy", 3, -3);
		var launcher = Enemy("Louncher", -3, -3);
		var label = Scene.Make("Targeting").Add<Text>();
		label.gameObject.Add<UI_Enemy_Selection>();
		Scene.Load();
		GameInformation.InfoControl.Missile_Count = 2;
		Host.Frame();
		guided.Activate_Bomb();

		TouchAt(soldiers);
		Assert.Same(soldiers, Bomb_movement_byTap_enemy.TapSelectedEnemy);
		Assert.Equal(1, GameInformation.InfoControl.Missile_Count);
		Assert.Equal("Targeting : SoldierArmy", label.text);
		var bomb = GameObject.Find("GuidedBomb");
		Camera.main.transform.position = new Vector3(0, -8, 0); // bounds by the camera's own axes
		// The bomb starts at (-5,0); after 1 s it is level near (0,0), and 2 s later it has
		// stopped near x 3 around the soldiers' box top at y -2.5, with its hit shown.
		Host.Seconds(1);
		Assert.Equal(0, bomb.transform.position.y, 1);
		Assert.InRange(bomb.transform.position.x, -1, 1);
		Host.Seconds(2);
		var move = bomb.GetComponent<Bomb_movement_byTap_enemy>();
		Assert.Equal(0, move.Speed);
		Assert.True(move.HitAnimation.activeSelf);
		Assert.InRange(bomb.transform.position.x, 2.4f, 3.6f);
		Assert.InRange(bomb.transform.position.y, -2.8f, -2.2f);

		// Resetting the hit returns the bomb inactive to the pool, which is back to two.
		move.HitAnimation.GetComponent<BombHitAnim>().BombReset();
		Assert.Equal(2, guided._list.Count);
		Assert.False(bomb.activeSelf);

		// The camera goes back to the origin so the touch mapping lands on the second enemy, whose
		// name replaces the label text.
		Camera.main.transform.position = Vector3.zero;
		TouchAt(launcher);
		Assert.Equal("Targeting : Louncher", label.text);
	}

	/// <summary>
	/// Fresh touches on TankBody or Ship1_Body spend one round of that weapon; a Moved touch or an
	/// enemy named Rock spends none; with no ammunition nothing is spent, yet the enemy is still
	/// selected.
	/// </summary>
	[Theory]
	[InlineData("bmb1", TouchPhase.Began, "TankBody", 2, 1)]
	[InlineData("bmb2", TouchPhase.Began, "Ship1_Body", 2, 1)]
	[InlineData("bmb1", TouchPhase.Moved, "TankBody", 2, 0)]
	[InlineData("bmb1", TouchPhase.Began, "Rock", 2, 0)]
	[InlineData("bmb1", TouchPhase.Began, "TankBody", 0, 0)]
	public void Only_a_new_touch_on_a_listed_enemy_fires_and_only_a_weapon_with_ammunition(string weapon, TouchPhase phase, string name, int ammo, int shots)
	{
		Build();
		var enemy = Enemy(name, 3, -3);
		Scene.Load();
		var info = GameInformation.InfoControl;
		// Both counts are set so either weapon row starts with the same ammunition.
		info.Missile_Count = info.Missile2_Count = ammo;
		Host.Frame();
		// Child 2 of TapSelection is HeliBomb2Position, because Tap is child 0 and
		// HeliBombPosition is child 1.
		if (weapon == "bmb1") guided.Activate_Bomb();
		else tap.transform.GetChild(2).GetComponent<HeliBomb2Controller>().Activate_Bomb2();

		TouchAt(enemy, phase);
		Assert.Equal(ammo - shots, weapon == "bmb1" ? info.Missile_Count : info.Missile2_Count);
		Assert.Equal(phase == TouchPhase.Began && name != "Rock", Bomb_movement_byTap_enemy.TapSelectedEnemy == enemy);
	}

	[Theory]
	[InlineData("Aircraft", 3, 30)]
	[InlineData("BossHeli", 3, 90)]
	[InlineData("BossAircraft", 3, 90)]
	[InlineData("BossTank", -3, 90)]
	public void The_guided_bomb_climbs_to_an_aircraft_or_boss_above_it_and_dives_to_one_below(string kind, float y, float healthLeft)
	{
		Build();
		// Every target is named Aircraft whatever its script; y 3 places it above the bomb's start
		// at y 0, and y -3 places it below.
		var target = Enemy("Aircraft", 3, y);
		target.Add<AudioSource>();
		target.Add<Animator>();
		target.Add<SpriteRenderer>();
		Scene.Make("Engine", target).Add<AudioSource>();
		Scene.Make("Explosion", target).Add<AudioSource>();
		var bar = Scene.Make("HealthBar", target);
		bar.Add<SpriteRenderer>();
		var coins = Scene.Make("Coins");
		MonoBehaviour enemy = kind switch
		{
			"Aircraft" => target.Add<Aircraft_movement>(a => { a.Coins = coins; a._Parent = target; a.HealthBar = bar; }),
			"BossHeli" => target.Add<Boss_Heli_Movement>(b => { b.coin = coins; b.HealthBar = bar; b.TotalHealth = 100; }),
			"BossAircraft" => target.Add<Boss_Aircraft_movement>(b => { b.Coin = coins; b.HealthBar = bar; b.TotalHealth = 100; }),
			_ => target.Add<Boss_Tank_Movement>(b => { b.Coin = coins; b.HealthBar = bar; b.TotalHealth = 100; }),
		};
		Scene.Load();
		GameInformation.InfoControl.Missile_Count = 1;
		Host.Frame();
		guided.Activate_Bomb();

		TouchAt(target);
		var bomb = GameObject.Find("GuidedBomb");
		Host.Seconds(2);
		Assert.True(bomb.GetComponent<Bomb_movement_byTap_enemy>().HitAnimation.activeSelf);
		// Multiplying by y covers both cases: the bomb ends between 1.5 and 3 for y 3, and between
		// -3 and -1.5 for y -3.
		Assert.InRange(bomb.transform.position.y * y, 4.5f, 9);
		// Health is read by reflection from Total_Enemy_Health or TotalHealth; bosses start at
		// 100, so one bomb leaves 90.
		Assert.Equal(healthLeft, (float)enemy.GetType().GetField(kind == "Aircraft" ? "Total_Enemy_Health" : "TotalHealth").GetValue(enemy));
	}
}

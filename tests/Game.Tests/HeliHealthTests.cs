/*
 * Tests the damage rules in HeliHeath_Controller. Build makes the helicopter with health 80,
 * armour 60, a rocket damage of 40 and the two scroll bars, and Hit fires a tagged box into it.
 * Damage comes off armour until armour goes below zero and then off health; at that point the bar
 * shown switches from armour to health, and each bar's size is its value over 100. Enemy contact,
 * the ground, the shield flag and the animator bools each have their own cases.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HeliHealthTests : GameTest
{
	HeliHeath_Controller heli;
	Animator anim;

	void Build(float health = 80, float armor = 60)
	{
		Scene.Info(i => { i.Heli_Health = health; i.Heli_Armor = armor; });
		Scene.MainCamera();
		var go = Scene.Make("Helicopter", tag: "Helicopter");
		go.Add<BoxCollider2D>(c => c.size = new Vector2(1.5f, 0.8f));
		anim = go.Add<Animator>();
		heli = go.Add<HeliHeath_Controller>(h =>
		{
			h.Health_SB = Scene.Make("HealthBar").Add<Scrollbar>();
			h.Armor_SB = Scene.Make("ArmorBar").Add<Scrollbar>();
			h.TankRocket_Damage = 40;
		});
		Scene.Load();
		Host.Frame();
	}

	/// <summary>Something tagged tag flies into the helicopter from the left.</summary>
	static void Hit(string tag, bool trigger = true)
	{
		// The shot starts 1.5 to the left at 20 units a second, so its 0.2 box reaches the
		// helicopter's 1.5 wide box within the three frames; it is then destroyed, with one more
		// frame for the removal.
		var shot = Scene.Make("Shot", tag: tag).At(-1.5f, 0);
		shot.Add<BoxCollider2D>(c => { c.isTrigger = trigger; c.size = new Vector2(0.2f, 0.2f); });
		shot.Add<Rigidbody2D>(r => { r.gravityScale = 0; r.velocity = new Vector2(20, 0); });
		Scene.Load();
		Host.Frames(3);
		Object.Destroy(shot);
		Host.Frame();
	}

	[Fact]
	public void Rockets_take_armour_first_then_health_and_the_bar_shown_follows()
	{
		Build();
		// The bar sizes read 80 / 100 and 60 / 100, with the armour bar shown and the health bar
		// hidden.
		Assert.Equal(80, heli.TotalHealth);
		Assert.Equal(0.8f, heli.Health_SB.size, 3);
		Assert.Equal(0.6f, heli.Armor_SB.size, 3);
		Assert.True(heli.Armor_SB.gameObject.activeSelf);
		Assert.False(heli.Health_SB.gameObject.activeSelf);

		// Traced at 40 per rocket: armour goes 60 to 20 to -20, at which point the health bar
		// replaces the armour bar; health then goes 80 to 40 to 0 and the explosion bool is set.
		Hit("TankRocket");
		Assert.Equal(20, heli.TotalArmor);
		Assert.Equal(0.2f, heli.Armor_SB.size, 3);
		Assert.Equal(80, heli.TotalHealth);
		Hit("TankRocket");
		Assert.Equal(-20, heli.TotalArmor);
		Assert.False(heli.Armor_SB.gameObject.activeSelf);
		Assert.True(heli.Health_SB.gameObject.activeSelf);
		Hit("TankRocket");
		Assert.Equal(40, heli.TotalHealth);
		Assert.Equal(0.4f, heli.Health_SB.size, 3);
		Assert.False(anim.GetBool("heli_exp"));
		Hit("TankRocket");
		Assert.Equal(0, heli.TotalHealth);
		Assert.True(anim.GetBool("heli_exp"));
	}

	[Theory]
	[InlineData("AirGun_Bullet", "AirGun_Bullet_Damage")]
	[InlineData("SoldierArmyRocket", "SoldierArmyRocket_Damage")]
	[InlineData("Ship_1_Rocket", "Ship1_Rocket_Damage")]
	[InlineData("Ship2_Bullet", "Ship2_Bullet_Damage")]
	[InlineData("Louncher_Rocket", "Louncher_Rocket_Damage")]
	[InlineData("SoldierBlue_Rocket", "SoldierBlueRocket_Damage")]
	[InlineData("Aircraft_Bullet", "AircraftBulletDamage")]
	[InlineData("Boss_Aircraft_Bullet", "Boss_Aircraft_Bullet_Damage")]
	[InlineData("Boss_Aircraft_Missiles", "Boss_Aircraft_Missiles_Damage")]
	[InlineData("Boss_Heli_Missille", "Boss_Heli_Missille_Damage")]
	[InlineData("Boss_Tank_Bullet", "Boss_Tank_Bullet_Damage")]
	[InlineData("Boss_Tank_Rocket", "Boss_Tank_Rocket_Damage")]
	[InlineData("Boss_Tank_Missile", "Boss_Tank_Missile_Damage")]
	public void Each_enemy_projectile_takes_its_own_damage(string tag, string damage)
	{
		Build(health: 100, armor: 10);
		// Each row sets its damage field to 30 by name: the first hit brings armour to 10 - 30 =
		// -20, and the second brings health to 100 - 30 = 70.
		typeof(HeliHeath_Controller).GetField(damage).SetValue(heli, 30f);
		Hit(tag);
		Assert.Equal(-20, heli.TotalArmor);
		Hit(tag);
		Assert.Equal(70, heli.TotalHealth);
		Assert.Equal(0.7f, heli.Health_SB.size, 3);
	}

	[Fact]
	public void Touching_an_enemy_takes_5_health_even_with_armour_and_counts_a_crash_up_to_11()
	{
		Build();
		// Starting from 10, one contact brings crash to 11 and sets the achievement; a second
		// contact leaves crash at 11, while health still drops by 5.
		Achivement.crash = 10;
		Hit("Enemy");
		Assert.Equal(75, heli.TotalHealth);
		Assert.Equal(60, heli.TotalArmor);
		Assert.Equal(11, Achivement.crash);
		Assert.True(Achivement.achive_10_heli_hit);
		Hit("Enemy");
		Assert.Equal(70, heli.TotalHealth);
		Assert.Equal(11, Achivement.crash);
	}

	[Theory]
	[InlineData(true, 60)]
	[InlineData(false, 0)]
	public void The_ground_empties_health_and_a_solid_ground_armour_too(bool trigger, float armorLeft)
	{
		Build();
		// A trigger ground empties health only, while a solid ground also brings armour to 0.
		Hit("ground", trigger);
		Assert.Equal(0, heli.TotalHealth);
		Assert.Equal(armorLeft, heli.TotalArmor);
		Assert.Equal(0, heli.Health_SB.size);
		Assert.True(Achivement.achive_10_heli_hit);
		Assert.True(anim.GetBool("heli_exp"));
	}

	[Fact]
	public void While_the_shield_is_up_nothing_is_taken()
	{
		Build();
		// The static shield flag blocks damage and the crash count alike.
		HeliHeath_Controller.health_crate = true;
		Hit("TankRocket");
		Hit("Enemy");
		Hit("ground");
		Assert.Equal(60, heli.TotalArmor);
		Assert.Equal(80, heli.TotalHealth);
		Assert.Equal(0, Achivement.crash);
	}

	[Fact]
	public void The_speed_and_shield_animations_follow_their_flags_even_while_paused()
	{
		Build();
		// The animator bools follow the static flags even while the game is paused, and clearing
		// one flag clears only its own bool.
		Communication.pause = true;
		UI_Speed_Count.heli_speed = true;
		UI_Armor_Count.heli_Sheild = true;
		Host.Frame();
		Assert.True(anim.GetBool("espeed") && anim.GetBool("esheild"));
		UI_Speed_Count.heli_speed = false;
		Host.Frame();
		Assert.False(anim.GetBool("espeed"));
		Assert.True(anim.GetBool("esheild"));
	}

	[Fact]
	public void HeliDestroy_explodes_and_removes_its_object_on_contact()
	{
		Build();
		// The explosion object sits far away so that only its copy lands at the wreck; the tag
		// search finds both, and the test expects the copy second.
		var boom = Scene.Make("HeliExplosion", tag: "Explosion").At(50, 50);
		var wreck = Scene.Make("Wreck").At(0.5f, 0.5f);
		wreck.Add<BoxCollider2D>(c => { c.isTrigger = true; c.size = new Vector2(1, 1); });
		wreck.Add<HeliDestroy>(d => d.HeliExplosion = boom);
		Scene.Load();
		Host.Frame();
		var booms = GameObject.FindGameObjectsWithTag("Explosion");
		Assert.Equal(2, booms.Length);
		Assert.Equal(new Vector3(0.5f, 0.5f, 0), booms[1].transform.position);
		// By 0.2 s the wreck has been destroyed, which Unity's overloaded == reports as null.
		Host.Seconds(0.2f);
		Assert.True(wreck == null);
	}
}

/*
 * Drives the crate spawner. Build lays out the spawner with its inactive crates, the weapon panel
 * and the pickup icons, and the tests then advance time and watch which crate is active, what it
 * gives when it meets the helicopter and when the countdown runs. Build fills the spawner, effects
 * and icons fields that the asserts read, so every test calls it first. Each crate kind maps to
 * one pickup script on its Box child, and each InlineData row ties a kind to an index in icons and
 * to an Animator bool on the panel.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CrateTests : GameTest
{
	Crate_Controller spawner;
	Animator effects;
	Image[] icons;

	// The spawner at (6, 3) with its crates (each a mover with a pickup box as child 0), the weapon
	// panel's effects and the five pickup icons. Every crate drifts 0.4 down per unit left, so a
	// helicopter at (1, 1) is on its path whatever its speed.
	GameObject[] Build(bool heli, params string[] kinds)
	{
		Scene.Info();
		Scene.MainCamera();
		if (heli) Scene.Make("Helicopter", tag: "Helicopter").At(1, 1).Add<BoxCollider2D>();
		var panel = Scene.Make("Wepon_Control_right");
		effects = panel.Add<Animator>();
		panel.Add<UI_Test>(u => u.BulletButton = panel);
		// This order is the icon index used by the pickup test: 0 bomb, 1 bomb2, 2 drop bomb, 3
		// armour, 4 speed.
		icons = new[] { Icon<UI_Bomb_icon>(), Icon<UI_Bomb2_icon>(), Icon<UI_dropbomb_Icon>(), Icon<UI_Armor_Count>(), Icon<UI_Speed_Count>() };
		var ctl = Scene.Make("CrateController", tag: "CrateController").At(6, 3);
		ctl.Add<AudioSource>();
		// Crates are made as children of the spawner; the view test checks that a crate which left
		// is parented back to it.
		var crates = Array.ConvertAll(kinds, kind =>
		{
			var crate = Scene.Make(kind, ctl);
			crate.Add<Crate_Movement>();
			var box = Scene.Make("Box", crate);
			box.Add<Animator>();
			box.Add<BoxCollider2D>(c => c.isTrigger = true);
			if (kind == "yellow") box.Add<Crate_Ammo_Yellow>();
			if (kind == "blue") box.Add<Crate_Ammo_Blue>();
			if (kind == "bomb") box.Add<Crate_Bomb>();
			if (kind == "health") box.Add<Crate_Health>();
			if (kind == "speed") box.Add<Crate_Speed>();
			return crate;
		});
		// A crate_timer of 2 makes the first crate appear between 1.9 and 2.1 seconds.
		spawner = ctl.Add<Crate_Controller>(c => { c.Crates = crates; c.crate_timer = 2; });
		Scene.Load();
		return crates;
	}

	static Image Icon<T>() where T : Component, new()
	{
		var icon = Scene.Make(typeof(T).Name);
		icon.Add<Animator>();
		var image = icon.Add<Image>();
		icon.Add<T>();
		return image;
	}

	[Theory]
	[InlineData("yellow", 0, "guided", 1)]
	[InlineData("blue", 1, "simple", 1)]
	[InlineData("bomb", 2, "drop", 1)]
	[InlineData("health", 3, null, 1)]
	[InlineData("speed", 4, null, 1)]
	public void A_crate_appears_after_the_timer_and_the_helicopter_picks_it_up(string kind, int icon, string effect, int sounds)
	{
		var crate = Build(true, kind)[0];
		var info = GameInformation.InfoControl;
		Assert.False(crate.activeSelf);
		Host.Seconds(1.9f);
		Assert.False(crate.activeSelf);
		Host.Seconds(0.2f);
		Assert.True(crate.activeSelf);
		// Allows up to 300 frames for the crate to drift onto the helicopter; the loop stops as
		// soon as the crate is picked up.
		for (int i = 0; i < 300 && crate.activeSelf; i++) Host.Frame();

		Assert.False(crate.activeSelf);
		// Yellow gives 3 of the first missile, blue gives 5 of the second and bomb gives 2 drop
		// bombs; health raises the shield flag and speed raises the speed flag.
		Assert.Equal(kind == "yellow" ? 3 : 0, info.Missile_Count);
		Assert.Equal(kind == "blue" ? 5 : 0, info.Missile2_Count);
		Assert.Equal(kind == "bomb" ? 2 : 0, info.Missile3_Count);
		Assert.Equal(kind == "health", UI_Armor_Count.heli_Sheild);
		Assert.Equal(kind == "speed", UI_Speed_Count.heli_speed);
		for (int i = 0; i < icons.Length; i++) Assert.Equal(i == icon, icons[i].enabled);
		foreach (var e in new[] { "guided", "simple", "drop" }) Assert.Equal(e == effect, effects.GetBool(e));
		// Exactly one pickup sound is expected on the spawner's AudioSource.
		Assert.Equal(sounds, spawner.GetComponent<AudioSource>().oneShots);

		// After a pickup the timer is reset to a value from 20 to 29, and the next crate comes
		// after exactly that long.
		Assert.InRange(spawner.crate_timer, 20, 29);
		Host.Seconds(spawner.crate_timer - 0.1f);
		Assert.False(crate.activeSelf);
		Host.Seconds(0.2f);
		Assert.True(crate.activeSelf);
	}

	[Fact]
	public void The_countdown_holds_while_a_crate_is_out_and_restarts_when_it_leaves_the_view()
	{
		var crates = Build(false, "yellow", "blue");
		Camera.main.transform.position = new Vector3(0, -6.5f, 0); // bounds by the camera's own axes
		// At 2.02 s the 2 second timer has just run out, so one crate is out.
		Host.Seconds(2.02f);
		var first = Array.Find(crates, c => c.activeSelf);
		// With no helicopter the crate drifts until it leaves the view, and no second crate may
		// become active meanwhile.
		while (first.activeSelf)
		{
			Assert.Single(crates, c => c.activeSelf);
			Host.Frame();
		}
		// The crate left past x -10 and was put back under the spawner.
		Assert.True(first.transform.position.x < -10);
		Assert.Same(spawner.transform, first.transform.parent);
		// The countdown starts again from 2 at that point: no crate at 1.9 s, then one at 2.1 s
		// near the spawner's x of 6.
		Host.Seconds(1.9f);
		Assert.DoesNotContain(crates, c => c.activeSelf);
		Host.Seconds(0.2f);
		var next = Array.Find(crates, c => c.activeSelf);
		Assert.InRange(next.transform.position.x, 5f, 6f);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void No_crate_comes_while_paused_or_while_a_boss_is_on(bool paused)
	{
		var crate = Build(false, "yellow")[0];
		// Each case sets exactly one blocker, either the pause or a boss; the 5 seconds are well
		// past the 2 second timer.
		Communication.pause = paused;
		M5_Enemy_Controller.boss = !paused;
		Host.Seconds(5);
		Assert.False(crate.activeSelf);
	}
}

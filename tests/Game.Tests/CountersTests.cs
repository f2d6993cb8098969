/*
 * Checks the HUD widgets against shared game state. Each test builds a widget with Widget, loads
 * the scene, steps the host clock and reads the Text, Image or Animator that the script drives.
 * Counter values and pickup flags are set by reflection, on GameInformation.InfoControl or on the
 * script's static fields, so each case names its field as a string. The counter case makes the
 * game information object with Scene.Info before the widget, and every case calls Scene.Load only
 * after all its objects have their components.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CountersTests : GameTest
{
	/// <summary>
	/// Makes an object named after the script that carries an Image, a Text and an Animator, then
	/// adds the script last so it finds all three.
	/// </summary>
	static GameObject Widget(Type script)
	{
		var go = Scene.Make(script.Name);
		go.Add<Image>(); go.Add<Text>(); go.Add<Animator>();
		// The script type is only known at run time, so the static generic Scene.Add is closed
		// over it by reflection; null fills the optional second argument that the other calls fill
		// with a setup lambda.
		typeof(Scene).GetMethod("Add").MakeGenericMethod(script).Invoke(null, new object[] { go, null });
		return go;
	}

	[Theory]
	[InlineData(typeof(UI_Score), "Score", "1234")]
	[InlineData(typeof(UI_EnemiesKilled), "EnemiesKilled", "1234")]
	[InlineData(typeof(UI_Store_Coin), "CoinCount", "1,234")]
	[InlineData(typeof(UI_Bomb_Count), "Missile_Count", "1234")]
	[InlineData(typeof(UI_Bomb2), "Missile2_Count", "1234")]
	[InlineData(typeof(UI_dropbomb_Count), "Missile3_Count", "1234")]
	public void Each_counter_writes_the_current_value_into_its_text(Type script, string field, string shown)
	{
		// The game information object exists before the widget, so the counter has InfoControl to
		// read once the scene loads.
		Scene.Info();
		var text = Widget(script).GetComponent<Text>();
		Scene.Load();
		Host.Frame();
		Assert.Equal("0", text.text);
		// 1234 goes into the named field of the shared instance; the coin counter is expected to
		// show it with a thousands separator, hence "1,234".
		typeof(GameInformation).GetField(field).SetValue(GameInformation.InfoControl, 1234);
		Host.Frame();
		Assert.Equal(shown, text.text);
	}

	[Theory]
	[InlineData(typeof(UI_Bomb_icon), "heli_Bomb")]
	[InlineData(typeof(UI_Bomb2_icon), "heli_Bomb2")]
	[InlineData(typeof(UI_Bomb3_icon), "heli_Bomb3")]
	[InlineData(typeof(UI_dropbomb_Icon), "heli_dropbomb")]
	public void A_pickup_icon_shows_while_its_flag_is_set_and_hides_after_4_seconds(Type script, string flag)
	{
		var icon = Widget(script).GetComponent<Image>();
		Scene.Load();
		Host.Frame();
		Assert.False(icon.enabled);
		// The flag is static on the script class, so SetValue and GetValue take null as the
		// instance.
		script.GetField(flag).SetValue(null, true);
		// The waits of 3.9 s and then 0.2 s bracket the 4 second timeout: the icon shows at 3.9 s
		// and is hidden at 4.1 s, with the flag cleared.
		Host.Seconds(3.9f);
		Assert.True(icon.enabled);
		Host.Seconds(0.2f);
		Assert.False(icon.enabled);
		Assert.False((bool)script.GetField(flag).GetValue(null));
	}

	[Theory]
	[InlineData(typeof(UI_Armor_Count), "heli_Sheild")]
	[InlineData(typeof(UI_Speed_Count), "heli_speed")]
	public void Shield_and_speed_show_10_seconds_blink_after_8_and_the_shield_holds_off_damage(Type script, string flag)
	{
		var go = Widget(script);
		var icon = go.GetComponent<Image>();
		var anim = go.GetComponent<Animator>();
		// Only the armour widget is expected to raise HeliHeath_Controller.health_crate.
		bool shield = script == typeof(UI_Armor_Count);
		Scene.Load();
		script.GetField(flag).SetValue(null, true);
		Host.Seconds(5);
		// The shield flag is cleared part way through, and the assert after it expects the armour
		// widget to set it again on a later frame.
		HeliHeath_Controller.health_crate = false;
		// Timeline: at 7.9 s the icon is idle with no blink, at 8.9 s it blinks, and at 10.1 s
		// everything is off and the flag is reset.
		Host.Seconds(2.9f);
		Assert.True(icon.enabled && anim.GetBool("idle") && !anim.GetBool("blink"));
		Assert.Equal(shield, HeliHeath_Controller.health_crate);
		Host.Seconds(1);
		Assert.True(icon.enabled && anim.GetBool("blink"));
		Host.Seconds(1.2f);
		Assert.False(icon.enabled || anim.GetBool("idle") || anim.GetBool("blink") || HeliHeath_Controller.health_crate);
		Assert.False((bool)script.GetField(flag).GetValue(null));
	}

	[Fact]
	public void Health_texts_show_the_helicopter_health_rounded_down_until_the_ground_takes_it()
	{
		// A health of 73.6 should be shown as 73, with the fraction dropped.
		Scene.Info(i => i.Heli_Health = 73.6f);
		var heli = Scene.Make("Helicopter", tag: "Helicopter");
		heli.Add<Animator>();
		heli.Add<BoxCollider2D>(c => c.size = new Vector2(1, 1));
		heli.Add<HeliHeath_Controller>(h => { h.Health_SB = Scene.Make("HealthBar", heli).Add<Scrollbar>(); h.Armor_SB = Scene.Make("ArmorBar", heli).Add<Scrollbar>(); });
		var board = Widget(typeof(HeliHealth_Text)).GetComponent<Text>();
		var player = Widget(typeof(PlayerHealth)).GetComponent<Text>();
		// The ground starts inactive at y 0.8, so its 10 by 1 box (y 0.3 to 1.3) overlaps the
		// helicopter's 1 by 1 box (y -0.5 to 0.5) only once it is switched on.
		var ground = Scene.Make("Ground", tag: "ground", active: false).At(0, 0.8f);
		ground.Add<BoxCollider2D>(c => c.size = new Vector2(10, 1));
		Scene.Load();
		Host.Frames(2);
		Assert.Equal(" Helicopter Health : 73", board.text);
		Assert.Equal(" Health : 73", player.text);
		// Switching the ground on creates the overlap, and two frames later both texts read 0.
		ground.SetActive(true);
		Host.Frames(2);
		Assert.Equal(" Helicopter Health : 0", board.text);
		Assert.Equal(" Health : 0", player.text);
	}

	[Fact]
	public void FPScount_caps_the_rate_at_60_and_shows_the_rate_of_the_last_frame()
	{
		// The rate is set to -1 first so the assert below shows that FPScount itself set the 60
		// cap.
		Application.targetFrameRate = -1;
		var text = Widget(typeof(FPScount)).GetComponent<Text>();
		Scene.Load();
		Assert.Equal(60, Application.targetFrameRate);
		// A frame of 0.02 s gives 1 / 0.02 = 50 FPS, and a frame of 0.04 s gives 25.
		Host.Frame(0.02f);
		Assert.Equal(" FPS : 50", text.text);
		Host.Frame(0.04f);
		Assert.Equal(" FPS : 25", text.text);
	}
}

/*
 * Tests the in-game store. It opens on the options panel with each upgrade strip painted from
 * saved counters, and back navigation returns to the screen the store was opened from. It also
 * covers ammo and upgrade purchases with their coin costs and the coin error, and coin packs that
 * need sign-in and never pay out here. Build creates every panel, strip and button the GameStore
 * needs and wires them in one initializer, and tests then call handlers by name through Press.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StoreTests : GameTest
{
	GameStore store;
	GameObject storeObj, options, ammo, upgrades, coinShop, purchase, coinError, mc, go, mb;
	Animator congrats;
	readonly GameObject[] strips = new GameObject[5];
	readonly Button[] buttons = new Button[5];
	/// <summary>
	/// This is one shared sprite instance; a block counts as painted only when its sprite is this
	/// exact object.
	/// </summary>
	readonly Sprite green = Scene.Sprite();
	static GameInformation Info => GameInformation.InfoControl;

	void Build(Action<GameInformation> set = null)
	{
		Scene.Info(set);
		Scene.MainCamera().gameObject.Add<AudioSource>();
		var ui = Scene.Make("Canvas");
		// Parts start inactive unless on is true, and they sit under the canvas unless a parent is
		// given.
		GameObject Part(string n, GameObject parent = null, bool on = false) => Scene.Make(n, parent ?? ui, active: on);
		coinError = Part("CoinError");
		// UI_Exit owns the coin error dialog, which a purchase with too few coins opens one frame
		// later.
		ui.Add<UI_Exit>(u => { u.Coin_Error_dialog = coinError; u.Exit_log = Part("ExitLog"); });
		mc = Part("MissionComplete"); go = Part("GameOver"); mb = Part("MenuBoard");
		storeObj = Part("Store", on: true);
		options = Part("Options", storeObj); ammo = Part("Ammo", storeObj, true);
		upgrades = Part("Upgrades", storeObj, true); coinShop = Part("CoinShop", storeObj, true);
		purchase = Part("PurchaseItems", storeObj);
		var dialog = Part("Congratulation", storeObj, true);
		congrats = dialog.Add<Animator>();
		// There are five strips of four Image blocks each, with one button per strip. Index 0 to 4
		// matches bullet, guided missile, angled missile, health and armour in the wiring below.
		for (int s = 0; s < 5; s++)
		{
			strips[s] = Part("Strip" + s, storeObj, true);
			for (int b = 0; b < 4; b++) Part("Block" + b, strips[s], true).Add<Image>();
			buttons[s] = Part("Button" + s, storeObj, true).Add<Button>();
		}
		store = storeObj.Add<GameStore>(g =>
		{
			g.MenuBoard = mb; g.Game_Over = go; g.Mission_Complete = mc;
			g.ShopOptions = options; g.Ammo = ammo; g.Upgrades = upgrades; g.CoinShop = coinShop;
			g.PurchaseItems = purchase; g.PurchaseItemImage = purchase.Add<Image>();
			g.PurchaseItemText = purchase.Add<Text>(); g.BuyButtonText = Part("BuyLabel", purchase).Add<Text>();
			g.CongratulationDialog = dialog; g.Updated_Image = dialog.Add<Image>(); g.Congrats_Massage = dialog.Add<Text>();
			g.green_Strip_Block = green; g.googleAnalytics = ui.Add<GoogleAnalyticsV3>();
			g.Bullet_Upgrade_Strip = strips[0]; g.BulletButton = buttons[0];
			g.GuidedMissile_Upgrade_Strip = strips[1]; g.GuidedMissilesButton = buttons[1];
			g.AngeledMissile_Upgrade_Strip = strips[2]; g.AngeledMissilesButton = buttons[2];
			g.Health_Upgrade_Strip = strips[3]; g.HealthButton = buttons[3];
			g.Armor_Upgrade_Strip = strips[4]; g.ArmorButton = buttons[4];
			g.NoadsImage = Scene.Sprite(); g.CoinPileImage = Scene.Sprite(); g.CoinBunchImage = Scene.Sprite();
			g.CoinStackImage = Scene.Sprite(); g.CoinMountainImage = Scene.Sprite();
		});
		Scene.Load();
		Host.Frame();
	}

	/// <summary>
	/// Calls a public parameterless GameStore method by name, so InlineData can choose the handler.
	/// </summary>
	void Press(string handler) => typeof(GameStore).GetMethod(handler).Invoke(store, null);
	static float Field(string name) => Convert.ToSingle(typeof(GameInformation).GetField(name).GetValue(Info));
	/// <summary>
	/// Collects every instance field value of GameInformation, in the order GetFields returns them,
	/// to compare the whole state before and after a failed purchase.
	/// </summary>
	static object[] Snapshot() => typeof(GameInformation).GetFields().Where(f => !f.IsStatic).Select(f => f.GetValue(Info)).ToArray();
	int Green(int strip) => Enumerable.Range(0, 4).Count(b => strips[strip].transform.GetChild(b).GetComponent<Image>().sprite == green);

	[Theory]
	[InlineData(4, 3, 2, 1, 0)]
	[InlineData(0, 1, 2, 3, 4)]
	public void Opening_shows_the_options_and_paints_each_strip_from_the_saved_counters(int bullets, int guided, int angled, int health, int armour)
	{
		Build(i =>
		{
			i.counter_Bullest_Strip = bullets; i.counter_GuidedMissile_Strip = guided; i.counter_AngeledMissile_Strip = angled;
			i.counter_Helihealth_Strip = health; i.counter_HeliArmor_Strip = armour;
		});
		// Ammo, upgrades and coin shop were created active, so finding them hidden shows that
		// opening the store hides them.
		Assert.True(options.activeSelf);
		Assert.False(ammo.activeSelf || upgrades.activeSelf || coinShop.activeSelf);
		var counts = new[] { bullets, guided, angled, health, armour };
		for (int s = 0; s < 5; s++)
		{
			Assert.Equal(counts[s], Green(s));
			Assert.Equal(counts[s] < 4, buttons[s].interactable);
		}
	}

	[Theory]
	[InlineData("GamePlay", "mc")]
	[InlineData("Tutorial", "go")]
	[InlineData("GamePlay", "mb")]
	[InlineData("MainMenu", "mc")]
	public void Back_steps_from_each_panel_to_the_options_then_closes_and_reopens_the_opening_screen(string scene, string from)
	{
		Host.Scene = scene;
		// _str is static and is set before Build; the closing assertions check that the store
		// reopens the panel it names.
		GameStore._str = from;
		Build();
		foreach (var (handler, panel) in new[] { ("Ammo_Btn", ammo), ("Upgrades_Btn", upgrades), ("CoinShop_Btn", coinShop) })
		{
			Press(handler);
			Assert.True(panel.activeSelf && !options.activeSelf);
			store.StoreBackButton();
			Assert.True(options.activeSelf && !panel.activeSelf && storeObj.activeSelf);
		}
		store.StoreBackButton();
		Assert.False(storeObj.activeSelf);
		// Closing reopens the panel matching _str in any scene except MainMenu, where none of the
		// three reopen.
		bool inGame = scene != "MainMenu";
		Assert.Equal(inGame && from == "mc", mc.activeSelf);
		Assert.Equal(inGame && from == "go", go.activeSelf);
		Assert.Equal(inGame && from == "mb", mb.activeSelf);
	}

	[Theory]
	[InlineData("buy_Guided_Missiles", 1000, "Missile_Count")]
	[InlineData("buy_Angeled_Missiles", 500, "Missile2_Count")]
	[InlineData("buy_DropBombs", 5000, "Missile3_Count")]
	public void Ammo_costs_its_price_for_20_and_with_too_few_coins_the_coin_error_opens(string handler, int price, string count)
	{
		// Coins are one short of two purchases: at price 1000, 1999 buys one batch of 20 and
		// leaves 999, too little for the second.
		Build(i => i.CoinCount = 2 * price - 1);
		store.Ammo_Btn();
		Press(handler);
		Assert.Equal(price - 1, Info.CoinCount);
		Assert.Equal(20, Field(count));
		Host.Frame();
		Assert.False(coinError.activeSelf);

		// The failed buy changes neither the coins nor the count, and the error appears only after
		// the next frame.
		Press(handler);
		Assert.Equal(price - 1, Info.CoinCount);
		Assert.Equal(20, Field(count));
		Assert.False(coinError.activeSelf);
		Host.Frame();
		Assert.True(coinError.activeSelf);
	}

	[Theory]
	[InlineData("Bullet_Btn", 0, 500, "counter_Bullest_Strip", "Heli_Bullet_Damage", 1.9f)]
	[InlineData("Guided_Missile_Btn", 1, 1000, "counter_GuidedMissile_Strip", "Heli_Missile_Damage", 10)]
	[InlineData("Angeled_Missile_Btn", 2, 500, "counter_AngeledMissile_Strip", "Heli_Missile2_Damage", 5)]
	[InlineData("Heli_Health", 3, 1000, "counter_Helihealth_Strip", "Heli_Health", 25)]
	[InlineData("Heli_Armor", 4, 2500, "counter_HeliArmor_Strip", "Heli_Armor", 25)]
	public void Each_upgrade_costs_its_price_paints_a_block_raises_the_stat_and_stops_at_four(string handler, int strip, int price, string counter, string stat, float step)
	{
		// There are enough coins for exactly four steps. Step k leaves (4 - k) × price coins,
		// paints k blocks and adds k × step to the stat. The stat is compared to 3 decimals
		// because Bullet rises by 1.9 per step.
		Build(i => i.CoinCount = 4 * price);
		store.Upgrades_Btn();
		float start = Field(stat);
		for (int k = 1; k <= 4; k++)
		{
			Assert.True(buttons[strip].interactable);
			Press(handler);
			Assert.Equal((4 - k) * price, Info.CoinCount);
			Assert.Equal(k, Field(counter));
			Assert.Equal(k, Green(strip));
			Assert.Equal(start + k * step, Field(stat), 3);
			Assert.True(congrats.GetBool("enter"));
			store.Congrats_Close_Btn();
			Assert.False(congrats.GetBool("enter"));
		}
		// After the fourth step the strip is full and its button is no longer interactable.
		Assert.False(buttons[strip].interactable);
	}

	[Theory]
	[InlineData("Bullet_Btn", 499)]
	[InlineData("Guided_Missile_Btn", 999)]
	[InlineData("Angeled_Missile_Btn", 499)]
	[InlineData("Heli_Health", 999)]
	[InlineData("Heli_Armor", 2499)]
	public void An_upgrade_with_too_few_coins_changes_nothing_and_opens_the_coin_error(string handler, int coins)
	{
		Build(i => i.CoinCount = coins);
		// Each case is one coin under the price, so no field of GameInformation may change at all.
		var before = Snapshot();
		Press(handler);
		Assert.Equal(before, Snapshot());
		Assert.False(congrats.GetBool("enter"));
		Assert.Equal(0, Enumerable.Range(0, 5).Sum(Green));
		Host.Frame();
		Assert.True(coinError.activeSelf);
	}

	[Theory]
	[InlineData("Coin_Pile_Button", "CoinPileImage", "hr.coins.pile")]
	[InlineData("Coin_Bunch_Button", "CoinBunchImage", "hr.coins.bunch")]
	[InlineData("Coin_Stack_Button", "CoinStackImage", "hr.coins.stack")]
	[InlineData("Coin_Mountain_Button", "CoinMountainImage", "hr.coins.mountain")]
	[InlineData("NoAds_Btn", "NoadsImage", "hr.noads")]
	public void A_pack_is_shown_then_buy_asks_sign_in_then_billing_which_never_pays(string handler, string image, string sku)
	{
		Build(i => i.CoinCount = 10);
		store.CoinShop_Btn();
		Press(handler);
		Assert.True(purchase.activeSelf);
		Assert.Same(typeof(GameStore).GetField(image).GetValue(store), purchase.GetComponent<Image>().sprite);
		store.BuyStoreItems_Button();
		// Without sign-in, buying only asks for authentication and sends no purchase request.
		// After SignIn the same button sends exactly the pack's sku.
		Assert.Equal(1, PlayGameServices.authenticateRequests);
		Assert.Empty(GoogleIAB.purchaseRequests);
		PlayGameServices.SignIn("p1");
		store.BuyStoreItems_Button();
		Assert.Equal(new[] { sku }, GoogleIAB.purchaseRequests);
		Host.Frames(3);
		// Three frames later no coins have been added and ads are still on, because no purchase
		// completes here.
		Assert.Equal(10, Info.CoinCount);
		Assert.False(Info.RemoveAds);
		store.Close_StoreItemPurchase();
		Assert.False(purchase.activeSelf);
	}
}

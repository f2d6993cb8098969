// One fight of the game, built in code the way the gameplay scene file would hold it: the
// persistent GameInformation, the main camera, the helicopter with its gun (bullet pool, bullet
// template with its hit effect, Firing_Controller and its weapon panel) and one tank with its
// health script, explosion and coins. Used by the example and by the fight tests.
using UnityEngine;
using UnityEngine.UI;

public class FightScene
{
	public GameInformation Info;
	public GameObject Helicopter, Gun, Tank, TankExplosion, Coins;
	public Firing_Controller Firing;
	public HeliBulletsController Bullets;
	public TankHitAnimation TankHealth;

	public static FightScene Build(float tankX = 0, float tankHealth = 15)
	{
		var s = new FightScene();
		s.Info = Scene.Info(i => i.Tank_Health = tankHealth);
		Scene.MainCamera();
		// What the gameplay screen's ButtonsList.Start sets: right-hand controls.
		Communication.RightControlls = true;

		s.Helicopter = Scene.Make("Helicopter", tag: "Helicopter").At(-5.5f, 0);
		s.Helicopter.layer = LayerMask.NameToLayer("Player");
		s.Helicopter.Add<BoxCollider2D>(c => c.size = new Vector2(1.5f, 0.8f));
		s.Helicopter.Add<SpriteRenderer>(r => r.sprite = Scene.Sprite(1.5f, 0.8f));

		var flash = Scene.Make("HeliGunFire", s.Helicopter);
		flash.Add<Animator>();
		var bullet = Scene.Make("HeliBullet", tag: "HeliBullet", active: false);
		bullet.Add<SpriteRenderer>(r => r.sprite = Scene.Sprite(0.2f, 0.1f));
		bullet.Add<AudioSource>();
		bullet.Add<BoxCollider2D>(c => { c.isTrigger = true; c.size = new Vector2(0.2f, 0.1f); });
		var hit = Scene.Make("BulletHit", bullet);
		hit.Add<AudioSource>();
		hit.Add<Animator>();
		Scene.Make("BulletHitFrames", hit, "BulletHit").Add<HeliBullet_HitDeactivate>();
		bullet.Add<BulletMovement>(b => { b.newBulletSpeed = 10; b.HitAnimation = hit; });

		s.Gun = Scene.Make("HeliBulletPosition", s.Helicopter).At(-4.7f, 0);
		s.Bullets = s.Gun.Add<HeliBulletsController>(g => { g.Max_Bullets = 6; g.Bullet = bullet; g.HeliGunFire = flash; });
		Scene.Make("HeliBombFire", s.Helicopter).Add<Animator>();
		var bomb2 = Scene.Make("HeliBomb2Position", s.Helicopter);
		bomb2.Add<HeliBomb2Controller>();
		var bomb3 = Scene.Make("HeliBomb3Position", s.Helicopter);
		bomb3.Add<HeliBomb3Controller>();

		var panel = Scene.Make("Wepon_Control_right");
		panel.Add<Animator>();
		var bulletButton = Scene.Make("BulletButton", panel);
		bulletButton.Add<Image>();
		panel.Add<UI_Test>(u =>
		{
			u.BulletButton = bulletButton;
			u.Sml_btn_1 = Scene.Make("Bomb1Button", panel).Add<Image>();
			u.Sml_btn_2 = Scene.Make("Bomb2Button", panel).Add<Image>();
			u.Sml_btn_3 = Scene.Make("Bomb3Button", panel).Add<Image>();
		});
		s.Firing = Scene.Make("Firing_Controller").Add<Firing_Controller>(f =>
		{
			f.HeliBulletPosition = s.Gun; f.HeliBomb2Position = bomb2; f.HeliBomb3Position = bomb3;
			f.Wepon_Control_right = panel; f.Wepon_Control_left = panel;
		});

		var coin = Scene.Make("Coin", tag: "Coin", active: false);
		coin.Add<Animator>();
		coin.Add<Rigidbody2D>();
		coin.Add<CircleCollider2D>(c => { c.isTrigger = true; c.radius = 0.2f; });
		coin.Add<CoinMovement>(m => { m.angle = 0.5f; m.life = 3; });
		s.Coins = Scene.Make("TankCoins").At(tankX, 0);
		s.Coins.Add<CoinsController>(c => { c.Max_Coins = 3; c.coinsTimer = 0.1f; c.Coins = coin; });

		s.Tank = Scene.Make("Tank", tag: "Enemy").At(tankX, 0);
		s.Tank.Add<SpriteRenderer>(r => r.sprite = Scene.Sprite(2, 1));
		s.Tank.Add<AudioSource>();
		s.Tank.Add<BoxCollider2D>(c => c.size = new Vector2(2, 1));
		var bar = Scene.Make("HealthBar", s.Tank);
		bar.Add<SpriteRenderer>();
		s.TankExplosion = Scene.Make("TankExplosion", s.Tank);
		s.TankExplosion.Add<AudioSource>();
		s.TankExplosion.Add<TankExplossionDeactivate>(e => e.Tank = s.Tank);
		s.TankHealth = s.Tank.Add<TankHitAnimation>(t => { t.Coin = s.Coins; t.Tank_Explossion = s.TankExplosion; t.HealthBar = bar; });

		Scene.Load();
		GameInformation.InfoControl.Load();
		return s;
	}

	/// <summary>What the bullet hit effect's clip calls when it ends, for each effect showing.</summary>
	public void EndHitEffects()
	{
		foreach (var end in GameObject.FindGameObjectsWithTag("BulletHit")) end.GetComponent<HeliBullet_HitDeactivate>().BulletReset();
	}
}

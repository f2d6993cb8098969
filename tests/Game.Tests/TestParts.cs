using UnityEngine;

/// <summary>
/// Scene parts and readings that many test classes share (brought in with <c>using static TestParts;</c>).
/// </summary>
public static class TestParts
{
	/// <summary>The helicopter at (x,y) with its 1.5 x 0.8 body (none when body is false); playerLayer puts it on the "Player" layer.</summary>
	public static GameObject Heli(float x, float y, bool body = true, bool playerLayer = false)
	{
		var h = Scene.Make("Helicopter", tag: "Helicopter").At(x, y);
		if (playerLayer) h.layer = LayerMask.NameToLayer("Player");
		if (body) h.Add<BoxCollider2D>(c => c.size = new Vector2(1.5f, 0.8f));
		return h;
	}

	/// <summary>The main camera at the origin, then the helicopter at (x,y), as the boss fights have it.</summary>
	public static GameObject Helicopter(float x, float y, bool body = true)
	{
		Scene.MainCamera();
		return Heli(x, y, body);
	}

	/// <summary>Something tagged as the player's projectile (or the helicopter) at (x,y) flying right into the enemy; loads the scene.</summary>
	public static void Shoot(string tag, float x, float y)
	{
		var p = Scene.Make(tag, tag: tag).At(x, y);
		p.Add<BoxCollider2D>(c => { c.isTrigger = true; c.size = new Vector2(0.2f, 0.2f); });
		p.Add<BombMovement>(b => { b.HitAnimation = Scene.Make("Hit", p); b.Bomb_TPoint = 99; });
		Scene.Load();
	}

	/// <summary><see cref="Shoot(string, float, float)"/> from a point.</summary>
	public static void Shoot(string tag, Vector3 at) { Shoot(tag, at.x, at.y); }

	/// <summary>A health bar's colour as its red and green parts: "0 1" green, "1 0.92" yellow, "1 0" red.</summary>
	public static string Colour(GameObject bar)
	{
		var c = bar.GetComponent<SpriteRenderer>().color;
		return c.r + " " + c.g;
	}

	/// <summary>A health bar's colour by name: "red", "green" or "yellow".</summary>
	public static string Hue(SpriteRenderer r) { return r.color.g == 0 ? "red" : r.color.r == 0 ? "green" : "yellow"; }

	/// <summary>The helicopter's gun at (-3,-3) with this many rounds; each round's tag names the weapon.</summary>
	public static HeliBulletsController Gun(string tag, int rounds)
	{
		var b = Scene.Make("Shot", tag: tag, active: false);
		b.Add<SpriteRenderer>(); b.Add<AudioSource>();
		b.Add<BoxCollider2D>(c => { c.isTrigger = true; c.size = new Vector2(0.2f, 0.2f); });
		var hit = Scene.Make("ShotHit", b); hit.Add<AudioSource>();
		b.Add<BulletMovement>(m => { m.newBulletSpeed = 10; m.HitAnimation = hit; });
		return Scene.Make("Gun").At(-3, -3).Add<HeliBulletsController>(g => { g.Max_Bullets = rounds; g.Bullet = b; g.HeliGunFire = Scene.Make("GunFire").Add<Animator>().gameObject; });
	}

	/// <summary>A bomb shell (sprite, sound, animator, trigger) with its explosion child; not yet a weapon.</summary>
	public static GameObject Shell(out GameObject hit)
	{
		var shell = Scene.Make("Shell", active: false);
		shell.Add<SpriteRenderer>(r => r.sprite = Scene.Sprite(0.5f, 0.5f));
		shell.Add<AudioSource>();
		shell.Add<Animator>();
		shell.Add<BoxCollider2D>(c => { c.isTrigger = true; c.size = new Vector2(0.5f, 0.5f); });
		hit = Scene.Make("Explosion", shell, active: false);
		hit.Add<AudioSource>();
		hit.Add<Animator>();
		return shell;
	}

	/// <summary>A bool of the object's animator.</summary>
	public static bool Anim(GameObject go, string flag) { return go.GetComponent<Animator>().GetBool(flag); }

	/// <summary>A bool of the animator on the component's object.</summary>
	public static bool Anim(Component c, string flag) { return c.GetComponent<Animator>().GetBool(flag); }
}

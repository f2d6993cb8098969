// The host's scene building, shared by the example and the tests: objects are made inactive, given
// their components and fields as a scene file would, then Load() activates them (children first
// take their active state silently, then each root wakes its hierarchy). Reset() empties the world
// and puts the game's static fields back to their first values, as a fresh start of the app would.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class Scene
{
	static readonly List<KeyValuePair<GameObject, bool>> built = new List<KeyValuePair<GameObject, bool>>();
	static Dictionary<FieldInfo, object> firstValues;

	/// <summary>A new object, inactive until Load(); active says whether the scene has it on.</summary>
	public static GameObject Make(string name, GameObject parent = null, string tag = null, bool active = true)
	{
		var go = new GameObject(name);
		go.SetActive(false);
		if (tag != null) go.tag = tag;
		if (parent != null) go.transform.parent = parent.transform;
		built.Add(new KeyValuePair<GameObject, bool>(go, active));
		return go;
	}

	/// <summary>Adds a component and sets its fields before it wakes.</summary>
	public static T Add<T>(this GameObject go, Action<T> set = null) where T : Component, new()
	{
		var c = go.AddComponent<T>();
		set?.Invoke(c);
		return c;
	}

	public static GameObject At(this GameObject go, float x, float y)
	{
		go.transform.position = new Vector3(x, y, 0);
		return go;
	}

	/// <summary>Activates what was built since the last Load, as opening the scene does.</summary>
	public static void Load()
	{
		var batch = built.ToArray();
		built.Clear();
		foreach (var b in batch) if (b.Value && b.Key.transform.parent != null) b.Key.SetActive(true);
		foreach (var b in batch) if (b.Value && b.Key.transform.parent == null) b.Key.SetActive(true);
	}

	/// <summary>An empty world named scene, fresh game statics, and a save folder of its own.</summary>
	public static void Reset(string scene, string dataPath)
	{
		Host.Reset();
		built.Clear();
		if (firstValues == null)
		{
			firstValues = new Dictionary<FieldInfo, object>();
			foreach (var f in Statics()) firstValues[f] = f.GetValue(null);
		}
		foreach (var f in firstValues) f.Key.SetValue(null, f.Value);
		Host.Scene = scene;
		Host.DataPath = dataPath;
	}

	static IEnumerable<FieldInfo> Statics()
	{
		foreach (var t in typeof(GameInformation).Assembly.GetTypes())
			foreach (var f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (!f.IsLiteral && !f.IsInitOnly) yield return f;
	}

	/// <summary>The persistent store with the tuning values the scenes give it.</summary>
	public static GameInformation Info(Action<GameInformation> set = null)
	{
		return Make("GameInformation").Add<GameInformation>(i =>
		{
			i.Heli_Health = 100; i.Heli_Armor = 100;
			i.Heli_Bullet_Damage = 5; i.Heli_Missile_Damage = 20; i.Heli_Missile2_Damage = 30;
			i.AirCraft_Health = 50; i.AirGun_Health = 50; i.Louncher_Health = 50; i.Ship1_Health = 100;
			i.Ship2_Health = 100; i.SoldierArmy_Health = 20; i.SoldierBlue_Health = 20; i.Tank_Health = 100;
			i.AirGun_FireRate = 1; i.Louncher_FireRate = 2; i.Ship1_FireRate = 2; i.Ship2_FireRate = 1; i.Tank_FireRate = 2;
			set?.Invoke(i);
		});
	}

	/// <summary>The main camera at the given x.</summary>
	public static Camera MainCamera(float x = 0)
	{
		return Make("Main Camera", tag: "MainCamera").At(x, 0).Add<Camera>();
	}

	/// <summary>A plain sprite of the given size in world units.</summary>
	public static Sprite Sprite(float width = 1, float height = 1)
	{
		return UnityEngine.Sprite.Create(new Texture2D((int)(width * 100), (int)(height * 100)), new Rect(0, 0, width * 100, height * 100), new Vector2(0.5f, 0.5f));
	}
}

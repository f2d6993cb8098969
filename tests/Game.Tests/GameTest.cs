using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Each test starts from an empty world, fresh game statics and a save folder of its own.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected readonly string dataPath = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));

	protected GameTest(string scene = "GamePlay")
	{
		Directory.CreateDirectory(dataPath);
		Scene.Reset(scene, dataPath);
	}

	public void Dispose()
	{
		Host.Reset();
		try { Directory.Delete(dataPath, true); } catch (IOException) { }
	}
}

/// <summary>
/// A scene whose objects are made by name on first use, as the gameplay canvas tests build it.
/// </summary>
public abstract class WiredSceneTest : GameTest
{
	protected readonly Dictionary<string, GameObject> objs = new Dictionary<string, GameObject>();
	protected GoogleAnalyticsV3 ga;

	protected GameObject O(string name) => objs.TryGetValue(name, out var g) ? g : objs[name] = Scene.Make(name);

	// Each unset GameObject field gets the scene object of its name, as the scene's references do.
	protected void Wire(Component c)
	{
		foreach (var f in c.GetType().GetFields())
			if (f.FieldType == typeof(GameObject) && !f.IsStatic && f.GetValue(c) == null) f.SetValue(c, O(f.Name));
			else if (f.FieldType == typeof(GoogleAnalyticsV3)) f.SetValue(c, ga);
	}
}

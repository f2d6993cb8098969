using System;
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

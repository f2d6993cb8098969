// The example: plays the host for one fight of the game and prints what the game's code computed.
using System;
using System.IO;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		string saveFolder = Path.Combine(Path.GetTempPath(), "helicopter-example");
		Directory.CreateDirectory(saveFolder);
		Scene.Reset("GamePlay", saveFolder);
		var fight = FightScene.Build();
		Console.WriteLine("Save loaded from " + saveFolder + ": " + fight.Info.CoinCount + " coins, score " + fight.Info.Score);
		Host.Frames(2);

		// The player presses fire until the tank is down; each bullet hit effect ends as its clip would.
		for (int press = 1; press <= 10 && fight.TankHealth.Total_Enemy_Health > 0; press++)
		{
			fight.Firing.fire();
			Host.Seconds(0.6f);
			Console.WriteLine("Fire press " + press + ": tank health " + fight.TankHealth.Total_Enemy_Health);
			fight.EndHitEffects();
		}
		Host.Frame();
		Console.WriteLine("Tank explosion showing: " + fight.TankExplosion.activeSelf + ", coins released: " + fight.Coins.activeSelf);

		// The explosion clip's last frame scores the kill.
		fight.TankExplosion.GetComponent<TankExplossionDeactivate>().ResetTank();
		// The player flies over the coins as they are thrown up.
		fight.Helicopter.transform.position = fight.Coins.transform.position;
		Host.Seconds(0.5f);

		var info = GameInformation.InfoControl;
		Console.WriteLine("Score " + info.Score + ", kills " + info.EnemiesKilled + " (total " + info.Total_EnemiesKilled + "), coins " + info.CoinCount);
		info.Save();
		Console.WriteLine("Saved.");
	}
}

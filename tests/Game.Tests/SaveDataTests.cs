/*
 * Checks the persistent game store. Persistent creates the store, loads the scene and confirms
 * that object is GameInformation.InfoControl. The tests round-trip fields through Save and Load,
 * feed Load an empty or malformed save file, and check that a second store made after a scene
 * reload ends up destroyed.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class SaveDataTests : GameTest
{
	GameInformation Persistent()
	{
		var info = Scene.Info();
		Scene.Load();
		Assert.Same(info, GameInformation.InfoControl);
		return info;
	}

	[Fact]
	public void Save_then_Load_gives_back_the_saved_values()
	{
		var info = Persistent();
		info.CoinCount = 1234; info.TutorShown = true; info.Heli_Armor = 42.5f; info.Achive_3 = true; info.counter_HeliArmor_Strip = 2;
		GameInformation.InfoControl.Save();

		// Every field is overwritten with a different value, so only Load can restore the asserted
		// values.
		info.CoinCount = 1; info.TutorShown = false; info.Heli_Armor = 0; info.Achive_3 = false; info.counter_HeliArmor_Strip = 4;
		GameInformation.InfoControl.Load();

		Assert.Equal(1234, info.CoinCount);
		Assert.True(info.TutorShown);
		Assert.Equal(42.5f, info.Heli_Armor);
		Assert.True(info.Achive_3);
		Assert.Equal(2, info.counter_HeliArmor_Strip);
	}

	[Theory]
	[InlineData("")]
	[InlineData("not json {")]
	public void A_save_file_that_is_empty_or_not_JSON_leaves_the_fields_as_they_were(string contents)
	{
		var info = Persistent();
		// The save file under dataPath is replaced with bad text. Load must then leave the 77 set
		// just before it untouched.
		File.WriteAllText(Path.Combine(dataPath, "HelicopterOIR.exe"), contents);
		info.CoinCount = 77;
		info.Load();
		Assert.Equal(77, info.CoinCount);
	}

	[Fact]
	public void A_second_copy_of_the_store_destroys_itself_and_the_first_is_kept_across_loads()
	{
		var first = Persistent();
		Application.LoadLevelAsync("MainMenu");
		Host.Frame();
		var second = Scene.Info();
		Scene.Load();
		Host.Frame();
		Assert.Same(first, GameInformation.InfoControl);
		Assert.True(first != null);
		// Unity's overloaded == treats a destroyed object as null, so this shows the second copy
		// destroyed itself.
		Assert.True(second == null);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}
}

/*
 * Checks the arcade wave spawner. Build makes the scrolling ground and a spawn point at (1,1),
 * with one hidden group per tag under it, each holding four hidden units. It then hands the groups
 * and the interval to EnemiesController. Tests advance the clock and read which group is active,
 * where it is, and how many of its units are on, as counted by Units.
 */
using System;
using UnityEngine;
using Xunit;

public class ArcadeTests : GameTest
{
	GameObject spawn;

	// The arcade screen: the ground (its enable sets the scroll speed to 1), the spawn point at
	// (1, 1) holding the hidden enemy groups, each with four fallen units, and the wave spawner.
	GameObject[] Build(float time, params string[] tags)
	{
		Scene.Info();
		Scene.MainCamera();
		Scene.Make("Background_Front").Add<Background_Front_Controller>();
		spawn = Scene.Make("EnemySpawn").At(1, 1);
		var groups = Array.ConvertAll(tags, tag =>
		{
			var group = Scene.Make(tag, spawn, tag, active: false).At(5, 1);
			for (int i = 0; i < 4; i++) Scene.Make("Unit", group, active: false);
			group.Add<arcade_enemy_movement>(m => m._Parent = spawn);
			return group;
		});
		Scene.Make("EnemiesController").Add<EnemiesController>(e => { e.Enemies = groups; e.time = time; });
		Scene.Load();
		return groups;
	}

	/// <summary>
	/// Counts only direct children whose own active flag is on, so a unit under an inactive group
	/// still counts if it is itself on.
	/// </summary>
	static int Units(GameObject group)
	{
		int n = 0;
		for (int i = 0; i < group.transform.childCount; i++) if (group.transform.GetChild(i).gameObject.activeSelf) n++;
		return n;
	}

	[Fact]
	public void Every_few_seconds_a_random_group_comes_from_the_start_scrolls_left_and_parks_12_behind()
	{
		var groups = Build(2, "SoldierArmy3", "Tank");
		Host.Frame();
		Host.Seconds(1.9f);
		Assert.DoesNotContain(groups, g => g.activeSelf);
		Host.Seconds(0.2f);
		var group = Assert.Single(groups, g => g.activeSelf);
		float x = group.transform.position.x;
		// The group was made at x 5 but must appear between 0.8 and 1, beside the spawn point's x
		// of 1.
		Assert.InRange(x, 0.8f, 1);
		Assert.Equal(group.tag == "Tank" ? 1 : 4, Units(group));
		Host.Seconds(1);
		// One second at the ground's speed moves the group 1 to the left, checked to two decimal
		// places.
		Assert.Equal(x - 1, group.transform.position.x, 2);

		group.transform.GetChild(0).gameObject.SetActive(false);
		Host.Seconds(12);
		Assert.False(group.activeSelf);
		Assert.Same(spawn.transform, group.transform.parent);
		Assert.True(group.transform.position.x < -12);
		// Waits at most 1000 frames for the next spawn; the pick is random, so this group may take
		// several intervals to come back.
		for (int i = 0; i < 1000 && !group.activeSelf; i++) Host.Frame();
		Assert.InRange(group.transform.position.x, 0.8f, 1);
		Assert.True(group.transform.GetChild(0).gameObject.activeSelf);
	}

	[Theory]
	[InlineData("SoldierArmy", 3)]
	[InlineData("SoldierArmy2", 1)]
	[InlineData("SoldierArmy3", 4)]
	[InlineData("SoldierBlue", 1)]
	[InlineData("SoldierBlue2", 3)]
	[InlineData("SoldierBlue3", 4)]
	[InlineData("Tank", 1)]
	[InlineData("AirGun", 1)]
	[InlineData("Louncher", 1)]
	public void A_group_revives_as_many_units_as_its_tag_says(string tag, int units)
	{
		var group = Build(1, tag)[0];
		Host.Frame();
		Assert.Equal(0, Units(group));
		Host.Seconds(1.1f);
		Assert.True(group.activeSelf);
		Assert.Equal(units, Units(group));
	}
}

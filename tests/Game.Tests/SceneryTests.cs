/*
 * Checks the scrolling background layers against a camera at x 0. Tiles lays child sprites of a
 * given width at given x positions. Ground builds the front ground with its terrain sprites and
 * mission 5 enemy groups. Each test steps the clock and checks positions, wrapping and sprite
 * swaps for the ground, mountains, buildings, generic scrolling and enemy groups. From the
 * buildings trace, the frame step is 0.02 s. The last test checks that no layer moves while paused
 * or while a boss is on.
 */
using System;
using UnityEngine;
using Xunit;

public class SceneryTests : GameTest
{
	// The camera at 0 sees x from -8.33 to 8.33.
	static readonly Sprite Sand = Scene.Sprite(10, 1), Green = Scene.Sprite(10, 1), Rock = Scene.Sprite(10, 1), Water = Scene.Sprite(10, 1);

	/// <summary>
	/// Returns one tile per x, placed at the layer's y and sized width by 1, in the same order as
	/// xs.
	/// </summary>
	static Transform[] Tiles(GameObject layer, float width, params float[] xs)
	{
		return Array.ConvertAll(xs, x =>
		{
			var tile = Scene.Make("Tile", layer).At(x, layer.transform.position.y);
			tile.Add<SpriteRenderer>(r => r.sprite = Scene.Sprite(width, 1));
			return tile.transform;
		});
	}

	static GameObject Ground(out Transform[] tiles)
	{
		var ground = Scene.Make("Background_Front").At(0, -4);
		// Three 10-wide tiles at -5, 5 and 15 lie edge to edge.
		tiles = Tiles(ground, 10, -5, 5, 15);
		ground.Add<Background_Front_Controller>(b =>
		{
			b.SandGround = Sand; b.GreenGround = Green; b.RockGround = Rock; b.DamWater = Water;
			b.M5_GroundEnemies = Scene.Make("M5_GroundEnemies", active: false);
			b.M5_WaterEnemies = Scene.Make("M5_WaterEnemies", active: false);
		});
		return ground;
	}

	[Theory]
	[InlineData("sand")]
	[InlineData("green")]
	[InlineData("rock")]
	public void The_ground_takes_the_mission_terrain_scrolls_left_and_wraps_its_leftmost_tile(string terrain)
	{
		Communication.BFC_Sand = terrain == "sand";
		Communication.BFC_Green = terrain == "green";
		Communication.BFC_Rock = terrain == "rock";
		Scene.Info();
		Scene.MainCamera();
		Ground(out var tiles);
		Scene.Load();
		var sprite = terrain == "sand" ? Sand : terrain == "green" ? Green : Rock;
		Assert.All(tiles, t => Assert.Same(sprite, t.GetComponent<SpriteRenderer>().sprite));
		Assert.Equal(1, Background_Front_Controller.BFC_Speed);

		Host.Seconds(8);
		// At speed 1, after 8 s the first tile is at -13. Its right edge at -8 is still inside the
		// view's -8.33.
		Assert.Equal(-13, tiles[0].position.x, 2);
		Host.Seconds(1);
		// At 9 s it would be at -14 with its right edge past the view, so it moves to 10 past the
		// third tile (6 + 10 = 16). The middle tile is at -4.
		Assert.Equal(tiles[2].position.x + 10, tiles[0].position.x, 2);
		Assert.Equal(-4, tiles[1].position.x, 2);
	}

	[Fact]
	public void On_mission_5_with_water_on_a_wrapped_tile_turns_to_water_and_the_water_enemies_come()
	{
		Communication.Mission_5 = true;
		Scene.Info(i => i.TutorShown = true);
		Scene.MainCamera();
		var front = Ground(out var tiles).GetComponent<Background_Front_Controller>();
		Scene.Load();
		Assert.True(front.M5_GroundEnemies.activeSelf);
		Communication.M5_dam_water = true;
		Host.Seconds(9);
		// With dam water on mission 5, only the tile that wrapped turns to water. The ground
		// enemies switch off and the water enemies come on.
		Assert.Same(Water, tiles[0].GetComponent<SpriteRenderer>().sprite);
		Assert.Same(Green, tiles[1].GetComponent<SpriteRenderer>().sprite);
		Assert.False(front.M5_GroundEnemies.activeSelf);
		Assert.True(front.M5_WaterEnemies.activeSelf);
	}

	[Fact]
	public void Mountains_take_the_BMB_sprite_and_jump_to_15_once_14_behind_the_camera()
	{
		Communication.BMB_Green = false;
		Communication.BMB_Sand = true;
		Scene.MainCamera();
		var layer = Scene.Make("Mountains");
		var hills = Tiles(layer, 6, -13.95f, 0);
		layer.Add<Background_Mountains_Back_Controller>(m => { m.MountainSpeed = -1; m.SandMountain = Sand; m.GreenMountain = Green; });
		Scene.Load();
		Host.Frames(3);
		// The hills move 0.02 per frame: -13.95 becomes -14.01 after three frames.
		Assert.Equal(-14.01f, hills[0].position.x, 3);
		Host.Frame();
		// On the fourth frame the first hill has passed -14. It jumps to x 14.98 with y -2.94,
		// while the second hill has gone from 0 to -0.08.
		Assert.Equal(new Vector3(14.98f, -2.94f, 0), hills[0].position);
		Assert.Equal(-0.08f, hills[1].position.x, 3);
		Assert.Same(Sand, hills[0].GetComponent<SpriteRenderer>().sprite);
	}

	[Fact]
	public void A_building_goes_BB_distance_ahead_only_once_wholly_out_of_view_behind_the_camera()
	{
		Communication.BB_Green = false;
		Communication.BB_Rock = true;
		Scene.MainCamera();
		var layer = Scene.Make("Buildings");
		var houses = Tiles(layer, 2, -7, 20);
		var rock = Scene.Sprite(2, 1);
		layer.Add<Background_Buildings>(b => { b.BuildingSpeed = 1; b.RockBuilding = rock; });
		Scene.Load();
		Host.Seconds(1.5f);
		// At speed 1 the first house reaches -8.5 at 1.5 s and -9.32 at 2.32 s. Its right edge at
		// -8.32 is still just inside the view.
		Assert.Equal(-8.5f, houses[0].position.x, 2);
		Assert.Same(rock, houses[0].GetComponent<SpriteRenderer>().sprite);
		Host.Seconds(0.82f);
		Assert.Equal(-9.32f, houses[0].position.x, 2);
		Host.Frame();
		// One more 0.02 s frame puts its right edge past -8.33, so it jumps to 18. The other house
		// has reached 20 - 2.34 = 17.66.
		Assert.Equal(18, houses[0].position.x, 2);
		Assert.Equal(17.66f, houses[1].position.x, 2);
	}

	[Fact]
	public void Infinite_scrolling_wraps_its_tiles_at_its_own_speed()
	{
		Scene.MainCamera();
		var layer = Scene.Make("Clouds");
		var tiles = Tiles(layer, 10, -5, 5, 15);
		layer.Add<InfiniteScrolling>(s => s.speed = -2);
		Scene.Load();
		Host.Seconds(4);
		// At speed -2, after 4 s the first tile is at -13. By 4.5 s it has wrapped to 10 past the
		// third.
		Assert.Equal(-13, tiles[0].position.x, 2);
		Host.Seconds(0.5f);
		Assert.Equal(tiles[2].position.x + 10, tiles[0].position.x, 2);
	}

	[Fact]
	public void Enemy_scrolling_moves_its_leftmost_group_past_the_last_and_revives_it()
	{
		Scene.MainCamera();
		var layer = Scene.Make("EnemyGroups");
		var groups = Tiles(layer, 2, -12, -2, 6);
		foreach (var g in groups) { Scene.Make("Unit", g.gameObject, active: false); Scene.Make("Unit", g.gameObject, active: false); }
		layer.Add<Enemy_Scrolling>(e => e.Horizontal_position = 3);
		Scene.Load();
		Host.Frames(2);
		// After two frames the leftmost group, at -12, sits at 11 ahead of the group at 6, with
		// both units switched back on. The middle group keeps its place and stays off.
		Assert.Equal(11, groups[0].position.x);
		Assert.True(groups[0].GetChild(0).gameObject.activeSelf && groups[0].GetChild(1).gameObject.activeSelf);
		Assert.Equal(-2, groups[1].position.x);
		Assert.False(groups[1].GetChild(0).gameObject.activeSelf);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void No_layer_scrolls_while_paused_or_while_a_boss_is_on(bool paused)
	{
		Scene.Info();
		Scene.MainCamera();
		Ground(out var ground);
		var mountains = Scene.Make("Mountains");
		mountains.Add<Background_Mountains_Back_Controller>(m => m.MountainSpeed = -1);
		var buildings = Scene.Make("Buildings");
		buildings.Add<Background_Buildings>(b => b.BuildingSpeed = 1);
		var clouds = Scene.Make("Clouds");
		clouds.Add<InfiniteScrolling>(s => s.speed = -2);
		var tiles = new[] { ground[0], Tiles(mountains, 6, 0)[0], Tiles(buildings, 2, 0)[0], Tiles(clouds, 10, 0)[0] };
		Scene.Load();
		Communication.pause = paused;
		M5_Enemy_Controller.boss = !paused;
		Host.Seconds(2);
		// Each tile is still where it started: the ground at -5 and the other layers at 0.
		Assert.Equal(new[] { -5f, 0, 0, 0 }, Array.ConvertAll(tiles, t => t.position.x));
	}
}

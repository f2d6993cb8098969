/*
 * Checks coin drops. Build makes a helicopter, a wide ground, the screen's CoinSound, and an
 * inactive coin object. The coin object's CoinsController holds a pool of three coins from one
 * template and lets one go every half second. One test puts the helicopter on the coins' path and
 * follows them through collection, sound and return; the other puts it aside and watches a coin
 * bounce.
 */
using System;
using UnityEngine;
using Xunit;

public class CoinTests : GameTest
{
	// A dead enemy's coin object at the origin (kept off until the enemy dies, as TankHitAnimation
	// does) with its coin template, the one CoinSound of the screen, and what the coins may touch.
	static CoinsController Build(float heliX, float groundY)
	{
		Scene.Info();
		Scene.MainCamera();
		Scene.Make("Helicopter", tag: "Helicopter").At(heliX, 0).Add<BoxCollider2D>();
		Scene.Make("Ground", tag: "ground").At(0, groundY).Add<BoxCollider2D>(c => c.size = new Vector2(20, 1));
		var sound = Scene.Make("CoinSound");
		sound.Add<AudioSource>();
		sound.Add<CoinSound>();
		var coin = Scene.Make("Coin", tag: "Coin", active: false);
		coin.Add<Animator>();
		coin.Add<Rigidbody2D>();
		coin.Add<CircleCollider2D>(c => { c.isTrigger = true; c.radius = 0.2f; });
		coin.Add<CoinMovement>(m => { m.angle = 0.5f; m.life = 3; });
		var coins = Scene.Make("TankCoins", active: false);
		var pool = coins.Add<CoinsController>(c => { c.Max_Coins = 3; c.coinsTimer = 0.5f; c.Coins = coin; });
		Scene.Load();
		coins.SetActive(true);
		return pool;
	}

	[Fact]
	public void Coins_come_out_one_by_one_the_helicopter_collects_them_and_they_go_back_after_their_life()
	{
		var pool = Build(heliX: 0, groundY: -10);
		Host.Frame();
		Assert.Equal(3, pool._list.Count);
		var coins = pool._list.ToArray();
		// With coinsTimer 0.5, none of the three has left at 0.46 s and one has by 0.5 s,
		// unparented and above the origin.
		Host.Seconds(0.46f);
		Assert.Equal(3, pool._list.Count);
		Host.Seconds(0.04f);
		Assert.Equal(2, pool._list.Count);
		Assert.True(coins[0].activeSelf);
		Assert.Null(coins[0].transform.parent);
		Assert.True(coins[0].transform.position.y > 0);
		Host.Seconds(1);
		Assert.Empty(pool._list);
		// By 1.5 s all three are out and collected by the helicopter at x 0, so CoinCount is 3.
		Assert.Equal(3, GameInformation.InfoControl.CoinCount);
		Assert.All(coins, c => Assert.True(c.GetComponent<Animator>().GetBool("hit")));

		// The "hit" clip's event: two coins in one frame give one sound.
		var sound = GameObject.Find("CoinSound").GetComponent<AudioSource>();
		coins[0].GetComponent<CoinMovement>().Sound();
		coins[1].GetComponent<CoinMovement>().Sound();
		Host.Frames(3);
		Assert.Equal(1, sound.oneShots);

		Host.Seconds(3);
		// After their three-second life the coins are back in the pool, hidden and under the
		// pool's transform.
		Assert.Equal(3, pool._list.Count);
		Assert.All(coins, c => Assert.False(c.activeSelf));
		Assert.All(coins, c => Assert.Same(pool.transform, c.transform.parent));
	}

	[Fact]
	public void A_falling_coin_bounces_on_the_ground_and_a_missed_coin_is_not_counted()
	{
		var pool = Build(heliX: 5, groundY: -1);
		Host.Frame();
		var body = pool._list[0].GetComponent<Rigidbody2D>();
		Host.Seconds(0.6f);
		float last = body.velocity.y, lowest = 0;
		bool bounced = false;
		for (int i = 0; i < 50; i++)
		{
			Host.Frame();
			// A bounce is any frame whose vertical velocity exceeds the last frame's; the lowest y
			// is tracked across the fifty frames.
			bounced |= body.velocity.y > last;
			last = body.velocity.y;
			lowest = Math.Min(lowest, body.transform.position.y);
		}
		Assert.True(bounced);
		Assert.True(lowest < -0.3f);
		Assert.Equal(0, GameInformation.InfoControl.CoinCount);
		Assert.False(body.GetComponent<Animator>().GetBool("hit"));
	}
}

/*
 * Runs a whole fight built by FightScene.Build: each fire() sends three bullets that take 5 from a
 * tank with 20 health at x 0. After the tank's explosion resets it, the kill is scored.
 */
using UnityEngine;
using Xunit;

public class FightTests : GameTest
{
	[Fact]
	public void Bullets_fly_to_the_tank_take_its_health_down_and_its_kill_event_scores()
	{
		var fight = FightScene.Build(tankX: 0, tankHealth: 20);
		Host.Frame();
		fight.Firing.fire();
		Host.Frames(10);
		// Nothing reached the tank yet: bullets fly at 10 units a second from x = -4.7.
		Assert.Equal(20, fight.TankHealth.Total_Enemy_Health);
		Assert.Equal(3, fight.Bullets._list.Count);
		Host.Frames(40);
		// After 50 frames in all, the first three bullets have crossed from x -4.7 to the tank: 20
		// - 3 × 5 = 5 health left.
		Assert.Equal(20 - 3 * 5, fight.TankHealth.Total_Enemy_Health);

		fight.EndHitEffects();
		// Once the hit effects end, the pool lists 6 bullets.
		Assert.Equal(6, fight.Bullets._list.Count);
		fight.Firing.fire();
		Host.Frames(50);
		Assert.Equal(0, fight.TankHealth.Total_Enemy_Health);
		Assert.True(fight.TankExplosion.activeSelf);

		fight.TankExplosion.GetComponent<TankExplossionDeactivate>().ResetTank();
		// One kill scores 10 points and adds one enemy killed.
		Assert.Equal(10, GameInformation.InfoControl.Score);
		Assert.Equal(1, GameInformation.InfoControl.EnemiesKilled);
		Assert.False(fight.Tank.activeSelf);
	}
}

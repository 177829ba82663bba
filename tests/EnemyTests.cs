/*
 * Drives scripted play sessions on Level2 and Level3 through the Play base's Run, then checks
 * enemy behaviour against the rendered scene text, scene lookups and the shared inventory and
 * score. Commands run in order within a test, so each assertion depends on every earlier Run call
 * in that test.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests : Play
{
	/// <summary>
	/// Counts the lines of Program.Show() that contain the text as a case-sensitive substring, so a
	/// query can also carry the "at x,y,z" position suffix.
	/// </summary>
	static int Count(string what)
	{
		return Program.Show().Split('\n').Count(line => line.Contains(what));
	}

	[Fact]
	public void ASnakeChasesThePlayerAndShootsEverySecondInSight()
	{
		Run(Level3, "wait 1", "hold D 20", "hold W 35", "wait 23");
		Vector3 snake = Scene.Find("snake").transform.position;
		Assert.True(snake.x > 0 && snake.z < 28 && Get<Animator>("snake").GetBool("moving"));
		Assert.Equal(0, Count("bullet(Clone)"));
		// The first snake bullet appears one wait later, and the next only 50 waits after it, as
		// the counts after 49 waits and then 1 more show.
		Run("wait 1");
		Assert.Equal(1, Count("bullet(Clone)"));
		Run("wait 49");
		Assert.Equal(1, Count("bullet(Clone)"));
		// One bullet hit has cost one HP and five points.
		Assert.Equal((2, -5), (inventory.playerHP, score.score));
		Run("wait 1");
		Assert.Equal(2, Count("bullet(Clone)"));
	}

	[Fact]
	public void ASnakeStandingOnThePlayerLosesSightOfItAndHoldsItsFire()
	{
		Run(Level3, "wait 1", "hold D 20", "hold W 70", "wait 30");
		Assert.Contains("snake at 2,0.5,27", Program.Show());
		Run("wait 50");
		Assert.DoesNotContain("audio_gun", Sounds());
	}

	[Fact]
	public void ASnakeDrainsOneHPASecondWhileThePlayerStandsInIt()
	{
		Run(Level3, "wait 1");
		Transform player = Scene.Find("player").transform;
		Vector3 snake = Scene.Find("snake").transform.position;
		Vector3 away = new Vector3(0, 0.5f, 20);
		player.position = snake;
		// Contact drains at once: HP drops within one wait.
		Run("wait 1");
		Assert.Equal(2, inventory.playerHP);
		player.position = away;
		Run("wait 10");
		player.position = snake;
		// HP holds through 39 waits back in contact and drops on the 40th, which with the 10 waits
		// away makes 50 since the first drain.
		Run("wait 39");
		Assert.Equal(2, inventory.playerHP);
		Run("wait 1");
		Assert.Equal(1, inventory.playerHP);
		player.position = away;
		Run("wait 100");
		Assert.Equal(1, inventory.playerHP);
	}

	[Fact]
	public void AShotSnakeDiesForTenPointsOnce()
	{
		Run(Level3, "wait 1", "hold W 46", "click", "wait 1");
		Snake snake = Get<Snake>("snake");
		Assert.True(snake.dead && Get<Animator>("snake").GetBool("dead"));
		Assert.Equal(10, score.score);
		Vector3 fallen = snake.transform.position;
		// Neither the score nor the body's z changes in the next 50 waits.
		Run("wait 50");
		Assert.Equal(10, score.score);
		Assert.Equal(fallen.z, snake.transform.position.z);
	}

	[Fact]
	public void ATurretShootsThePlayerOnlyInSightItsShotGoesAfterItsTimeAndTheShotgunKillsItOnce()
	{
		Run(Level2, "wait 1", "hold W 50");
		Assert.Equal(0, Count("turretBullet(Clone)"));
		Run("hold W 10");
		Assert.Equal(1, Count("turretBullet(Clone)"));
		Run("hold W 15", "wait 100");
		Assert.Equal(0, Count("turretBullet(Clone)"));
		Run("hold S 15");
		Assert.Equal(1, Count("turretBullet(Clone)"));
		Run("turn 45", "click", "wait 1");
		Assert.True(Get<Turret>("turret").dead);
		Assert.Equal(10, score.score);
		Run("wait 100");
		Assert.Equal(0, Count("turretBullet(Clone)"));
		// Over these 100 waits the score falls from 10 to 5 while the turret bullet count returns
		// to zero.
		Assert.Equal(5, score.score);
	}

	[Fact]
	public void ABulletCostsHPAndPointsOnceWithTheHurtOverlayAndGoesOnEscape()
	{
		Run(Level2, "wait 1", "hold W 60", "wait 10");
		string screen = Program.Show();
		Assert.Contains("delayBullet at -2.2,0.8,-26", screen);
		// The bullet is placed, but no sprite line is shown for it yet.
		Assert.DoesNotContain("delayBulletSprite", screen);
		Run("wait 25");
		screen = Program.Show();
		Assert.Equal((2, -5), (inventory.playerHP, score.score));
		Assert.Contains("texture hurtEffect at 0,0 size 1920x1080", screen);
		Assert.Contains("audio_hurt", screen);
		Run("wait 20");
		Assert.Equal((2, -5), (inventory.playerHP, score.score));
		Run("hold Escape", "wait 1");
		Assert.Equal(0, Count("turretBullet(Clone)"));
	}

	[Fact]
	public void AMissedBulletLeavesAHitEffectOnAWall()
	{
		Run(Level2, "wait 1", "hold W 75", "wait 70");
		Assert.Equal(1, Count("hitSprite(Clone) at 3.92,0.8,-26"));
		Assert.Equal(3, inventory.playerHP);
	}

	[Fact]
	public void FreeingTheMonkeyPaysInEveryRunAndKillingItCostsOnce()
	{
		Run(Level2, "wait 1", "click", "wait 20");
		Assert.Equal(15, score.score);
		// After reloading Level2 the score again reads 15, and the kill then takes it to 0 only
		// once.
		Run("hold Escape", Level2, "wait 1", "click", "wait 20");
		Assert.Equal(15, score.score);
		Run("click", "wait 1");
		Assert.True(Get<Monkey>("monkey").dead);
		Assert.Equal(0, score.score);
		Run("wait 20");
		Assert.Equal(0, score.score);
	}
}

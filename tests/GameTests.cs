using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests : Play
{
	/// <summary>
	/// Appended after Level1 in two tests to finish level 1 first; at the host's 0.02 s frames the
	/// 120 frames of W hold the key for 2.4 s.
	/// </summary>
	const string ToTheElevator = "hold W 120;hold D 20;hold Space;hold W 15;wait 1";

	/// <summary>
	/// Splits one string into several commands, so a test can write a whole route as a single
	/// ';'-joined text.
	/// </summary>
	static void Run(string lines)
	{
		Play.Run(lines.Split(';'));
	}

	[Fact]
	public void DeathReturnsToTheMenuWithoutStatsAndTheNextLevelStartsWithThreeHP()
	{
		Run(Level1 + ";wait 1;" + ToTheElevator);
		// This label is only expected once level 1 is done; the test later checks that death
		// removes it.
		Assert.Contains("label \"Level: Prison\"", Program.Show());
		Run(Level3 + ";wait 1;hold W 42;wait 120");
		string screen = Program.Show();
		Assert.True(inventory.dead && menu.inMainMenu && menu.completedLevel1);
		Assert.Contains("label \"You died... :(\"", screen);
		Assert.DoesNotContain("Level: Prison", screen);
		// 500,0.5,500 is playerSpawn: Scene puts it at 500,500, and Place gives every object a
		// height of 0.5.
		Assert.Contains("player at 500,0.5,500", screen);
		Run(Level1 + ";wait 1");
		// 3 is the playerHP that Scene gives Inventory, so a new level starts from it again after
		// a death.
		Assert.Equal(3, inventory.playerHP);
		Assert.False(inventory.dead);
	}

	[Fact]
	public void EscapeInALevelReturnsToTheMenuAndClearsTheStats()
	{
		Run(Level1 + ";wait 1;" + ToTheElevator + ";" + Level1 + ";wait 1;hold W 25;hold Escape;wait 1");
		string screen = Program.Show();
		Assert.True(menu.inMainMenu);
		Assert.False(menu.completedLevel1 || menu.showStats);
		Assert.DoesNotContain("Level: Prison", screen);
		Assert.Contains("player at 500,0.5,500", screen);
		// The 25 frames of W taken before Escape reach the banana, as in ItemTests, so this checks
		// that Escape put it back.
		Assert.False(Get<ItemBanana>("banana").taken);
		Assert.False(Screen.lockCursor);
		Assert.True(Screen.showCursor);
	}

	[Fact]
	public void TheHudShowsHeartsKeysScoreTimeAndTheWeapon()
	{
		Run(Level1 + ";wait 1;hold W 100");
		// 125.7 s is 2 min 5.7 s; the HUD is expected to show it as 02:05, dropping the 0.7 s.
		menu.GetComponent<Timer>().timer = 125.7f;
		Run("wait 1");
		string[] screen = Program.Show().Split('\n');
		// 8 containers match Scene's playerMaxHP. The 4 hearts are the starting 3 plus the heart
		// pickup.
		Assert.Equal(8, screen.Count(line => line.Contains("texture heartContainerTexture")));
		Assert.Equal(4, screen.Count(line => line.Contains("texture heartTexture")));
		Assert.Contains("  texture greenKeyTexture at 27,43 size 120x120", screen);
		// 120 is banana 100, heart 5, shells 5 and key 10, the same steps ItemTests checks one by
		// one.
		Assert.Contains("  label \"Score: 120\" at 2,940 size 384x120", screen);
		Assert.Contains("  label \"02:05\" at 0,1 size 1920x192", screen);
		Assert.Contains("  texture knifeTex at 1728,918 size 160x160", screen);
		Run("hold W 20");
		string shown = Program.Show();
		Assert.Contains("label \"11\" at 1740,886", shown);
		Assert.Contains("texture shotgunTex", shown);
		Assert.DoesNotContain("knifeTex", shown);
	}

	[Fact]
	public void EffectsVanishAfterTheirTime()
	{
		// Scene gives effects 0.5 s, which is 25 frames. A clone made on the click frame is still
		// there after 25 more frames and gone after one more.
		Run(Level2 + ";wait 1;click;wait 25");
		Assert.Contains("shotgunHitEffect(Clone)", Program.Show());
		Run("wait 1");
		Assert.DoesNotContain("shotgunHitEffect(Clone)", Program.Show());
	}

	[Fact]
	public void ReturningToTheMenuPutsTheLevelsBack()
	{
		Run(Level1 + ";wait 1;hold W 125;hold Escape");
		foreach (string pickup in new[] { "banana", "heart", "shells", "greenKeyCard", "shotgunPickup" })
		{
			Assert.True(Get<SpriteRenderer>(pickup).enabled);
		}
		Run(Level2 + ";wait 1;click;wait 20;click;hold W 60;turn 45;click;wait 1");
		Assert.True(Get<Monkey>("monkey").dead && Get<Turret>("turret").dead);
		Run("hold Escape;wait 1");
		Assert.False(Get<Animator>("glass").GetBool("shattered") || Get<Monkey>("monkey").dead || Get<Turret>("turret").dead);
		Assert.True(Get<BoxCollider>("glass").enabled && Get<BoxCollider>("monkey").enabled && Get<CapsuleCollider>("turret").enabled);
		Run(Level3 + ";turn 45;wait 20;click;turn -45;wait 20;hold W 46;hold Space;click;wait 1");
		Assert.True(Get<Door>("door").doorOpen && Get<Snake>("snake").dead && !Get<BoxCollider>("crackedWall").enabled);
		Run("hold Escape;wait 1");
		Assert.False(Get<Door>("door").doorOpen || Get<Animator>("door").GetBool("open") || Get<Snake>("snake").dead);
		Assert.True(Get<BoxCollider>("crackedWall").enabled && Get<BoxCollider>("snake").enabled);
		// 0,0.5,28 is where Scene places the snake, so Escape moved it back after it walked.
		Assert.Contains("snake at 0,0.5,28", Program.Show());
	}
}

/*
 * Drives the game's main menu through Program's text commands and checks both what Program.Show
 * draws and what the player's Menu, Guns, Inventory, Score and Timer hold. Each test starts from
 * the fresh game that the Play constructor builds, then sends clicks, pointer moves, key holds and
 * waits through Run. Parallel runs are turned off for the assembly because every test goes through
 * the same static Program and Scene.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MenuTests : Play
{
	[Fact]
	public void StartsInTheMenuWithThePlayerParkedAndHalted()
	{
		string screen = Program.Show();
		Assert.Contains("player at 500,0.5,500", screen);
		Assert.True(menu.inMainMenu);
		Assert.False(menu.GetComponent<Player>().canMove);
		Assert.False(guns.canShoot || guns.canStab || guns.hasShotgun || guns.hasKnife);
		foreach (string drawn in new[] { "texture bg", "texture logo", "texture lvlselect", "button exitSkin", "button level1Skin", "button level2Skin", "button level3Skin", "button optionSkin", "label \"A game by" })
		{
			Assert.Contains(drawn, screen);
		}
	}

	[Theory]
	[InlineData(Level1, "0,0.5,0 yaw 90", false)]
	[InlineData(Level2, "0,0.5,-20 yaw 180", true)]
	[InlineData(Level3, "0,0.5,20 yaw 0", true)]
	public void LevelSelectPutsThePlayerAtItsSpawnArmedForTheLevel(string level, string spawn, bool shotgun)
	{
		// Playing part of Level1 and escaping first shows that picking a level resets position,
		// weapons, ammo, HP, score and timer instead of carrying them over.
		Run(Level1, "hold W 30", "hold Escape", level, "wait 1");
		string screen = Program.Show();
		Assert.Contains("player at " + spawn, screen);
		Assert.Equal(shotgun, guns.hasShotgun && guns.shotgunAcquired && Scene.Find("shotgun").activeSelf);
		Assert.Equal(!shotgun, guns.hasKnife && Scene.Find("knife").activeSelf);
		Assert.Equal(8, guns.bulletsLeft);
		Assert.Equal(shotgun, screen.Contains("label \"8\""));
		Assert.Equal(3, inventory.playerHP);
		Assert.Equal(0, score.score);
		Assert.Equal(0.02f, menu.GetComponent<Timer>().timer, 3);
		Assert.True(Screen.lockCursor);
	}

	[Fact]
	public void OptionsStepTheVolumeAndSwitchTheMusic()
	{
		Run("click 1300 200", "wait 1");
		string screen = Program.Show();
		foreach (string drawn in new[] { "texture wasd", "texture look", "texture shoot", "texture swap", "texture esc", "texture space", "button backSkin", "button soundSkin3", "button musicSkin" })
		{
			Assert.Contains(drawn, screen);
		}
		float[] volumes = new float[4];
		for (int click = 0; click < 4; click++)
		{
			Run("click 1080 800", "wait 1");
			volumes[click] = AudioListener.volume;
		}
		// Each click steps the volume down through 0.75, 0.35 and 0, and the fourth click wraps it
		// back to 1.
		Assert.Equal(new[] { 0.75f, 0.35f, 0f, 1f }, volumes);
		AudioSource music = Get<AudioSource>("camera");
		Run("click 1349 800", "wait 1");
		Assert.False(music.enabled);
		Run("click 1349 800", "wait 1");
		Assert.True(music.enabled);
		Run("click 1300 200", "wait 1");
		Assert.False(menu.inOptions);
		Assert.Contains("button level1Skin", Program.Show());
	}

	[Fact]
	public void ExitAsksBeforeItQuits()
	{
		Run("click 542 800", "wait 1");
		Assert.Contains("button yupSkin", Program.Show());
		Run("click 1080 800", "wait 1");
		Assert.DoesNotContain("button yupSkin", Program.Show());
		// A click away from any button leaves Run returning true, while clicking 811 800 after
		// reopening the exit prompt makes it return false.
		Assert.True(Program.Run("click 20 20"));
		Run("click 542 800");
		Assert.False(Program.Run("click 811 800"));
	}

	[Fact]
	public void EnteringAButtonPlaysItsSoundOncePerEntry()
	{
		Run("point 500 750", "point 520 760");
		Assert.Equal("sounds: audio_select4", Sounds());
		Run("point 100 100", "point 800 500", "point 500 750");
		// Sounds calls Show, so this holds only what played since the check above; moving within
		// the button added nothing, while leaving and coming back plays audio_select4 again.
		Assert.Equal("sounds: audio_select, audio_select4", Sounds());
	}
}

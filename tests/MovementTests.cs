/*
 * Plays the levels through held keys, mouse turns and waits, and checks the player's position and
 * yaw, the weapon's bobbing flag, grate travel, the elevator's end-of-level stats and billboard
 * facing in Program.Show's text.
 */
using UnityEngine;
using Xunit;

public class MovementTests : Play
{
	[Fact]
	public void KeysWalkAlongTheFacingAndBobTheWeapon()
	{
		Run(Level1, "wait 1", "hold W 10");
		Assert.Contains("player at 1,0.5,0 yaw 90", Program.Show());
		Assert.True(Get<Animator>("knife").GetBool("moving"));
		// Each held step moves 0.1, so from 1,0 the sideways, backward and paired-arrow moves net
		// out at 0.5,0.5, which means a diagonal arrow pair adds 0.1 on both axes.
		Run("hold D 5", "hold S 5", "hold A 10", "hold UpArrow RightArrow 5", "hold DownArrow LeftArrow 5");
		Assert.Contains("player at 0.5,0.5,0.5 yaw 90", Program.Show());
		Run("wait 1");
		Assert.False(Get<Animator>("knife").GetBool("moving"));
	}

	[Fact]
	public void MouseXTurnsTheYawOnlyInALevel()
	{
		Run("turn 45");
		Assert.Contains("player at 500,0.5,500 yaw 0", Program.Show());
		Run(Level1, "turn 45", "turn -10 2");
		Assert.Contains("player at 0,0.5,0 yaw 140", Program.Show());
	}

	[Fact]
	public void SpaceAtAGrateMovesThePlayerToTheOther()
	{
		Run(Level1, "wait 1", "hold W 120", "hold D 20");
		Program.Show();
		Run("hold Space", "wait 1");
		string screen = Program.Show();
		Assert.Contains("player at 30,0.5,0", screen);
		Assert.Contains("sounds: audio_Grate\n", screen);
		Run("hold Space", "wait 1");
		Assert.Contains("player at 12,0.5,-2", Program.Show());
	}

	[Fact]
	public void TheElevatorEndsTheLevelWithItsStats()
	{
		// At the 0.02 per step seen in the level-select test, the 220 held and waited steps here
		// come to 4.4 seconds, shown as 00:04.
		Run(Level1, "wait 1", "hold W 120", "hold D 20", "hold Space", "wait 62", "hold W 15", "wait 1");
		string screen = Program.Show();
		Assert.True(menu.inMainMenu && menu.completedLevel1);
		foreach (string stat in new[] { "\"Level: Prison\"", "\"Time: 00:04\"", "\"Score: 130\"", "\"Bananas found: 1/5\"" })
		{
			Assert.Contains("label " + stat, screen);
		}
		Run(Level3, "wait 1", "hold A 35", "wait 1");
		Assert.Contains("label \"Level: Hell?\"", Program.Show());
		Run(Level2, "wait 1", "hold W 100", "wait 1");
		Assert.Contains("label \"Level: Freezer\"", Program.Show());
	}

	[Fact]
	public void ABillboardTurnsAboutTheVerticalToFaceThePlayer()
	{
		Run(Level1, "wait 1", "hold W 30");
		// W30 leaves the player at 3,0,0, due -z of the billboard, so it faces yaw 180; A30 then
		// S30 end at 0,0,3, due -x, giving 270.
		Assert.Contains("billboard at 3,0.5,3 yaw 180", Program.Show());
		Run("hold A 30", "hold S 30");
		Assert.Contains("billboard at 3,0.5,3 yaw 270", Program.Show());
	}
}

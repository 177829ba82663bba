/*
 * Exercises the knife and shotgun in the levels by stabbing, shooting and swapping with right
 * clicks, then checks Guns fields, enemy HP, animator flags, colliders, spawned effect clones and
 * the sounds Program.Show lists. A Show call before an attack clears the sound list, so only that
 * attack's sounds are compared.
 */
using UnityEngine;
using Xunit;

public class WeaponTests : Play
{
	[Fact]
	public void TheKnifeHitsWithinReachOfItsEdge()
	{
		Run(Level2, "wait 1", "click right", "hold W 75", "turn -45", "hold W 30", "wait 20");
		Program.Show();
		Run("click", "wait 1");
		Assert.Equal("sounds: audio_Knife", Sounds());
		Assert.True(Get<Animator>("knife").GetBool("stabbed"));
		Run("wait 20", "hold W 2", "click", "wait 1");
		string screen = Program.Show();
		// No Show ran since the first stab, so both stabs' sounds are listed, and only the closer
		// second stab hit the wall.
		Assert.Contains("sounds: audio_Knife, audio_WallKnife\n", screen);
		Assert.Contains("knifeHitEffect(Clone) at 3.9,0.5,-27.5", screen);
	}

	[Fact]
	public void TheKnifeBleedsSnakesAndMonkeys()
	{
		Run(Level3, "wait 1", "click right", "hold W 46", "wait 40", "click", "wait 1");
		Assert.Equal(1, Get<Snake>("snake").snakeHP);
		Assert.Contains("bloodEffect(Clone)", Program.Show());
		// Level2 starts with the shotgun, so the first click fires it and the right click then
		// swaps to the knife for the monkey.
		Run("hold Escape", Level2, "wait 1", "click", "wait 20", "click right", "hold W 25", "click", "wait 1");
		Assert.True(Get<Monkey>("monkey").dead);
		Assert.Contains("bloodRedEffect(Clone)", Program.Show());
	}

	[Fact]
	public void TheShotgunShattersGlassAndCrackedWalls()
	{
		Run(Level2, "wait 1", "click", "wait 1");
		string screen = Program.Show();
		Assert.Equal(7, guns.bulletsLeft);
		Assert.Contains("label \"7\"", screen);
		Assert.Contains("audio_Shotgun, glass\n", screen);
		Assert.True(Get<Animator>("shotgun").GetBool("shot"));
		Assert.True(Get<Animator>("glass").GetBool("shattered"));
		Assert.False(Get<BoxCollider>("glass").enabled);
		Run("wait 20", "click", "wait 1");
		Assert.Equal(0, Get<Monkey>("monkey").monkeyHP);
		Run("hold Escape", Level3, "turn 45", "wait 20", "click", "wait 1");
		Assert.True(Get<Animator>("crackedWall").GetBool("shattered"));
		Assert.False(Get<BoxCollider>("crackedWall").enabled);
	}

	[Fact]
	public void AnEmptyShotgunSaysOutOfBullets()
	{
		Run(Level3, "wait 1");
		// Level3 starts with 8 rounds, so eight shots empty it, and the ninth click plays no sound
		// and shows the label instead.
		for (int shot = 0; shot < 8; shot++)
		{
			Run("click", "wait 20");
		}
		Program.Show();
		Run("click", "wait 1");
		string screen = Program.Show();
		Assert.Equal(0, guns.bulletsLeft);
		Assert.Contains("label \"Out of Bullets\"", screen);
		Assert.Contains("sounds: \n", screen);
	}

	[Fact]
	public void RightClickSwapsWeaponsOnceTheShotgunIsAcquired()
	{
		// Level1 gives only the knife, so this right click changes nothing until W115 reaches the
		// shotgun.
		Run(Level1, "wait 1", "click right", "wait 1");
		Assert.True(guns.hasKnife && Scene.Find("knife").activeSelf && !Scene.Find("shotgun").activeSelf);
		Run("hold W 115", "wait 1");
		Assert.True(guns.hasShotgun && Scene.Find("shotgun").activeSelf);
		Run("click right", "wait 1");
		Assert.True(guns.hasKnife && guns.canStab && !guns.canShoot && Scene.Find("knife").activeSelf);
		Run("click right", "wait 1");
		Assert.True(guns.hasShotgun && guns.canShoot && Scene.Find("shotgun").activeSelf && !Scene.Find("knife").activeSelf);
	}
}

using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The main menu, through the scene that play builds; each test starts the game anew.
/// </summary>
public class MenuTests
{
	readonly Menu menu;
	readonly Guns guns;

	public MenuTests()
	{
		Program.Start();
		menu = Scene.Find("player").GetComponent<Menu>();
		guns = menu.GetComponent<Guns>();
	}

	[Fact]
	public void StartsInTheMenuWithThePlayerParkedAndHalted()
	{
		Transform player = menu.transform;
		Assert.Equal(new[] { 500f, 0.5f, 500f }, new[] { player.position.x, player.position.y, player.position.z });
		Assert.True(menu.inMainMenu);
		Assert.False(menu.GetComponent<Player>().canMove);
		Assert.False(guns.canShoot || guns.canStab || guns.hasShotgun || guns.hasKnife);
		string screen = Program.Show();
		foreach (string drawn in new[] { "texture bg", "texture logo", "texture lvlselect", "button exitSkin", "button level1Skin", "button level2Skin", "button level3Skin", "button optionSkin", "label \"A game by" })
		{
			Assert.Contains(drawn, screen);
		}
	}
}

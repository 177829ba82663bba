using Xunit;

public class ItemTests : Play
{
	[Fact]
	public void PickupsGrantOnceEachUntilReset()
	{
		// The walk runs east along the row that Scene lays out, with a banana, heart, shells,
		// green key and shotgun 2 units apart.
		Run(Level1, "wait 1", "hold W 25");
		Assert.Equal((100, 1), (score.score, score.bananasFound));
		Run("hold W 20");
		Assert.Equal((105, 4), (score.score, inventory.playerHP));
		Run("hold W 20");
		Assert.Equal((110, 11), (score.score, guns.bulletsLeft));
		Run("hold W 40");
		Assert.Equal((120, true), (score.score, inventory.hasGreenKey));
		Run("hold W 20");
		Assert.Equal((130, true), (score.score, guns.hasShotgun && guns.shotgunAcquired));
		// Walking back over the whole row and along it again must change nothing, because each
		// pickup grants once.
		Run("hold S 120", "hold W 120");
		Assert.Equal((130, 1, 4, 11), (score.score, score.bananasFound, inventory.playerHP, guns.bulletsLeft));
		Run("hold Escape", Level1, "wait 1", "hold W 25");
		Assert.Equal((100, 1), (score.score, score.bananasFound));
	}

	[Fact]
	public void AColouredDoorStaysShutUntilItsKeyIsHeldAndUsesItUp()
	{
		Run(Level1, "wait 1", "hold W 79");
		// Show empties World.sounds, so only the sounds made by the next command reach Sounds.
		Program.Show();
		Run("hold Space");
		Door door = Get<Door>("greenDoor");
		Assert.False(door.doorOpen);
		Assert.Equal("sounds: audio_doorLocked", Sounds());
		// Goes past the door to the key, comes back and presses Space; opening the door is
		// expected to use the key up.
		Run("hold W 20", "hold S 20", "hold Space");
		Assert.True(door.doorOpen && Get<UnityEngine.Animator>("greenDoor").GetBool("open"));
		Assert.False(inventory.hasGreenKey);
		Assert.Equal("sounds: audio_Pickup, audio_doorOpen", Sounds());
	}

	[Fact]
	public void SpaceOpensAPlainDoorAndASnakeOpensAnyDoorItTouches()
	{
		Door door = Get<Door>("door");
		Run(Level3, "wait 1", "hold W 43", "wait 1");
		Assert.False(door.doorOpen);
		Run("hold Space");
		Assert.True(door.doorOpen);
		// Without Space the door stays shut at first, and it only opens once the snake, walking
		// for longer, reaches it.
		Run("hold Escape", Level3, "wait 1", "hold W 42", "wait 25");
		Assert.False(door.doorOpen);
		Run("wait 25");
		Assert.True(door.doorOpen);
	}
}

using System.Linq;
using UnityEngine;

/// <summary>
/// Starts the game anew through play's scene for each test, and types commands into it.
/// </summary>
public abstract class Play
{
	protected const string Level1 = "click 811 530";
	protected const string Level2 = "click 1080 530";
	protected const string Level3 = "click 1349 530";

	protected readonly Menu menu;
	protected readonly Guns guns;
	protected readonly Inventory inventory;
	protected readonly Score score;

	protected Play()
	{
		Program.Start();
		menu = Scene.Find("player").GetComponent<Menu>();
		guns = menu.GetComponent<Guns>();
		inventory = menu.GetComponent<Inventory>();
		score = menu.GetComponent<Score>();
	}

	protected static void Run(params string[] lines)
	{
		foreach (string line in lines)
		{
			Program.Run(line);
		}
	}

	protected static T Get<T>(string name) where T : Component
	{
		return Scene.Find(name).GetComponent<T>();
	}

	/// <summary>
	/// The sounds played since the last show.
	/// </summary>
	protected static string Sounds()
	{
		return Program.Show().Split('\n').First(line => line.StartsWith("sounds:"));
	}
}

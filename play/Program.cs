// The start: does the host's part. It loads the scene, runs frames of 0.02 s on a 1920 x 1080
// screen, takes typed commands one a line and prints what the screen would show.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Program
{
	static float pointerX;
	static float pointerY;

	public static void Main()
	{
		Start();
		string line;
		while ((line = Console.ReadLine()) != null && Run(line))
		{
		}
	}

	/// <summary>
	/// Loads the scene and runs its first frame.
	/// </summary>
	public static void Start()
	{
		Scene.Build();
		pointerX = 0;
		pointerY = 0;
		Frames(1, new KeyCode[0], -1, 0);
	}

	/// <summary>
	/// Runs one command; false once the game has quit.
	/// </summary>
	public static bool Run(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string command = words.Length == 0 ? "" : words[0];
		List<float> numbers = new List<float>();
		List<string> names = new List<string>();
		foreach (string word in words.Skip(1))
		{
			if (float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out float number))
			{
				numbers.Add(number);
			}
			else
			{
				names.Add(word);
			}
		}
		if (command == "hold")
		{
			List<KeyCode> keys = new List<KeyCode>();
			foreach (string word in names)
			{
				if (!Enum.TryParse(word, true, out KeyCode key))
				{
					Console.Error.WriteLine("no such key: " + word);
					return true;
				}
				keys.Add(key);
			}
			Frames(numbers.Count > 0 ? (int)numbers[0] : 1, keys, -1, 0);
		}
		else if (command == "click" || command == "point")
		{
			if (numbers.Count >= 2)
			{
				pointerX = numbers[0];
				pointerY = numbers[1];
			}
			Frames(1, new KeyCode[0], command == "point" ? -1 : names.Contains("right") ? 1 : 0, 0);
		}
		else if (command == "turn" && numbers.Count > 0)
		{
			Frames(numbers.Count > 1 ? (int)numbers[1] : 1, new KeyCode[0], -1, numbers[0]);
		}
		else if (command == "wait" && numbers.Count > 0)
		{
			Frames((int)numbers[0], new KeyCode[0], -1, 0);
		}
		else if (command == "show")
		{
			Console.Write(Show());
		}
		else if (command != "")
		{
			Console.Error.WriteLine("commands: hold KEY... [N], click [X Y] [right], point X Y, turn DX [N], wait N, show");
		}
		return !Application.quit;
	}

	/// <summary>
	/// What the last frame's OnGUI drew, the sounds since the last show, and the active objects.
	/// </summary>
	public static string Show()
	{
		StringBuilder text = new StringBuilder("screen:\n");
		foreach (GUI.Drawn drawn in GUI.drawn)
		{
			text.Append("  " + drawn + "\n");
		}
		text.Append("sounds: " + string.Join(", ", World.sounds) + "\n");
		World.sounds.Clear();
		text.Append("objects:\n");
		foreach (GameObject found in World.objects.Where(found => found.activeInHierarchy))
		{
			Vector3 at = found.transform.position;
			text.Append("  " + found.name + " at " + Format(at.x) + "," + Format(at.y) + "," + Format(at.z) + " yaw " + Format(found.transform.rotation.yaw));
			Animator animator = found.GetComponent<Animator>();
			if (animator != null && animator.trueBools.Any())
			{
				text.Append(" " + string.Join(" ", animator.trueBools));
			}
			SpriteRenderer sprite = found.GetComponent<SpriteRenderer>();
			if (sprite != null && !sprite.enabled)
			{
				text.Append(" hidden");
			}
			text.Append("\n");
		}
		return text.ToString();
	}

	static void Frames(int count, IEnumerable<KeyCode> keys, int button, float mouseX)
	{
		for (int frame = 0; frame < count && !Application.quit; frame++)
		{
			Input.Set(keys, frame == 0 ? button : -1, mouseX);
			Input.Point(pointerX, pointerY);
			World.Frame();
		}
	}

	static string Format(float value)
	{
		return value.ToString("0.##", CultureInfo.InvariantCulture);
	}
}

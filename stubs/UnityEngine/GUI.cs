// Stand-in for the Unity engine: immediate-mode GUI that keeps what each frame drew, and the assets.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ScaleMode
	{
		StretchToFill
	}

	public class Texture : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class Sprite : Object
	{
	}

	public class GUIStyle
	{
		public int fontSize { get; set; }
	}

	public class GUISkin : Object
	{
		public GUIStyle label { get; } = new GUIStyle();
	}

	public static class GUI
	{
		/// <summary>
		/// One thing drawn: a texture or a button by name, or a label by its text.
		/// </summary>
		internal class Drawn
		{
			internal string kind;
			internal string name;
			internal Rect place;

			public override string ToString()
			{
				string shown = kind == "label" ? "\"" + name.Replace("\n", "\\n") + "\"" : name;
				return kind + " " + shown + " at " + place.x + "," + place.y + " size " + place.width + "x" + place.height;
			}
		}

		internal static List<Drawn> drawn = new List<Drawn>();
		internal static bool clickUsed;
		static readonly GUISkin defaultSkin = new GUISkin { name = "default" };
		static GUISkin current;

		/// <summary>
		/// Null gives the default skin.
		/// </summary>
		public static GUISkin skin
		{
			get { return current ?? defaultSkin; }
			set { current = value; }
		}

		/// <summary>
		/// True for a left click inside it this frame; the first button that takes a click uses it
		/// up. It is named after the skin it is drawn with.
		/// </summary>
		public static bool Button(Rect position, string text)
		{
			drawn.Add(new Drawn { kind = "button", name = skin.name, place = position });
			if (clickUsed || !Input.GetMouseButtonDown(0) || !position.Contains(Input.guiPointer))
			{
				return false;
			}
			clickUsed = true;
			return true;
		}

		public static void Label(Rect position, string text)
		{
			drawn.Add(new Drawn { kind = "label", name = text, place = position });
		}

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode = ScaleMode.StretchToFill, bool alphaBlend = true, float imageAspect = 0)
		{
			drawn.Add(new Drawn { kind = "texture", name = image == null ? "none" : image.name, place = position });
		}
	}
}

// Stand-in for the Unity engine: the frame loop, coroutines, trigger messages and the host's state.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public enum Space
	{
		World,
		Self
	}

	public static class Time
	{
		/// <summary>
		/// Every frame here lasts exactly 0.02 s, while Unity's deltaTime varies from frame to
		/// frame.
		/// </summary>
		public static float deltaTime { get { return 0.02f; } }
	}

	public static class Screen
	{
		public static int width { get { return 1920; } }
		public static int height { get { return 1080; } }
		public static bool showCursor { get; set; } = true;
		public static bool lockCursor { get; set; }
	}

	public static class Application
	{
		internal static bool quit;

		public static bool isEditor { get { return false; } }
		public static bool isWebPlayer { get { return false; } }

		public static void Quit()
		{
			quit = true;
		}
	}

	/// <summary>
	/// Everything in the scene, and one frame of the engine's loop.
	/// </summary>
	internal static class World
	{
		internal class Routine
		{
			internal MonoBehaviour owner;
			internal IEnumerator body;
			internal double due;
		}

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> destroying = new List<Object>();
		internal static List<string> sounds = new List<string>();
		static List<Routine> routines = new List<Routine>();
		static HashSet<(GameObject, GameObject)> touching = new HashSet<(GameObject, GameObject)>();
		static int frames;
		static double time;

		/// <summary>
		/// Empties the scene and puts the engine back as it starts.
		/// </summary>
		internal static void Clear()
		{
			objects.Clear();
			destroying.Clear();
			sounds.Clear();
			routines.Clear();
			touching.Clear();
			frames = 0;
			time = 0;
			Input.Set(new KeyCode[0], -1, 0);
			Input.previous.Clear();
			GUI.drawn.Clear();
			AudioListener.volume = 1;
			Screen.showCursor = true;
			Screen.lockCursor = false;
			Application.quit = false;
		}

		/// <summary>
		/// New scripts wake and start, then triggers, Update, coroutines, agents, LateUpdate and
		/// OnGUI run, and what was destroyed goes.
		/// </summary>
		internal static void Frame()
		{
			frames++;
			time = frames * (double)Time.deltaTime;
			List<MonoBehaviour> fresh = Active<MonoBehaviour>().Where(script => !script.awake).ToList();
			foreach (MonoBehaviour script in fresh)
			{
				script.awake = true;
				Send(script, "Awake");
			}
			foreach (MonoBehaviour script in fresh)
			{
				// Start is sent here even to a disabled script, while Unity sends it only once the
				// script is enabled.
				script.started = true;
				Send(script, "Start");
			}
			Triggers();
			Broadcast("Update");
			// Routines keep running while their object is inactive or their script disabled, while
			// Unity stops an object's coroutines when it is deactivated.
			foreach (Routine routine in routines.ToList())
			{
				if (routine.due <= time + 1e-6)
				{
					Step(routine);
				}
			}
			foreach (NavMeshAgent agent in Active<NavMeshAgent>())
			{
				agent.Move();
			}
			Broadcast("LateUpdate");
			GUI.drawn.Clear();
			GUI.clickUsed = false;
			// OnGUI runs once a frame here, while Unity may call it several times a frame, once
			// for each GUI event.
			Broadcast("OnGUI");
			foreach (Object gone in destroying)
			{
				if (gone is GameObject gameObject)
				{
					Remove(gameObject);
				}
				else if (gone is Component component)
				{
					component.gameObject.components.Remove(component);
				}
			}
			destroying.Clear();
			Input.previous = new HashSet<KeyCode>(Input.held);
		}

		/// <summary>
		/// The components of that kind on active objects.
		/// </summary>
		static List<T> Active<T>()
		{
			return objects.Where(found => found.activeInHierarchy).SelectMany(found => found.components.OfType<T>()).ToList();
		}

		static void Broadcast(string message)
		{
			foreach (MonoBehaviour script in Active<MonoBehaviour>())
			{
				if (script.started && script.enabled && script.gameObject.activeInHierarchy)
				{
					if (message == "OnGUI")
					{
						GUI.skin = null;
					}
					Send(script, message);
				}
			}
		}

		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>
		/// Calls the script's method of that name, private ones too. An error in a script is logged
		/// and the frame goes on.
		/// </summary>
		static void Send(MonoBehaviour script, string message, params object[] arguments)
		{
			(Type, string) key = (script.GetType(), message);
			if (!methods.TryGetValue(key, out MethodInfo method))
			{
				method = methods[key] = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			}
			try
			{
				method?.Invoke(script, arguments);
			}
			catch (TargetInvocationException error)
			{
				Console.Error.WriteLine(script.GetType().Name + "." + message + ": " + error.InnerException);
			}
		}

		/// <summary>
		/// Runs a coroutine to its next yield and says when it is due again.
		/// </summary>
		internal static void Step(Routine routine)
		{
			bool more;
			try
			{
				more = routine.body.MoveNext();
			}
			catch (Exception error)
			{
				Console.Error.WriteLine(routine.owner.GetType().Name + " coroutine: " + error);
				more = false;
			}
			if (!more)
			{
				routines.Remove(routine);
				return;
			}
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			routine.due = time + (wait == null ? Time.deltaTime / 2 : wait.seconds);
			if (!routines.Contains(routine))
			{
				routines.Add(routine);
			}
		}

		/// <summary>
		/// The box of an object with an enabled collider, or null.
		/// </summary>
		internal static Collider Box(GameObject found)
		{
			return found.activeInHierarchy ? found.components.OfType<Collider>().FirstOrDefault(collider => collider.enabled) : null;
		}

		static void Triggers()
		{
			List<GameObject> boxes = objects.Where(found => Box(found) != null).ToList();
			List<(GameObject, GameObject)> now = new List<(GameObject, GameObject)>();
			for (int i = 0; i < boxes.Count; i++)
			{
				for (int j = i + 1; j < boxes.Count; j++)
				{
					// Any two enabled colliders whose scaled boxes overlap count as a trigger
					// here, with no Rigidbody or trigger flag needed as in Unity; boxes that only
					// touch at an edge don't count.
					if (Overlap(boxes[i].transform, boxes[j].transform))
					{
						now.Add((boxes[i], boxes[j]));
					}
				}
			}
			foreach ((GameObject a, GameObject b) in now)
			{
				string message = touching.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter";
				Tell(a, message, Box(b));
				Tell(b, message, Box(a));
			}
			foreach ((GameObject a, GameObject b) in touching.Except(now).ToList())
			{
				if (!a.destroyed && !b.destroyed)
				{
					Tell(a, "OnTriggerExit", b.GetComponent<Collider>());
					Tell(b, "OnTriggerExit", a.GetComponent<Collider>());
				}
			}
			touching = new HashSet<(GameObject, GameObject)>(now);
		}

		static bool Overlap(Transform a, Transform b)
		{
			for (int axis = 0; axis < 3; axis++)
			{
				if (Math.Abs(a.position[axis] - b.position[axis]) >= (a.localScale[axis] + b.localScale[axis]) / 2)
				{
					return false;
				}
			}
			return true;
		}

		static void Tell(GameObject found, string message, Collider other)
		{
			foreach (MonoBehaviour script in found.components.OfType<MonoBehaviour>().ToList())
			{
				if (found.activeInHierarchy)
				{
					Send(script, message, other);
				}
			}
		}

		/// <summary>
		/// Copies an object and its children, filling the map from each original to its copy.
		/// </summary>
		internal static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> copies)
		{
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.SetActive(source.activeSelf);
			copy.transform.parent = parent;
			copy.transform.CopyPlace(source.transform);
			copies[source] = copy;
			copies[source.transform] = copy.transform;
			foreach (Component component in source.components.Skip(1))
			{
				Component copied = (Component)component.Clone();
				copied.gameObject = copy;
				copied.Copied();
				copy.components.Add(copied);
				copies[component] = copied;
			}
			foreach (Transform child in source.transform.children)
			{
				Copy(child.gameObject, copy.transform, copies);
			}
			return copy;
		}

		/// <summary>
		/// Points a copied script's fields at the copies of what they pointed at.
		/// </summary>
		internal static void PointAtCopies(MonoBehaviour script, Dictionary<Object, Object> copies)
		{
			for (Type type = script.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
			{
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// Only fields that hold an Object directly are remapped, so arrays and lists
					// keep pointing at the originals, while Unity remaps references inside them
					// too.
					if (field.GetValue(script) is Object original && copies.TryGetValue(original, out Object copy))
					{
						field.SetValue(script, copy);
					}
				}
			}
		}

		static void Remove(GameObject gone)
		{
			foreach (Transform child in gone.transform.children.ToList())
			{
				Remove(child.gameObject);
			}
			// No OnDestroy is sent here, unlike Unity.
			gone.destroyed = true;
			gone.transform.parent?.children.Remove(gone.transform);
			objects.Remove(gone);
			routines.RemoveAll(routine => routine.owner.gameObject == gone);
		}
	}
}

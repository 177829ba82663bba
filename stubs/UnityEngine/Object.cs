// Stand-in for the Unity engine: objects, components and transforms, written from the game's calls.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }

		/// <summary>
		/// Copies the object with its children, active, at the given place. Fields that point into
		/// the copied object point at the copies.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject copy = World.Copy(source, null, copies);
			copy.name = source.name + "(Clone)";
			// The copy is always made active here, while Unity's clone keeps the active state of
			// its original.
			copy.SetActive(true);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (MonoBehaviour script in copies.Values.OfType<MonoBehaviour>())
			{
				World.PointAtCopies(script, copies);
			}
			return copies[original];
		}

		/// <summary>
		/// The object goes at the end of the frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj != null)
			{
				World.destroying.Add(obj);
			}
		}

		internal Object Clone()
		{
			return (Object)MemberwiseClone();
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool destroyed;

		internal GameObject(string name)
		{
			this.name = name;
			tag = "Untagged";
			activeSelf = true;
			transform = AddComponent<Transform>();
			World.objects.Add(this);
		}

		public string tag { get; set; }
		public bool activeSelf { get; private set; }
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		internal bool activeInHierarchy
		{
			get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			// A tag that no active object carries gives null in this stub, while Unity throws for
			// a tag not defined in the project.
			return World.objects.Find(found => found.activeInHierarchy && found.tag == tag);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return World.objects.FindAll(found => found.activeInHierarchy && found.tag == tag).ToArray();
		}

		public void SetActive(bool value)
		{
			// Only the flag changes, with no OnEnable or OnDisable sent, unlike Unity.
			activeSelf = value;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public bool CompareTag(string tag)
		{
			return this.tag == tag;
		}

		internal T AddComponent<T>() where T : Component, new()
		{
			// Awake waits for the next frame here, while Unity's AddComponent calls it at once on
			// an active object.
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public AudioSource audio { get { return gameObject.audio; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		/// <summary>
		/// Called on a copy made by Instantiate, so that it owns its own state.
		/// </summary>
		internal virtual void Copied()
		{
		}
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awake;
		internal bool started;

		/// <summary>
		/// Runs the routine to its first yield at once; the rest runs on game time.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			World.Step(new World.Routine { owner = this, body = routine });
		}

		/// <summary>
		/// Goes to the engine's log, not to the screen.
		/// </summary>
		public static void print(object message)
		{
			System.Diagnostics.Trace.WriteLine(message);
		}

		internal override void Copied()
		{
			awake = false;
			started = false;
		}
	}

	/// <summary>
	/// Keeps its place and turn relative to its parent, so children move with it.
	/// </summary>
	public class Transform : Component
	{
		Vector3 localPosition;
		Quaternion localRotation = Quaternion.identity;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 keptPosition = position;
				Quaternion keptRotation = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				parentTransform?.children.Add(this);
				position = keptPosition;
				rotation = keptRotation;
			}
		}

		public Vector3 position
		{
			// A parent's scale is ignored here, while in Unity a child's local position is scaled
			// by its parent's scale.
			get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation.Rotate(localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.rotation.Inverse().Rotate(value - parentTransform.position); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation.Times(localRotation); }
			set { localRotation = parentTransform == null ? value : parentTransform.rotation.Inverse().Times(value); }
		}

		public Vector3 forward { get { return rotation.Rotate(Vector3.forward); } }

		public void Translate(Vector3 translation, Space relativeTo = Space.Self)
		{
			position += relativeTo == Space.Self ? rotation.Rotate(translation) : translation;
		}

		public void Rotate(Vector3 eulerAngles, Space relativeTo = Space.Self)
		{
			Quaternion turn = Quaternion.Euler(eulerAngles.x, eulerAngles.y, eulerAngles.z);
			rotation = relativeTo == Space.Self ? rotation.Times(turn) : turn.Times(rotation);
		}

		public void LookAt(Vector3 worldPosition)
		{
			rotation = Quaternion.LookRotation(worldPosition - position);
		}

		internal void CopyPlace(Transform source)
		{
			localPosition = source.localPosition;
			localRotation = source.localRotation;
			localScale = source.localScale;
		}
	}
}

// Stand-in for the Unity engine: animator, sound, camera, sprites and the navigation agent.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Keeps bool parameters. Where the scene says so, a parameter shows a sprite on the object's
	/// SpriteRenderer, in place of an animation clip.
	/// </summary>
	public class Animator : Behaviour
	{
		Dictionary<string, bool> bools = new Dictionary<string, bool>();
		Dictionary<string, (Sprite, Sprite)> clips = new Dictionary<string, (Sprite, Sprite)>();

		public void SetBool(string name, bool value)
		{
			bools[name] = value;
			if (clips.TryGetValue(name, out (Sprite whenTrue, Sprite whenFalse) clip))
			{
				GetComponent<SpriteRenderer>().sprite = value ? clip.whenTrue : clip.whenFalse;
			}
		}

		public bool GetBool(string name)
		{
			return bools.TryGetValue(name, out bool value) && value;
		}

		internal void ShowSprite(string name, Sprite whenTrue, Sprite whenFalse)
		{
			clips[name] = (whenTrue, whenFalse);
		}

		internal IEnumerable<string> trueBools
		{
			get { return bools.Where(pair => pair.Value).Select(pair => pair.Key); }
		}

		internal override void Copied()
		{
			bools = new Dictionary<string, bool>(bools);
		}
	}

	public class AudioSource : Behaviour
	{
		public float pitch { get; set; } = 1;

		public void PlayOneShot(AudioClip clip)
		{
			World.sounds.Add(clip == null ? "none" : clip.name);
		}

		/// <summary>
		/// Plays the source's own sound, which is named after its object.
		/// </summary>
		public void Play()
		{
			World.sounds.Add(gameObject.name);
		}
	}

	public class AudioListener : Behaviour
	{
		public static float volume { get; set; } = 1;
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// The camera on the object tagged MainCamera.
		/// </summary>
		public static Camera main
		{
			get { return GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>(); }
		}
	}

	public class SpriteRenderer : Component
	{
		public bool enabled { get; set; } = true;
		public Sprite sprite { get; set; }
	}

	/// <summary>
	/// Moves its object straight toward its destination at speed, facing where it goes.
	/// </summary>
	public class NavMeshAgent : Behaviour
	{
		Vector3? destination;

		public float speed { get; set; }

		public bool SetDestination(Vector3 target)
		{
			destination = target;
			return true;
		}

		internal void Move()
		{
			if (!enabled || destination == null)
			{
				return;
			}
			Vector3 way = destination.Value - transform.position;
			float step = speed * Time.deltaTime;
			if (way.magnitude <= step)
			{
				transform.position = destination.Value;
				destination = null;
				return;
			}
			transform.position += way * (step / way.magnitude);
			transform.rotation = Quaternion.LookRotation(new Vector3(way.x, 0, way.z));
		}
	}
}

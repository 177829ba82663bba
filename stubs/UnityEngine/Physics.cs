// Stand-in for the Unity engine: every collider is a box of its object's scale about its position.
using System;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class BoxCollider : Collider
	{
	}

	public class CapsuleCollider : Collider
	{
	}

	public class Rigidbody : Component
	{
		public bool isKinematic { get; set; }
		public bool detectCollisions { get; set; } = true;
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Vector3 point { get; internal set; }
		public Vector3 normal { get; internal set; }
	}

	public static class Physics
	{
		/// <summary>
		/// Hits the nearest box along the ray within the distance, leaving out boxes that hold the
		/// ray's start.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			float length = direction.magnitude;
			if (length == 0)
			{
				return false;
			}
			Vector3 unit = direction * (1 / length);
			float nearest = maxDistance;
			foreach (GameObject found in World.objects)
			{
				Collider box = World.Box(found);
				if (box == null)
				{
					continue;
				}
				float enter = float.MinValue;
				float leave = float.MaxValue;
				int enterAxis = 0;
				for (int axis = 0; axis < 3; axis++)
				{
					// Boxes are taken axis-aligned, ignoring the object's rotation, unlike Unity,
					// whose box colliders turn with their transform.
					float half = found.transform.localScale[axis] / 2;
					float low = found.transform.position[axis] - half - origin[axis];
					float high = found.transform.position[axis] + half - origin[axis];
					if (unit[axis] == 0)
					{
						if (low > 0 || high < 0)
						{
							enter = float.MaxValue;
						}
						continue;
					}
					float first = Math.Min(low / unit[axis], high / unit[axis]);
					float last = Math.Max(low / unit[axis], high / unit[axis]);
					if (first > enter)
					{
						enter = first;
						enterAxis = axis;
					}
					leave = Math.Min(leave, last);
				}
				if (enter > 0 && enter <= leave && enter <= nearest)
				{
					nearest = enter;
					float[] normal = new float[3];
					normal[enterAxis] = unit[enterAxis] > 0 ? -1 : 1;
					hitInfo = new RaycastHit { collider = box, point = origin + unit * enter, normal = new Vector3(normal[0], normal[1], normal[2]) };
				}
			}
			return hitInfo.collider != null;
		}
	}
}

// Stand-in for Unity's UnityEngine (Unity 4): box colliders, rays and lines, rigidbody velocity, debug output.
using System;
using System.Linq;

namespace UnityEngine
{
	/// <summary>A box, world-aligned at its transform.</summary>
	public class Collider : Component
	{
		public Vector3 center, size = new Vector3(1, 1, 1);
		public bool isTrigger;

		Vector3 min => transform.position + center - size * 0.5f;
		Vector3 max => transform.position + center + size * 0.5f;
		internal bool Holds(Vector3 point) => Enumerable.Range(0, 3).All(i => point[i] >= min[i] && point[i] <= max[i]);
		internal bool Overlaps(Collider other) => Enumerable.Range(0, 3).All(i => min[i] < other.max[i] && other.min[i] < max[i]);

		/// <summary>How far along the ray it is entered, or -1 when it is missed within distance.</summary>
		internal float Entry(Vector3 origin, Vector3 direction, float distance)
		{
			float enter = 0, exit = distance;
			for (var i = 0; i < 3; i++)
			{
				if (direction[i] == 0)
				{
					if (origin[i] < min[i] || origin[i] > max[i])
						return -1;
					continue;
				}
				float a = (min[i] - origin[i]) / direction[i], b = (max[i] - origin[i]) / direction[i];
				enter = Math.Max(enter, Math.Min(a, b));
				exit = Math.Min(exit, Math.Max(a, b));
			}
			return enter <= exit ? enter : -1;
		}
	}

	public class Rigidbody : Component
	{
		/// <summary>Moves the object each frame; it stops when it would enter a non-trigger collider.</summary>
		public Vector3 velocity;
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public struct LayerMask
	{
		public int value;
	}

	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance) =>
			Cast(origin, direction, distance, -1, out hitInfo);

		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask) =>
			Cast(start, end - start, (end - start).magnitude, layerMask, out hitInfo);

		/// <summary>The nearest non-trigger collider on the path whose layer is in the mask, skipping one that holds the start.</summary>
		static bool Cast(Vector3 origin, Vector3 direction, float distance, int layerMask, out RaycastHit hit)
		{
			hit = default;
			direction = direction.normalized;
			foreach (var collider in Host.Colliders())
			{
				if (collider.isTrigger || (layerMask & 1 << collider.gameObject.layer) == 0 || collider.Holds(origin))
					continue;
				var entry = collider.Entry(origin, direction, distance);
				if (entry >= 0)
				{
					distance = entry;
					hit.collider = collider;
				}
			}
			return hit.collider != null;
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Host.Log(message?.ToString());
		public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
	}

	public static class Gizmos
	{
		public static Color color;
		public static void DrawWireSphere(Vector3 center, float radius) { }
	}
}

// Stand-in for Unity's engine: the value types, input, time and logging that the game's scripts
// call, and nothing more. It is not Unity.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 left => new Vector3(-1, 0, 0);
		public static Vector3 right => new Vector3(1, 0, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public static Vector3 back => new Vector3(0, 0, -1);

		public float magnitude => MathF.Sqrt(x * x + y * y + z * z);

		public void Normalize()
		{
			float length = magnitude;
			this = length > 1e-5f ? this * (1 / length) : zero;
		}

		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		public override string ToString() =>
			string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color red => new Color(1, 0, 0, 1);
		public static Color white => new Color(1, 1, 1, 1);
	}

	public enum KeyCode { A, D, H, S, Space, W }

	/// <summary>The keys of the current frame, which the host hands to Engine.Frame.</summary>
	public static class Input
	{
		internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), before = new HashSet<KeyCode>();

		public static bool GetKey(KeyCode key) => held.Contains(key);
		public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !before.Contains(key);
		public static bool GetKeyUp(KeyCode key) => !held.Contains(key) && before.Contains(key);
	}

	public static class Time
	{
		/// <summary>A frame of the stand-in lasts 0.02 s unless the host sets another length.</summary>
		public static float deltaTime = 0.02f;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);

		/// <summary>Draws nothing: the stand-in has no renderer.</summary>
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		/// <summary>The level is swapped at the end of the current frame.</summary>
		public static void LoadLevel(int index) => Engine.pendingLevel = index;
	}

	public struct RaycastHit
	{
		public Transform transform;
	}

	public static class Physics
	{
		/// <summary>Every active box collider on a layer of the mask that the ray meets within distance.</summary>
		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float distance, int layerMask)
		{
			direction.Normalize();
			var hits = new List<RaycastHit>();
			foreach (var box in Engine.Active<BoxCollider>())
			{
				if ((layerMask & (1 << box.gameObject.layer)) == 0)
					continue;
				Vector3 centre = box.transform.position, half = box.size * 0.5f;
				float near = 0, far = distance;
				if (Slab(origin.x, direction.x, centre.x - half.x, centre.x + half.x, ref near, ref far)
					&& Slab(origin.y, direction.y, centre.y - half.y, centre.y + half.y, ref near, ref far)
					&& Slab(origin.z, direction.z, centre.z - half.z, centre.z + half.z, ref near, ref far))
					hits.Add(new RaycastHit { transform = box.transform });
			}
			return hits.ToArray();
		}

		static bool Slab(float origin, float direction, float low, float high, ref float near, ref float far)
		{
			if (MathF.Abs(direction) < 1e-6f)
				return origin >= low && origin <= high;
			float t1 = (low - origin) / direction, t2 = (high - origin) / direction;
			near = MathF.Max(near, MathF.Min(t1, t2));
			far = MathF.Min(far, MathF.Max(t1, t2));
			return near <= far;
		}
	}
}

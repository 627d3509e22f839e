// A stand-in for the Unity engine, not the engine: the services that src/ calls, and the frame
// step that plays the engine's loop.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		static List<(float at, Action run)> later = new List<(float at, Action run)>();

		// One frame: Start and Update to live behaviours, due Invokes and Destroys, then the
		// animations; the buttons named are pressed for this frame only.
		public static void Frame (float deltaTime, params string[] buttons)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			Input.down = buttons;
			foreach (GameObject g in objects.ToArray())
				foreach (Component c in g.components.ToArray())
				{
					if (!(c is MonoBehaviour b) || !b || !b.enabled || !g.activeInHierarchy) continue;
					if (!b.started)
					{
						b.started = true;
						Send(b, "Start", null);
					}
					Send(b, "Update", null);
				}
			foreach (var l in later.FindAll(l => l.at <= Time.time))
			{
				later.Remove(l);
				l.run();
			}
			foreach (GameObject g in objects.ToArray())
			{
				Animation a = g.animation;
				if (a && a.enabled && g.activeInHierarchy) a.Step(deltaTime);
			}
			Input.down = new string[0];
		}

		// Unloads the scene: every object goes and time starts again.
		public static void Clear ()
		{
			foreach (GameObject g in objects.ToArray()) Object.Destroy(g);
			later.Clear();
			Time.time = 0;
		}

		// Calls a script's method by name, public or private, with 0 or 1 argument.
		internal static void Send (Component c, string methodName, object value)
		{
			MethodInfo m = c.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if (m != null) m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
		}

		internal static void Later (float delay, Action run) { later.Add((Time.time + delay, run)); }
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public static class Input
	{
		internal static string[] down = new string[0];
		public static bool GetButtonDown (string buttonName) { return Array.IndexOf(down, buttonName) >= 0; }
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		public static float Range (float min, float max) { return min + (float)random.NextDouble() * (max - min); }
		public static int Range (int min, int max) { return random.Next(min, max); }
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine(message); }
	}

	public static class Physics
	{
		// The nearest active collider box that the ray enters; a box it starts inside is not hit.
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			float nearest = float.MaxValue;
			foreach (GameObject g in Engine.objects)
			{
				Collider box = g.collider;
				if (!box || !g.activeInHierarchy) continue;
				Vector3 p = g.transform.position, s = g.transform.localScale;
				float enter = float.MinValue, exit = float.MaxValue;
				int face = 0;
				for (int i = 0; i < 3; i++)
				{
					float low = p[i] - s[i] / 2 - origin[i], high = low + s[i];
					if (direction[i] == 0)
					{
						if (low > 0 || high < 0) exit = -1;
						continue;
					}
					low /= direction[i];
					high /= direction[i];
					if (Math.Min(low, high) > enter)
					{
						enter = Math.Min(low, high);
						face = i;
					}
					exit = Math.Min(exit, Math.Max(low, high));
				}
				if (enter <= 0 || enter > exit || enter >= nearest) continue;
				nearest = enter;
				float n = -Math.Sign(direction[face]);
				hitInfo.point = origin + direction * enter;
				hitInfo.normal = new Vector3(face == 0 ? n : 0, face == 1 ? n : 0, face == 2 ? n : 0);
				hitInfo.collider = box;
			}
			return hitInfo.collider != null;
		}
	}
}

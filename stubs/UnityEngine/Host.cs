// A plain stand-in for the Unity engine. Host plays the host's part: what Unity does with no public
// call for it (run a frame, move the mouse and press its button, click a GUILayout button, read the
// labels that OnGUI showed).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator it;
			public float wait;
		}

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Routine> routines = new List<Routine>();
		static string clicked;
		public static List<string> labels = new List<string>();

		/// <summary>One frame: Start once, Update, coroutines, LateUpdate, then OnGUI.</summary>
		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Routine[] waiting = routines.ToArray();
			foreach (MonoBehaviour b in Live())
			{
				if (b.on && !b.started)
				{
					b.started = true;
					Call(b, "Start");
				}
				if (b.on)
					Call(b, "Update");
			}
			foreach (Routine r in waiting)
				if (routines.Contains(r) && (r.wait -= deltaTime) <= 0.0001f)
				{
					routines.Remove(r);
					Resume(r);
				}
			Send("LateUpdate");
			labels.Clear();
			Send("OnGUI");
			clicked = null;
			Input.down = Input.up = false;
		}

		/// <summary>Moves the mouse and holds or releases its left button.</summary>
		public static void SetMouse(float x, float y, bool held)
		{
			Input.mousePosition = new Vector3(x, y, 0);
			Input.down = held && !Input.held;
			Input.up = !held && Input.held;
			Input.held = held;
		}

		/// <summary>The GUILayout button with this label returns true in the next frame.</summary>
		public static void Click(string label)
		{
			clicked = label;
		}

		internal static bool Clicked(string label)
		{
			return label == clicked;
		}

		/// <summary>Destroys every object, as leaving a scene does.</summary>
		public static void Clear()
		{
			foreach (GameObject go in objects.ToArray())
				Object.Destroy(go);
			Input.held = Input.down = Input.up = false;
		}

		static MonoBehaviour[] Live()
		{
			return objects.ToArray().SelectMany(o => o.comps).OfType<MonoBehaviour>().ToArray();
		}

		static void Send(string message)
		{
			foreach (MonoBehaviour b in Live())
				if (b.on)
					Call(b, message);
		}

		internal static void Resume(Routine r)
		{
			if (!r.it.MoveNext())
				return;
			WaitForSeconds w = r.it.Current as WaitForSeconds;
			r.wait = w != null ? w.seconds : 0;
			routines.Add(r);
		}

		/// <summary>The most derived method of that name, whatever its access.</summary>
		internal static MethodInfo Find(Type t, string name)
		{
			for (; t != null; t = t.BaseType)
			{
				MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name);
				if (m != null)
					return m;
			}
			return null;
		}

		internal static object Invoke(MethodInfo m, object target, params object[] args)
		{
			return m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		internal static void Call(object target, string message)
		{
			MethodInfo m = Find(target.GetType(), message);
			if (m != null && m.GetParameters().Length == 0)
				Invoke(m, target);
		}
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public static class Screen
	{
		public static int width = 800, height = 600;
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		internal static bool held, down, up;

		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
	}

	public static class GUILayout
	{
		public static bool Button(string text) { return Host.Clicked(text); }
		public static void Label(string text) { Host.labels.Add(text); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void DrawRay(Vector3 start, Vector3 dir) { }
	}

	public static class RenderSettings
	{
		public static float fogDensity;
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class ContextMenu : Attribute
	{
		public ContextMenu(string itemName) { }
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public static class Resources
	{
		/// <summary>A TextAsset read from Resources/path.txt beside the program, or null.</summary>
		public static Object Load(string path)
		{
			string file = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
			return System.IO.File.Exists(file) ? new TextAsset { name = path, text = System.IO.File.ReadAllText(file) } : null;
		}
	}

	public static class Physics
	{
		/// <summary>The nearest enabled box collider on an active object whose layer is in the mask.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			float best = maxDistance;
			foreach (GameObject go in Host.objects)
				foreach (Collider c in go.GetComponents<Collider>())
				{
					if (!c.enabled || !go.activeSelf || (layerMask & (1 << go.layer)) == 0)
						continue;
					float near = 0, far = best;
					Vector3 centre = go.transform.position, half = go.transform.lossyScale * 0.5f;
					for (int i = 0; i < 3 && near <= far; i++)
					{
						float o = ray.origin[i], d = ray.direction[i], lo = centre[i] - Math.Abs(half[i]), hi = centre[i] + Math.Abs(half[i]);
						if (Math.Abs(d) < 1e-6f)
						{
							if (o < lo || o > hi)
								far = -1;
							continue;
						}
						float t1 = (lo - o) / d, t2 = (hi - o) / d;
						near = Math.Max(near, Math.Min(t1, t2));
						far = Math.Min(far, Math.Max(t1, t2));
					}
					if (near <= far)
					{
						best = near;
						hitInfo = new RaycastHit { collider = c };
					}
				}
			return hitInfo.collider != null;
		}
	}
}

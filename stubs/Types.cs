// Stand-in for the Unity 4 engine (namespace UnityEngine), not Unity itself: maths, time, input, the
// orthographic camera, box physics, sound, the log, the application, PlayerPrefs and the Android bridge,
// as far as the game's scripts call them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Gives the game's scripts a small working copy of the engine: vectors, an orthographic camera
	/// mapped by orthographicSize and screen aspect, and axis-aligned box colliders queried by ray,
	/// sphere and overlap. Sound, vibration and quitting only write log lines. PlayerPrefs reads
	/// persistentDataPath/prefs.txt once and writes it only on Save.
	/// </summary>
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x; this.y = y; this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

		/// <summary>
		/// Any index other than 0 or 1 gives z here, while Unity throws for an index outside 0 to
		/// 2.
		/// </summary>
		public float this[int i] { get { return i == 0 ? x : i == 1 ? y : z; } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static bool operator ==(Vector3 a, Vector3 b) { Vector3 d = a - b; return d.x * d.x + d.y * d.y + d.z * d.z < 9.99999944E-11f; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals(object o) { return o is Vector3 && this == (Vector3)o; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode(); }

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			t = Math.Max(0, Math.Min(1, t));
			return a + (b - a) * t;
		}

		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 d = target - current;
			float m = d.magnitude;
			return m <= maxDistanceDelta || m == 0 ? target : current + d * (maxDistanceDelta / m);
		}
	}

	public struct Quaternion
	{
		/// <summary>
		/// Holds no components, so identity here carries no values, unlike Unity's (0, 0, 0, 1).
		/// </summary>
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public static class Mathf
	{
		public static float Abs(float f) { return Math.Abs(f); }
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static int seed { set { random = new System.Random(value); } }

		public static int Range(int min, int max) { return min >= max ? min : random.Next(min, max); }
		/// <summary>
		/// Excludes max here because NextDouble stays below 1, whereas Unity's float Range can
		/// return max.
		/// </summary>
		public static float Range(float min, float max) { return min + (max - min) * (float)random.NextDouble(); }
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float time { get { return (float)Player.now; } }
		/// <summary>
		/// Every frame lasts exactly 1/30 of a second times timeScale, unlike Unity, which measures
		/// real frame time.
		/// </summary>
		public static float deltaTime { get { return Player.FrameLength * timeScale; } }
	}

	public enum KeyCode { Escape = 27 }

	public static class Input
	{
		public static Vector3 mousePosition { get; internal set; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && Player.mouseDown; }
		public static bool GetKeyDown(KeyCode key) { return Player.keys.Contains(key); }
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
	}

	public struct Ray
	{
		public Vector3 origin, direction;
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Transform transform;
	}

	/// <summary>An orthographic camera looking along +z.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public int cullingMask = -1;

		public static Camera main
		{
			get { GameObject go = GameObject.FindGameObjectWithTag("MainCamera"); return go == null ? null : go.GetComponent<Camera>(); }
		}

		float Width { get { return 2 * orthographicSize * Screen.width / Screen.height; } }

		public Ray ScreenPointToRay(Vector3 position)
		{
			// The ray always points along +z whatever the camera's rotation, whereas Unity's
			// follows the camera's forward direction.
			Vector3 origin = ViewportToWorldPoint(new Vector3(position.x / Screen.width, position.y / Screen.height, 0));
			return new Ray { origin = origin, direction = new Vector3(0, 0, 1) };
		}

		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) / Width + 0.5f, (p.y - c.y) / (2 * orthographicSize) + 0.5f, p.z - c.z);
		}

		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (v.x - 0.5f) * Width, c.y + (v.y - 0.5f) * 2 * orthographicSize, c.z + v.z);
		}
	}

	public abstract class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		internal abstract void Bounds(out Vector3 min, out Vector3 max);
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal override void Bounds(out Vector3 min, out Vector3 max)
		{
			// Uses localScale and ignores rotation and parents, where Unity's bounds follow the
			// world scale and rotation.
			Vector3 s = transform.localScale, c = transform.position;
			Vector3 half = new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), Math.Abs(size.z * s.z)) * 0.5f;
			c = c + new Vector3(center.x * s.x, center.y * s.y, center.z * s.z);
			min = c - half;
			max = c + half;
		}
	}

	public static class Physics
	{
		static List<Collider> Live()
		{
			List<Collider> list = new List<Collider>();
			foreach (GameObject g in Player.objects)
				if (g.activeInHierarchy)
					foreach (Component c in g.components)
						if (c is Collider && ((Collider)c).enabled) list.Add((Collider)c);
			return list;
		}

		/// <summary>The nearest collider that the ray enters within the distance.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance)
		{
			hit = new RaycastHit();
			float best = distance;
			foreach (Collider c in Live())
			{
				Vector3 min, max;
				c.Bounds(out min, out max);
				float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
				for (int i = 0; i < 3; i++)
				{
					float o = ray.origin[i], d = ray.direction[i];
					if (d == 0) { if (o < min[i] || o > max[i]) exit = -1; continue; }
					float t1 = (min[i] - o) / d, t2 = (max[i] - o) / d;
					enter = Math.Max(enter, Math.Min(t1, t2));
					exit = Math.Min(exit, Math.Max(t1, t2));
				}
				if (enter >= 0 && enter <= exit && enter <= best)
				{
					best = enter;
					hit.point = ray.origin + ray.direction * enter;
					hit.transform = c.transform;
				}
			}
			return hit.transform != null;
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			return Live().FindAll(c => Distance(c, position) <= radius).ToArray();
		}

		static float Distance(Collider c, Vector3 p)
		{
			Vector3 min, max;
			c.Bounds(out min, out max);
			Vector3 q = new Vector3(Math.Max(min.x, Math.Min(p.x, max.x)), Math.Max(min.y, Math.Min(p.y, max.y)), Math.Max(min.z, Math.Min(p.z, max.z)));
			return Vector3.Distance(p, q);
		}

		static bool Overlap(Collider a, Collider b)
		{
			Vector3 amin, amax, bmin, bmax;
			a.Bounds(out amin, out amax);
			b.Bounds(out bmin, out bmax);
			for (int i = 0; i < 3; i++)
				if (amax[i] < bmin[i] || bmax[i] < amin[i]) return false;
			return true;
		}

		/// <summary>OnTriggerExit to a trigger's scripts when another collider stops overlapping it.</summary>
		internal static void Exits()
		{
			// Only exits are sent here, while Unity also sends OnTriggerEnter and OnTriggerStay
			// and needs a Rigidbody on one side.
			List<Collider> live = Live();
			HashSet<KeyValuePair<Collider, Collider>> now = new HashSet<KeyValuePair<Collider, Collider>>();
			foreach (Collider t in live)
				if (t.isTrigger)
					foreach (Collider o in live)
						if (o != t && Overlap(t, o)) now.Add(new KeyValuePair<Collider, Collider>(t, o));
			foreach (KeyValuePair<Collider, Collider> pair in Player.touching)
				if (!now.Contains(pair) && live.Contains(pair.Key) && live.Contains(pair.Value))
					Player.Send(pair.Key.gameObject, "OnTriggerExit", pair.Value);
			Player.touching = now;
		}
	}

	public class AudioClip : Object
	{
		public string name;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool mute;

		public void Play()
		{
			if (clip != null && volume > 0 && !mute) Debug.Log("Sound: " + clip.name);
		}
	}

	public static class Handheld
	{
		public static void Vibrate() { Debug.Log("Vibrate"); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public static class Application
	{
		/// <summary>The folder named by PERSISTENT_DATA_PATH, else "save" under the current folder.</summary>
		public static string persistentDataPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH") ?? Path.Combine(Environment.CurrentDirectory, "save");
				Directory.CreateDirectory(path);
				return path;
			}
		}

		public static string loadedLevelName { get { return Player.Scenes[Player.scene].Key; } }

		public static void LoadLevel(int index) { Player.pending = index; }
		public static void LoadLevel(string name) { Player.pending = Player.Scenes.FindIndex(s => s.Key == name); }
		public static void LoadLevelAsync(int index) { Player.pending = index; }

		public static void Quit()
		{
			Debug.Log("Application.Quit");
			Player.quit = true;
		}
	}

	/// <summary>Kept in persistentDataPath/prefs.txt, a line a key.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> prefs;
		static string loadedFrom;

		static Dictionary<string, string> Prefs()
		{
			string file = Path.Combine(Application.persistentDataPath, "prefs.txt");
			if (loadedFrom == file) return prefs;
			loadedFrom = file;
			prefs = new Dictionary<string, string>();
			if (File.Exists(file))
				foreach (string line in File.ReadAllLines(file))
					prefs[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
			return prefs;
		}

		public static bool HasKey(string key) { return Prefs().ContainsKey(key); }
		/// <summary>
		/// A missing key throws KeyNotFoundException here, whereas Unity's GetInt returns 0 and
		/// GetString an empty string.
		/// </summary>
		public static int GetInt(string key) { return int.Parse(Prefs()[key], CultureInfo.InvariantCulture); }
		public static string GetString(string key) { return Prefs()[key]; }
		public static void SetInt(string key, int value) { Prefs()[key] = value.ToString(CultureInfo.InvariantCulture); }
		public static void SetString(string key, string value) { Prefs()[key] = value; }

		public static void Save()
		{
			File.WriteAllLines(Path.Combine(Application.persistentDataPath, "prefs.txt"), Prefs().Select(p => p.Key + "=" + p.Value));
		}
	}

	/// <summary>The bridge to Java: here it finds the .NET type of that full name and calls it by reflection.</summary>
	public class AndroidJavaObject
	{
		protected Type type;
		readonly object instance;

		internal AndroidJavaObject(object instance)
		{
			this.instance = instance;
			if (instance != null) type = instance.GetType();
		}

		protected object Invoke(string methodName, object[] args, bool isStatic)
		{
			MethodInfo m = type.GetMethods().First(x => x.Name == methodName && x.IsStatic == isStatic && x.GetParameters().Length == args.Length);
			object result = m.Invoke(isStatic ? null : instance, args);
			return result != null && !(result is string) && !result.GetType().IsPrimitive ? new AndroidJavaObject(result) : result;
		}

		public void Call(string methodName, params object[] args) { Invoke(methodName, args, false); }
		public T Call<T>(string methodName, params object[] args) { return (T)Invoke(methodName, args, false); }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(null)
		{
			type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(className)).First(t => t != null);
		}

		public T CallStatic<T>(string methodName, params object[] args) { return (T)Invoke(methodName, args, true); }
	}

	public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
	public class HideInInspector : Attribute { }
	public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	public class RequireComponent : Attribute { public RequireComponent(Type requiredComponent) { } }
	public class ExecuteInEditMode : Attribute { }
}

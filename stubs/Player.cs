// The host's part of the Unity stand-in: what Unity's player does by itself and only the host calls
// (the scene table, stepping frames, posting input, making a prefab, the quit flag, a reset between tests),
// with the frame loop and the message calls that run the game's scripts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Player
	{
		public const float FrameLength = 1f / 30;
		public static readonly List<KeyValuePair<string, Action>> Scenes = new List<KeyValuePair<string, Action>>();
		public static bool quit;

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Behaviour> behaviours = new List<Behaviour>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<Coroutine> invokes = new List<Coroutine>();
		internal static List<KeyValuePair<GameObject, double>> destroys = new List<KeyValuePair<GameObject, double>>();
		internal static HashSet<KeyValuePair<Collider, Collider>> touching = new HashSet<KeyValuePair<Collider, Collider>>();
		internal static double now;
		internal static int frame, scene = -1, pending = -1;
		internal static bool loading, mouseDown, nextMouseDown;
		internal static Vector3 nextMouse;
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode>(), nextKeys = new HashSet<KeyCode>();

		/// <summary>A prefab: an object that the scene holds and clones, but does not run.</summary>
		public static void Prefab(GameObject go)
		{
			go.prefab = true;
		}

		/// <summary>A touch at screen pixels: the mouse button is down in the next frame.</summary>
		public static void Click(float x, float y)
		{
			nextMouseDown = true;
			nextMouse = new Vector3(x, y, 0);
		}

		public static void Press(KeyCode key)
		{
			nextKeys.Add(key);
		}

		/// <summary>The active objects of the scene, in the order they were made.</summary>
		public static List<GameObject> Objects()
		{
			return objects.FindAll(g => g.activeInHierarchy);
		}

		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) DestroyNow(go);
			objects.Clear(); behaviours.Clear(); coroutines.Clear(); invokes.Clear(); destroys.Clear(); touching.Clear();
			keys.Clear(); nextKeys.Clear();
			now = 0; frame = 0; scene = -1; pending = -1; quit = false; nextMouseDown = false; Time.timeScale = 1;
		}

		public static void Step()
		{
			frame++;
			now += Time.deltaTime;
			mouseDown = nextMouseDown;
			nextMouseDown = false;
			Input.mousePosition = nextMouse;
			keys = nextKeys;
			nextKeys = new HashSet<KeyCode>();
			foreach (Behaviour b in behaviours.ToArray())
				if (!b.started && Runs(b) && b.bornFrame < frame) { b.started = true; Call(b, "Start"); }
			foreach (Behaviour b in behaviours.ToArray())
				if (b.started && Runs(b)) Call(b, "FixedUpdate");
			foreach (Behaviour b in behaviours.ToArray())
				if (b.started && Runs(b)) Call(b, "Update");
			foreach (Coroutine c in coroutines.ToArray())
				if (c.frame < frame && now >= c.until && coroutines.Contains(c)) Resume(c);
			foreach (Coroutine c in invokes.ToArray())
				if (now >= c.until && invokes.Remove(c) && !c.owner.destroyed) Call(c.owner, c.name);
			Physics.Exits();
			foreach (KeyValuePair<GameObject, double> d in destroys.ToArray())
				if (now >= d.Value) { destroys.Remove(d); DestroyNow(d.Key); }
			behaviours.RemoveAll(b => b.destroyed);
			objects.RemoveAll(g => g.destroyed);
			if (pending >= 0) Load();
			keys.Clear();
			mouseDown = false;
		}

		static bool Runs(Behaviour b)
		{
			return b.enabled && b.awoken && !b.destroyed && b.gameObject.activeInHierarchy;
		}

		static void Load()
		{
			int index = pending;
			pending = -1;
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null && !go.keep) DestroyNow(go);
			objects.RemoveAll(g => g.destroyed);
			behaviours.RemoveAll(b => b.destroyed);
			int first = objects.Count;
			loading = true;
			Scenes[index].Value();
			loading = false;
			scene = index;
			foreach (GameObject go in objects.GetRange(first, objects.Count - first))
				if (go.transform.parent == null) Wake(go);
		}

		internal static void Wake(GameObject root, bool tree = true)
		{
			foreach (GameObject g in tree ? root.Subtree() : new List<GameObject> { root })
				foreach (Behaviour b in g.Behaviours())
					if (g.activeInHierarchy) WakeOne(b);
		}

		internal static void WakeOne(Behaviour b)
		{
			if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
			if (b.enabled && b.gameObject.activeInHierarchy) Call(b, "OnEnable");
		}

		internal static void DestroyNow(GameObject go)
		{
			if (go.destroyed) return;
			List<GameObject> tree = go.Subtree();
			foreach (GameObject g in tree)
				foreach (Behaviour b in g.Behaviours())
				{
					if (b.enabled && g.activeInHierarchy && b.awoken) Call(b, "OnDisable");
					if (b.awoken) Call(b, "OnDestroy");
				}
			foreach (GameObject g in tree)
			{
				StopAll(g);
				invokes.RemoveAll(c => c.owner.gameObject == g);
				g.destroyed = true;
				foreach (Component c in g.components) c.destroyed = true;
			}
			go.transform.parent = null;
		}

		internal static void StopAll(GameObject g)
		{
			coroutines.RemoveAll(c => c.owner.gameObject == g);
		}

		internal static Coroutine Run(MonoBehaviour owner, IEnumerator routine, string name)
		{
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine { owner = owner, routine = routine, name = name };
			coroutines.Add(c);
			Resume(c);
			return c;
		}

		static void Resume(Coroutine c)
		{
			bool more;
			try { more = c.routine.MoveNext(); }
			catch (Exception e) { Log(e, c.owner, c.name ?? "coroutine"); more = false; }
			if (!more) { coroutines.Remove(c); return; }
			// Any yielded value other than WaitForSeconds, null included, resumes the coroutine on
			// the next frame. Unity instead waits for the end of the frame, the next physics step
			// or a nested coroutine to finish.
			WaitForSeconds wait = c.routine.Current as WaitForSeconds;
			c.until = now + (wait == null ? 0 : wait.seconds);
			c.frame = frame;
		}

		internal static MethodInfo Method(Type type, string name, object arg)
		{
			MethodInfo zero = null;
			for (; type != typeof(MonoBehaviour) && type != typeof(Behaviour); type = type.BaseType)
				foreach (MethodInfo m in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != name) continue;
					ParameterInfo[] p = m.GetParameters();
					if (p.Length == 1 && arg != null && p[0].ParameterType.IsInstanceOfType(arg)) return m;
					if (p.Length == 0 && zero == null) zero = m;
				}
			return zero;
		}

		/// <summary>Calls the method of that name on each script of the object; an IEnumerator is started as a coroutine.</summary>
		internal static bool Send(GameObject go, string name, object arg)
		{
			bool found = false;
			foreach (Behaviour b in go.Behaviours())
				if (b is MonoBehaviour && Method(b.GetType(), name, arg) != null) { found = true; Call(b, name, arg); }
			return found;
		}

		internal static void Call(Behaviour b, string name, object arg = null)
		{
			MethodInfo m = Method(b.GetType(), name, arg);
			if (m == null) return;
			try
			{
				object result = m.Invoke(b, m.GetParameters().Length == 0 ? null : new object[] { arg });
				if (result is IEnumerator) ((MonoBehaviour)b).StartCoroutine((IEnumerator)result);
			}
			catch (TargetInvocationException e) { Log(e.InnerException, b, name); }
		}

		static void Log(Exception e, Behaviour b, string where)
		{
			Debug.LogError(e.GetType().Name + ": " + e.Message + " (" + b.GetType().Name + "." + where + ")");
		}
	}
}

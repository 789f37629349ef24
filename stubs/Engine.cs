// Stand-in for the Unity 4 engine (namespace UnityEngine), not Unity itself: objects, components and
// their life cycle, as the game's scripts rely on them. The frame loop and scene loading are in Player.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Destroyed objects are only flagged here. Unity's Object overloads == so that a destroyed
	/// object compares equal to null, but in this stub such a reference stays non-null.
	/// </summary>
	public class Object
	{
		internal bool destroyed;

		public static Object Instantiate(Object original)
		{
			return Instantiate(original, ((GameObject)original).transform.position, Quaternion.identity);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject clone = ((GameObject)original).Clone(null);
			clone.name += "(Clone)";
			clone.transform.position = position;
			Player.Wake(clone);
			return clone;
		}

		public static void Destroy(Object obj, float t = 0)
		{
			// Unity also destroys a single component passed here. In this stub, any Object that is
			// not a GameObject throws an InvalidCastException.
			Player.destroys.Add(new KeyValuePair<GameObject, double>((GameObject)obj, Player.now + t));
		}

		public static void DontDestroyOnLoad(Object target)
		{
			((GameObject)target).keep = true;
		}
	}

	public class GameObject : Object
	{
		public string name;
		public string tag = "Untagged";
		public int layer;
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool keep, prefab;

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			transform = (Transform)AddRaw(typeof(Transform));
			Player.objects.Add(this);
		}

		public bool activeSelf { get; private set; }

		public bool activeInHierarchy
		{
			get { return activeSelf && !prefab && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public GameObject gameObject { get { return this; } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
				if (c is T) return (T)c;
			return null;
		}

		public T AddComponent<T>() where T : Component
		{
			T c = (T)AddRaw(typeof(T));
			if (c is Behaviour && !Player.loading && activeInHierarchy) Player.WakeOne(c as Behaviour);
			return c;
		}

		internal Component AddRaw(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			if (c is Behaviour) { ((Behaviour)c).bornFrame = Player.frame; Player.behaviours.Add((Behaviour)c); }
			return c;
		}

		internal List<GameObject> Subtree()
		{
			List<GameObject> list = new List<GameObject> { this };
			for (int i = 0; i < list.Count; i++)
				foreach (Transform child in list[i].transform) list.Add(child.gameObject);
			return list;
		}

		public void SetActive(bool value)
		{
			if (activeSelf == value) return;
			List<GameObject> tree = Subtree();
			List<bool> before = tree.ConvertAll(g => g.activeInHierarchy);
			activeSelf = value;
			if (Player.loading) return;
			for (int i = 0; i < tree.Count; i++)
			{
				if (tree[i].activeInHierarchy == before[i]) continue;
				if (!before[i]) { Player.Wake(tree[i], false); continue; }
				Player.StopAll(tree[i]);
				foreach (Behaviour b in tree[i].Behaviours())
					if (b.enabled) Player.Call(b, "OnDisable");
			}
		}

		internal List<Behaviour> Behaviours()
		{
			List<Behaviour> list = new List<Behaviour>();
			foreach (Component c in components)
				if (c is Behaviour) list.Add((Behaviour)c);
			return list;
		}

		public void SendMessage(string methodName, object value = null)
		{
			if (activeInHierarchy && !Player.Send(this, methodName, value))
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		internal GameObject Clone(Transform parent)
		{
			GameObject c = new GameObject(name);
			c.tag = tag;
			c.layer = layer;
			c.activeSelf = activeSelf;
			c.transform.parent = parent;
			c.transform.localPosition = transform.localPosition;
			c.transform.localScale = transform.localScale;
			foreach (Component comp in components)
			{
				if (comp is Transform) continue;
				Component n = c.AddRaw(comp.GetType());
				// Only public instance fields are copied, and references are copied as they stand.
				// Unity's Instantiate also copies serialized private fields and points references
				// into the copied hierarchy at the clone's own objects.
				foreach (FieldInfo f in comp.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
					f.SetValue(n, f.GetValue(comp));
				if (comp is Behaviour) ((Behaviour)n).isEnabled = ((Behaviour)comp).isEnabled;
			}
			foreach (Transform child in transform) child.gameObject.Clone(c.transform);
			return c;
		}

		public static GameObject Find(string name)
		{
			// Matches the name alone. Unity's Find also takes a path with slashes, which never
			// matches in this stub.
			return Player.objects.Find(g => g.name == name && g.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Player.objects.Find(g => g.tag == tag && g.activeInHierarchy);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Player.objects.FindAll(g => g.tag == tag && g.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public string name { get { return gameObject.name; } }
		public Collider collider { get { return gameObject.collider; } }
		public AudioSource audio { get { return gameObject.audio; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public void SendMessage(string methodName, object value = null)
		{
			gameObject.SendMessage(methodName, value);
		}
	}

	public class Behaviour : Component
	{
		internal bool isEnabled = true, awoken, started;
		internal int bornFrame;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				if (awoken && gameObject.activeInHierarchy) Player.Call(this, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Player.Run(this, routine, null);
		}

		public Coroutine StartCoroutine(string methodName, object value = null)
		{
			MethodInfo m = Player.Method(GetType(), methodName, value);
			object[] args = m.GetParameters().Length == 0 ? null : new object[] { value };
			return Player.Run(this, (IEnumerator)m.Invoke(this, args), methodName);
		}

		public void StopCoroutine(string methodName)
		{
			Player.coroutines.RemoveAll(c => c.owner == this && c.name == methodName);
		}

		public void Invoke(string methodName, float time)
		{
			Player.invokes.Add(new Coroutine { owner = this, name = methodName, until = Player.now + time });
		}

		public bool IsInvoking(string methodName)
		{
			return Player.invokes.Exists(c => c.owner == this && c.name == methodName);
		}
	}

	public class YieldInstruction
	{
	}

	public class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	/// <summary>A running coroutine, or an Invoke waiting for its time (then it has no routine).</summary>
	public class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal string name;
		internal IEnumerator routine;
		internal double until;
		internal int frame;
	}

	public class Transform : Component, IEnumerable
	{
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();

		public Vector3 position
		{
			// Parent positions simply add up here. Unity also applies each parent's rotation and
			// scale.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = world;
			}
		}

		public IEnumerator GetEnumerator()
		{
			return new List<Transform>(children).GetEnumerator();
		}
	}
}

// Stand-in for the Unity engine, not the engine itself: the player loop and the doors through
// which the host (example/) registers scenes, feeds input and reports contacts.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class EngineHost
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly List<(Object target, float due)> doomed = new List<(Object, float)>();
		static HashSet<(GameObject, GameObject)> contacts = new HashSet<(GameObject, GameObject)>();
		static HashSet<(GameObject, GameObject)> touching = new HashSet<(GameObject, GameObject)>();
		static bool building, inFrame;
		static string pendingScene;

		/// <summary>Game time: the sum of the frames' scaled lengths.</summary>
		internal static float time;

		/// <summary>Every object of the scene and of those kept across loads, in the order made.</summary>
		public static IReadOnlyList<GameObject> Objects { get { return objects; } }

		/// <summary>build makes the scene's objects and wires them; Awake and OnEnable follow once it is done.</summary>
		public static void RegisterScene(string name, Action build) { scenes[name] = build; }

		/// <summary>Forgets every object, saved preference, input and time: a fresh start.</summary>
		public static void Reset()
		{
			objects.Clear();
			ignored.Clear();
			doomed.Clear();
			contacts.Clear();
			touching.Clear();
			PlayerPrefs.values.Clear();
			Input.held.Clear();
			Input.heldBefore.Clear();
			Input.mouseHeld = Input.mouseHeldBefore = false;
			Time.timeScale = 1f;
			time = 0f;
			pendingScene = null;
			Application.loadedLevelName = "";
		}

		public static void SetKey(KeyCode key, bool held)
		{
			if (held) Input.held.Add(key);
			else Input.held.Remove(key);
		}

		public static void SetMouse(Vector3 position, bool held)
		{
			Input.mousePosition = position;
			Input.mouseHeld = held;
		}

		/// <summary>The two touch during the next frame.</summary>
		public static void Contact(GameObject a, GameObject b) { contacts.Add((a, b)); }

		internal static void Load(string name)
		{
			if (inFrame)
			{
				pendingScene = name;
				return;
			}
			Action build = scenes[name];
			foreach (GameObject o in objects.ToArray())
			{
				Transform root = o.transform;
				while (root.parent != null) root = root.parent;
				if (!root.gameObject.kept) Remove(o);
			}
			touching.Clear();
			Application.loadedLevelName = name;
			int first = objects.Count;
			building = true;
			try
			{
				build();
			}
			finally
			{
				building = false;
			}
			foreach (GameObject o in objects.Skip(first).ToArray()) Wake(o);
		}

		/// <summary>Awake, then OnEnable, for each script of o and its children that has become active.</summary>
		internal static void Wake(GameObject o)
		{
			if (building || !o.activeInHierarchy) return;
			foreach (Component c in o.components.ToArray())
			{
				if (c is MonoBehaviour b) WakeOne(b);
			}
			foreach (Transform child in o.transform.children.ToArray()) Wake(child.gameObject);
		}

		internal static void WakeOne(MonoBehaviour b)
		{
			if (building || b.awoken || !b.gameObject.activeInHierarchy) return;
			b.awoken = true;
			b.Call("Awake");
			if (b.enabled) b.Call("OnEnable");
		}

		internal static void Doom(Object target, float delay) { doomed.Add((target, time + delay)); }

		static void Remove(GameObject o)
		{
			o.destroyed = true;
			objects.Remove(o);
			foreach (Component c in o.components) c.destroyed = true;
		}

		static void DestroyNow(Object target)
		{
			if (target is Component c)
			{
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				return;
			}
			GameObject o = (GameObject)target;
			foreach (Transform child in o.transform.children.ToArray()) DestroyNow(child.gameObject);
			if (o.transform.parent != null) o.transform.parent.children.Remove(o.transform);
			Remove(o);
		}

		static IEnumerable<MonoBehaviour> Scripts()
		{
			return objects.ToArray().SelectMany(o => o.components.OfType<MonoBehaviour>().ToArray());
		}

		/// <summary>One frame of deltaTime seconds (times Time.timeScale): Start where due, Update, the
		/// bodies and agents, the collision messages of the contacts reported, due invokes, due
		/// destroys, LateUpdate; then a scene load asked for during the frame.</summary>
		public static void Frame(float deltaTime)
		{
			inFrame = true;
			try
			{
				Time.deltaTime = deltaTime * Time.timeScale;
				time += Time.deltaTime;
				foreach (MonoBehaviour b in Scripts())
				{
					if (b.live && !b.started)
					{
						b.started = true;
						b.Call("Start");
					}
				}
				foreach (MonoBehaviour b in Scripts())
				{
					if (b.live && b.started) b.Call("Update");
				}
				foreach (GameObject o in objects.ToArray())
				{
					if (!o.activeInHierarchy) continue;
					foreach (Component c in o.components.ToArray()) c.Step(Time.deltaTime);
				}
				Collide();
				foreach (MonoBehaviour b in Scripts()) b.RunDueInvokes();
				foreach ((Object target, float due) in doomed.ToArray())
				{
					if (due > time) continue;
					doomed.Remove((target, due));
					if (!target.destroyed) DestroyNow(target);
				}
				foreach (MonoBehaviour b in Scripts())
				{
					if (b.live && b.started) b.Call("LateUpdate");
				}
			}
			finally
			{
				inFrame = false;
				Input.heldBefore.Clear();
				Input.heldBefore.UnionWith(Input.held);
				Input.mouseHeldBefore = Input.mouseHeld;
			}
			if (pendingScene != null)
			{
				string name = pendingScene;
				pendingScene = null;
				Load(name);
			}
		}

		static void Collide()
		{
			foreach ((GameObject a, GameObject b) in contacts)
			{
				Collider ca = a.GetComponent<Collider>(), cb = b.GetComponent<Collider>();
				if (ca != null && cb != null && ignored.Contains((ca, cb))) continue;
				if (!touching.Contains((a, b)))
				{
					Send(a, b, "OnCollisionEnter");
					Send(b, a, "OnCollisionEnter");
				}
				Send(a, b, "OnCollisionStay");
				Send(b, a, "OnCollisionStay");
			}
			foreach ((GameObject a, GameObject b) in touching)
			{
				if (contacts.Contains((a, b))) continue;
				Send(a, b, "OnCollisionExit");
				Send(b, a, "OnCollisionExit");
			}
			touching = contacts;
			contacts = new HashSet<(GameObject, GameObject)>();
		}

		static void Send(GameObject to, GameObject other, string message)
		{
			if (!to.activeInHierarchy || other.destroyed) return;
			Collision collision = new Collision { gameObject = other };
			foreach (MonoBehaviour b in to.components.OfType<MonoBehaviour>().ToArray())
			{
				if (!b.destroyed) b.Call(message, collision);
			}
		}
	}
}

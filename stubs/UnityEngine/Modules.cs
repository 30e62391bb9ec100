// Stand-in for the Unity engine, not the engine itself: time, input, screen, scenes, saved
// preferences, camera, physics, animation, sound and the legacy GUI elements, as far as the game's
// scripts use them. Nothing is drawn or played; the host reads what would be shown.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { UpArrow, DownArrow, LeftArrow, RightArrow, Escape }

	public enum ForceMode { Force, Impulse }

	public enum RuntimePlatform { LinuxPlayer, Android }

	public enum Space { World, Self }

	public static class Time
	{
		/// <summary>The last frame's length in game time: the host's step times timeScale.</summary>
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1f;
	}

	/// <summary>Keys and the mouse as the host feeds them; the Down and Up forms hold only in the
	/// frame of the change.</summary>
	public static class Input
	{
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		internal static readonly HashSet<KeyCode> heldBefore = new HashSet<KeyCode>();
		internal static bool mouseHeld, mouseHeldBefore;

		public static Vector3 mousePosition { get; internal set; }
		public static bool multiTouchEnabled { get; set; }

		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return held.Contains(key) && !heldBefore.Contains(key); }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseHeld && !mouseHeldBefore; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !mouseHeld && mouseHeldBefore; }
	}

	public static class Screen
	{
		public static int width { get; } = 1280;
		public static int height { get; } = 720;
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

		/// <summary>Replaces the scene by the one the host registered under name, at the end of the
		/// frame when called during one.</summary>
		public static void LoadLevel(string name) { EngineHost.Load(name); }
	}

	/// <summary>Saved preferences, kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0)
		{
			return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		}
		public static void SetInt(string key, int value) { values[key] = value; }
		public static string GetString(string key, string defaultValue = "")
		{
			return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
		}
		public static void SetString(string key, string value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
	}

	/// <summary>A full-screen perspective camera looking along its +z.</summary>
	public class Camera : Behaviour
	{
		const float fieldOfView = 60f;
		public float[] layerCullDistances { get; set; } = new float[32];

		/// <summary>The active camera tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				GameObject o = GameObject.FindGameObjectWithTag("MainCamera");
				return o == null ? null : o.GetComponent<Camera>();
			}
		}

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float h = System.MathF.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * p.z;
			float w = h * Screen.width / Screen.height;
			return new Vector3(0.5f + 0.5f * p.x / w, 0.5f + 0.5f * p.y / h, p.z);
		}

		public Vector3 ViewportToScreenPoint(Vector3 position)
		{
			return new Vector3(position.x * Screen.width, position.y * Screen.height, position.z);
		}
	}

	public static class Physics
	{
		/// <summary>Contacts between the two are no longer reported.</summary>
		public static void IgnoreCollision(Collider collider1, Collider collider2)
		{
			EngineHost.ignored.Add((collider1, collider2));
			EngineHost.ignored.Add((collider2, collider1));
		}
	}

	public class Collider : Component { }

	/// <summary>A body moved by the forces it is given, under gravity, resting on the ground at y 0.</summary>
	public class Rigidbody : Component
	{
		const float fixedDeltaTime = 0.02f;

		public float mass = 1f;
		public Vector3 velocity;

		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			velocity += force / mass * (mode == ForceMode.Impulse ? 1f : fixedDeltaTime);
		}

		internal override void Step(float deltaTime)
		{
			if (transform.position.y > 0f || velocity.y > 0f) velocity.y -= 9.81f * deltaTime;
			Vector3 p = transform.position + velocity * deltaTime;
			if (p.y < 0f)
			{
				p.y = 0f;
				velocity.y = 0f;
			}
			transform.position = p;
		}
	}

	/// <summary>What a collision message tells a script about the other side.</summary>
	public class Collision
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.GetComponent<Rigidbody>(); } }
	}

	/// <summary>Keeps its integer parameters; no clip is played.</summary>
	public class Animator : Behaviour
	{
		Dictionary<string, int> integers = new Dictionary<string, int>();

		public int GetInteger(string name) { return integers.TryGetValue(name, out int v) ? v : 0; }
		public void SetInteger(string name, int value) { integers[name] = value; }

		internal override Component CopyTo(GameObject owner)
		{
			Animator copy = (Animator)base.CopyTo(owner);
			copy.integers = new Dictionary<string, int>(integers);
			return copy;
		}
	}

	public class Animation : Behaviour
	{
		public void CrossFade(string animation) { }
	}

	/// <summary>Silent: there is no sound device.</summary>
	public class AudioSource : Behaviour
	{
		public void Play() { }
	}

	public class Texture : Object { }

	public class Sprite : Object
	{
		/// <summary>The sprite's pixel rect in its texture.</summary>
		public Rect rect;
	}

	/// <summary>A picture drawn at its transform's position, scale as its size, both in viewport units.</summary>
	public class GUITexture : Behaviour
	{
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Texture texture;

		/// <summary>The pixel rect it covers; empty while it is not drawn (inactive or disabled).</summary>
		public Rect GetScreenRect(Camera camera = null)
		{
			if (!live) return new Rect(0f, 0f, 0f, 0f);
			Vector3 p = transform.position, s = transform.localScale;
			return new Rect((p.x - s.x / 2f) * Screen.width, (p.y - s.y / 2f) * Screen.height, s.x * Screen.width, s.y * Screen.height);
		}
	}

	/// <summary>A text drawn at its transform's position in viewport units.</summary>
	public class GUIText : Behaviour
	{
		public string text = "";
		public int fontSize;
		public Color color = new Color(1f, 1f, 1f, 1f);
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
	}
}

namespace UnityEngine.AI
{
	/// <summary>Walks straight toward its destination at its speed; the whole ground is walkable.</summary>
	public class NavMeshAgent : Behaviour
	{
		Vector3 target;
		bool hasTarget;

		public float speed = 3.5f;

		public Vector3 destination
		{
			get { return hasTarget ? target : transform.position; }
			set { target = value; hasTarget = true; }
		}

		internal override void Step(float deltaTime)
		{
			if (enabled && hasTarget) transform.position = Vector3.MoveTowards(transform.position, target, speed * deltaTime);
		}
	}

	public struct NavMeshHit
	{
		public Vector3 position;
	}

	/// <summary>The walkable ground is the plane y 0, all of it area 0: a mask finds it where it takes
	/// in area 0 (its bit 1).</summary>
	public static class NavMesh
	{
		public const int AllAreas = -1;

		/// <summary>The nearest ground point within maxDistance; where there is none, false and a
		/// hit at zero.</summary>
		public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
		{
			hit = new NavMeshHit();
			if ((areaMask & 1) == 0 || System.Math.Abs(sourcePosition.y) > maxDistance) return false;
			hit.position = new Vector3(sourcePosition.x, 0f, sourcePosition.z);
			return true;
		}
	}
}

namespace UnityEngine.SceneManagement
{
}

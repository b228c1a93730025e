// Stand-in for the Unity engine (UnityEngine): a plain replacement that runs the game's scripts without
// drawing anything. It holds the members that the scripts call and the host loop (Player) that plays
// the engine's part: frames, mouse, keys and level loads. It is not Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
	}

	public struct Quaternion
	{
		Vector3 euler;
		public static Quaternion Euler(float x, float y, float z) => new Quaternion { euler = new Vector3(Wrap(x), Wrap(y), Wrap(z)) };
		public Vector3 eulerAngles => euler;
		static float Wrap(float a) => ((a % 360f) + 360f) % 360f;
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Bounds
	{
		public Vector3 center, size;
		public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
		public Vector3 min => center - size * 0.5f;
		public Vector3 max => center + size * 0.5f;
		public bool Intersects(Bounds o) =>
			min.x <= o.max.x && max.x >= o.min.x && min.y <= o.max.y && max.y >= o.min.y && min.z <= o.max.z && max.z >= o.min.z;
		public bool Contains(Vector3 p) =>
			p.x >= min.x && p.x <= max.x && p.y >= min.y && p.y <= max.y && p.z >= min.z && p.z <= max.z;
	}

	public class Object
	{
		internal bool destroyed;
		string objectName;
		public virtual string name { get => objectName; set => objectName = value; }

		public static void Destroy(Object obj) { if (obj) Player.destroyQueue.Add(obj); }

		public static void DontDestroyOnLoad(Object obj)
		{
			Transform t = (obj as GameObject)?.transform ?? ((Component)obj).transform;
			while (t.parent != null) t = t.parent;
			t.gameObject.kept = true;
		}

		public static Object FindObjectOfType(Type type) =>
			Player.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).FirstOrDefault(c => type.IsInstanceOfType(c) && c);

		public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));

		static bool Alive(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
		public static implicit operator bool(Object o) => Alive(o);
		public static bool operator ==(Object a, Object b) => Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true;
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => o is Object other && this == other;
		public override int GetHashCode() => base.GetHashCode();
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool selfActive = true, kept;
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Player.objects.Add(this);
		}

		public GameObject gameObject => this;
		public bool activeSelf => selfActive;
		public bool activeInHierarchy => selfActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (selfActive == value) return;
			List<GameObject> tree = transform.Tree().Select(t => t.gameObject).ToList();
			List<GameObject> wasActive = tree.Where(g => g.activeInHierarchy).ToList();
			selfActive = value;
			foreach (GameObject g in tree)
			{
				if (g.activeInHierarchy && !wasActive.Contains(g))
					foreach (Behaviour b in g.components.OfType<Behaviour>().ToList()) b.Wake();
				else if (!g.activeInHierarchy && wasActive.Contains(g))
				{
					foreach (Behaviour b in g.components.OfType<Behaviour>().Where(b => b.awake && b.enabled).ToList()) Player.Call(b, "OnDisable");
					Player.coroutines.RemoveAll(c => c.owner.gameObject == g);
				}
			}
		}

		public T GetComponent<T>() => components.Where(c => !c.destroyed).OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes<RequireComponent>(true))
				if (!components.Any(c => r.type.IsInstanceOfType(c))) AddComponent(r.type);
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			if (c is Behaviour b && activeInHierarchy) b.Wake();
			return c;
		}

		public void SendMessage(string methodName)
		{
			bool found = false;
			foreach (Behaviour b in components.OfType<MonoBehaviour>().ToList())
				found |= Player.Call(b, methodName);
			if (!found) Console.WriteLine($"SendMessage {methodName} has no receiver!");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		public Transform parent { get; private set; }
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		public Quaternion localRotation = Quaternion.Euler(0f, 0f, 0f);

		public void SetParent(Transform p)
		{
			parent?.children.Remove(this);
			parent = p;
			p?.children.Add(this);
		}

		public Transform GetChild(int index) => children[index];
		public int childCount => children.Count;
		public Vector3 position
		{
			// Position adds only the parent's position and ignores the parent's rotation and
			// scale, which Unity applies when it works out world position.
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}
		/// <summary>
		/// Rotation is just the local rotation here, unlike Unity, where it is combined with every
		/// parent's rotation.
		/// </summary>
		public Quaternion rotation { get => localRotation; set => localRotation = value; }
		public Vector3 eulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value.x, value.y, value.z); }
		internal Vector3 lossyScale => parent == null ? localScale : Scale(parent.lossyScale, localScale);
		static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
		internal IEnumerable<Transform> Tree() => new[] { this }.Concat(children.ToList().SelectMany(c => c.Tree()));
	}

	public class Behaviour : Component
	{
		internal bool awake, started;
		bool isEnabled = true;
		public bool enabled
		{
			get => isEnabled;
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				if (awake && gameObject.activeInHierarchy) Player.Call(this, value ? "OnEnable" : "OnDisable");
			}
		}

		internal void Wake()
		{
			if (!awake) { awake = true; Player.Call(this, "Awake"); }
			if (enabled && !destroyed) Player.Call(this, "OnEnable");
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double resumeAt;
		internal long frame;
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time) => Player.invokes.Add((this, methodName, Player.now + time));
		public void CancelInvoke(string methodName) => Player.invokes.RemoveAll(i => i.owner == this && i.method == methodName);

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = this, routine = routine };
			if (Player.Step(c)) Player.coroutines.Add(c);
			return c;
		}

		public static void print(object message) => Debug.Log(message);
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class BoxCollider : Component
	{
		public bool enabled = true;
		public Vector3 size = new Vector3(1f, 1f, 1f);
		public Bounds bounds
		{
			get
			{
				Vector3 s = transform.lossyScale;
				// The box is centred on the transform, with no centre offset and no rotation,
				// unlike Unity's collider bounds.
				return new Bounds(transform.position, new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), Math.Abs(size.z * s.z)));
			}
		}
	}

	public class MeshRenderer : Component
	{
		public bool enabled = true;
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		/// <summary>
		/// isPlaying stays true until Stop, since nothing really plays, while in Unity it turns
		/// false when the clip ends.
		/// </summary>
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public class Animator : Behaviour { }

	public class Camera : Behaviour
	{
		static Camera mainCamera;
		/// <summary>
		/// Camera.main creates a camera when there is none, while Unity returns the first enabled
		/// camera tagged MainCamera, or null.
		/// </summary>
		public static Camera main => mainCamera ? mainCamera : (mainCamera = new GameObject("Main Camera").AddComponent<Camera>());
		/// <summary>
		/// No projection happens here: x and y pass through and z becomes 0, while Unity projects
		/// through the camera and gives the distance from it as z.
		/// </summary>
		public Vector3 WorldToScreenPoint(Vector3 p) => new Vector3(p.x, p.y, 0f);
		public Vector3 ScreenToWorldPoint(Vector3 p) => new Vector3(p.x, p.y, 0f);
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static Vector3 mousePosition { get; internal set; }
		internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
		public static bool GetKeyDown(KeyCode key) => down.Contains(key);
	}

	public static class Time
	{
		public static float time => (float)Player.now;
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1f;
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in memory and Player.Reset clears them, while Unity keeps PlayerPrefs
		/// on disk from one run to the next.
		/// </summary>
		internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key) => ints.TryGetValue(key, out int v) ? v : 0;
		public static void SetInt(string key, int value) => ints[key] = value;
	}

	public static class RemoteSettings
	{
		internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key, int defaultValue) => ints.TryGetValue(key, out int v) ? v : defaultValue;
		/// <summary>The host's remote value for a key (what the remote config service would deliver).</summary>
		public static void Set(string key, int value) => ints[key] = value;
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName => loadedLevel < Player.Scenes.Count ? Player.Scenes[loadedLevel] : "";
		/// <summary>The last address given to OpenURL (nothing is opened).</summary>
		public static string openedURL { get; internal set; }
		/// <summary>True once Quit was called.</summary>
		public static bool quitted { get; internal set; }
		/// <summary>
		/// An unknown level throws here, while Unity logs an error and does not throw.
		/// </summary>
		public static void LoadLevel(string name) => Player.pendingLevel = Player.Scenes.IndexOf(name) is int i && i >= 0 ? i : throw new ArgumentException($"Level '{name}' is not in Player.Scenes");
		public static void LoadLevel(int index) => Player.pendingLevel = index >= 0 && index < Player.Scenes.Count ? index : throw new ArgumentException($"Level {index} is not in Player.Scenes");
		public static void OpenURL(string url) { openedURL = url; Console.WriteLine("[Application.OpenURL] " + url); }
		/// <summary>
		/// Quit only sets a flag here, while a Unity player closes the application.
		/// </summary>
		public static void Quit() => quitted = true;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine("[Debug.Log] " + message);
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		internal readonly Type type;
		public RequireComponent(Type type) { this.type = type; }
	}

	public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	public class HideInInspector : Attribute { }
	public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }

	/// <summary>The host loop: plays the engine's part for the scripts (frames, mouse, keys, level loads).</summary>
	public static class Player
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static readonly List<(MonoBehaviour owner, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Action> nextFrame = new List<Action>();
		internal static double now;
		static long frames;
		internal static int pendingLevel = -1;
		static GameObject pressed;

		/// <summary>The build settings' scene names, in order.</summary>
		public static List<string> Scenes = new List<string>();
		/// <summary>Called with the name of a level that has just loaded, so the host builds its objects.</summary>
		public static Action<string> SceneLoaded;

		public static void Frame(float seconds = 1f / 60f)
		{
			frames++;
			Time.deltaTime = seconds * Time.timeScale;
			now += Time.deltaTime;
			List<Action> answers = nextFrame.ToList();
			nextFrame.Clear();
			answers.ForEach(a => a());
			if (pressed && pressed.activeInHierarchy) Send(pressed, "OnMouseDrag");
			for (List<Behaviour> fresh; (fresh = Live().Where(b => !b.started).ToList()).Count > 0;)
				foreach (Behaviour b in fresh)
				{
					b.started = true;
					if (IsLive(b)) Call(b, "Start");
				}
			foreach (Behaviour b in Live()) if (IsLive(b)) Call(b, "Update");
			foreach (var inv in invokes.Where(i => i.due <= now + 1e-6).ToList())
			{
				invokes.Remove(inv);
				if (inv.owner) Call(inv.owner, inv.method);
			}
			foreach (Coroutine c in coroutines.Where(c => c.frame < frames && c.resumeAt <= now + 1e-6).ToList())
				if (coroutines.Contains(c) && !Step(c)) coroutines.Remove(c);
			Input.down.Clear();
			EndOfFrame();
			if (pendingLevel >= 0) LoadPending();
			invokes.RemoveAll(i => !i.owner);
			coroutines.RemoveAll(c => !c.owner);
		}

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds * 60f); i > 0; i--) Frame();
		}

		public static void Press(Vector3 screenPoint)
		{
			MoveMouse(screenPoint);
			pressed = objects.Where(g => g.activeInHierarchy && g.GetComponent<BoxCollider>() is BoxCollider b && b.enabled
				&& b.bounds.Contains(new Vector3(screenPoint.x, screenPoint.y, b.bounds.center.z)))
				.OrderBy(g => g.transform.position.z).FirstOrDefault();
			if (pressed) Send(pressed, "OnMouseDown");
		}

		public static void MoveMouse(Vector3 screenPoint) => Input.mousePosition = screenPoint;

		public static void Release()
		{
			if (pressed) Send(pressed, "OnMouseUp");
			pressed = null;
		}

		public static void PressKey(KeyCode key) => Input.down.Add(key);

		public static void Reset()
		{
			foreach (GameObject g in objects.ToList()) Kill(g);
			objects.Clear(); destroyQueue.Clear(); invokes.Clear(); coroutines.Clear(); nextFrame.Clear();
			now = 0; Time.timeScale = 1f; Time.deltaTime = 0f; pendingLevel = -1; pressed = null;
			Input.down.Clear(); Input.mousePosition = default;
			PlayerPrefs.ints.Clear(); RemoteSettings.ints.Clear();
			Application.openedURL = null; Application.quitted = false; Application.loadedLevel = 0;
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			Scenes = new List<string>(); SceneLoaded = null;
			Firebase.Analytics.FirebaseAnalytics.Events.Clear();
			GoogleMobileAds.Api.MobileAds.Reset();
			GoogleMobileAdsMediationTestSuite.Api.MediationTestSuite.OpenedFor = null;
		}

		static bool IsLive(Behaviour b) => b && b.enabled && b.gameObject && b.gameObject.activeInHierarchy;

		static List<Behaviour> Live() => objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().Where(IsLive).ToList<Behaviour>();

		static void Send(GameObject g, string method)
		{
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList()) if (b) Call(b, method);
		}

		internal static bool Call(Behaviour target, string method)
		{
			for (Type t = target.GetType(); t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
			{
				MethodInfo m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (m == null) continue;
				try
				{
					object result = m.Invoke(target, null);
					if (result is IEnumerator routine) ((MonoBehaviour)target).StartCoroutine(routine);
				}
				catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
				return true;
			}
			return false;
		}

		internal static bool Step(Coroutine c)
		{
			if (!c.routine.MoveNext()) return false;
			// Anything yielded other than WaitForSeconds, a nested coroutine included, resumes on
			// the next frame here, while Unity waits for a yielded coroutine to finish.
			c.resumeAt = c.routine.Current is WaitForSeconds w ? now + w.seconds : now;
			c.frame = frames;
			return true;
		}

		static void EndOfFrame()
		{
			List<Object> queue = destroyQueue.ToList();
			destroyQueue.Clear();
			foreach (Object o in queue)
			{
				if (o is GameObject g) Kill(g);
				else if (o is Component c && !c.destroyed)
				{
					c.destroyed = true;
					c.gameObject.components.Remove(c);
				}
			}
		}

		static void Kill(GameObject g)
		{
			if (g.destroyed) return;
			g.transform.SetParent(null);
			foreach (Transform t in g.transform.Tree().ToList())
			{
				t.gameObject.destroyed = true;
				t.gameObject.components.ForEach(c => c.destroyed = true);
				objects.Remove(t.gameObject);
			}
		}

		static void LoadPending()
		{
			int level = pendingLevel;
			pendingLevel = -1;
			foreach (GameObject g in objects.Where(g => g.transform.parent == null && !g.kept).ToList()) Kill(g);
			Application.loadedLevel = level;
			SceneLoaded?.Invoke(Scenes[level]);
		}
	}
}

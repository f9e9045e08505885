// Stand-in for the Unity engine (UnityEngine): the members the game's scripts call, a few for the
// host, and the frame loop (Engine) that Unity keeps to itself. It draws nothing: what a player
// would see or hear goes out through Debug.Log.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Casts to GameObject, so destroying a component throws InvalidCastException here, unlike
		/// Unity, which removes just that component.
		/// </summary>
		public static void Destroy(Object obj)
		{
			Engine.dying.Add((GameObject)obj);
		}

		public static void DestroyObject(Object obj)
		{
			Destroy(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			((GameObject)target).kept = true;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal List<Component> components = new List<Component>();
		internal bool kept, destroyed;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add(this);
		}

		public Transform transform { get; }
		public GameObject gameObject => this;
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		internal bool Kept => kept || (transform.parent != null && transform.parent.gameObject.Kept);

		public void SetActive(bool value)
		{
			activeSelf = value;
			Engine.Wake(this);
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		/// <summary>
		/// Does not call Awake, even on an active object, unlike Unity, which runs it at once. Here
		/// Awake waits for SetActive or the end of a scene load.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
		}

		/// <summary>
		/// Takes no SendMessageOptions, and a string value is converted to the receiver's parameter
		/// type, unlike Unity, which passes the value as it is.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			bool received = false;
			foreach (Component component in components.ToList())
			{
				received |= Engine.Call(component, methodName, value);
			}
			if (!received)
			{
				Debug.Log("SendMessage " + methodName + " has no receiver!");
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.StartCoroutine(this, routine);
		}

		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add((this, methodName, Engine.scaled + time));
		}
	}

	public class Transform : Component
	{
		internal Transform parent;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localEulerAngles;

		public void SetParent(Transform newParent)
		{
			parent?.children.Remove(this);
			parent = newParent;
			newParent?.children.Add(this);
		}

		public void DetachChildren()
		{
			foreach (Transform child in children.ToList())
			{
				child.SetParent(null);
			}
		}

		public void Rotate(Vector3 eulers)
		{
			Rotate(eulers.x, eulers.y, eulers.z);
		}

		/// <summary>
		/// Adds the angles to localEulerAngles one axis at a time with no wrap, unlike Unity, which
		/// rotates about local axes and keeps Euler angles within 0 to 360.
		/// </summary>
		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			localEulerAngles = new Vector3(localEulerAngles.x + xAngle, localEulerAngles.y + yAngle, localEulerAngles.z + zAngle);
		}
	}

	public class Animator : Component
	{
		public void SetTrigger(string name)
		{
			Debug.Log(gameObject.name + " animator: " + name);
		}
	}

	public class AudioSource : Component
	{
		public float volume = 1f;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Debug.Log(gameObject.name + " plays");
		}

		public void Stop()
		{
			if (isPlaying)
			{
				Debug.Log(gameObject.name + " stops");
			}
			isPlaying = false;
		}
	}

	public class Collider : Component
	{
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	/// <summary>
	/// Kept in one file, written on each change, so progress lasts from one run to the next.
	/// </summary>
	public static class PlayerPrefs
	{
		/// <summary>
		/// Stored as key-tab-value lines in one file and rewritten on every set, unlike Unity,
		/// which uses a per-platform store written on Save or quit.
		/// </summary>
		public static string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "TaxiGame", "PlayerPrefs.txt");
		static Dictionary<string, string> values;
		static string readFrom;

		static Dictionary<string, string> Values
		{
			get
			{
				if (readFrom != path)
				{
					readFrom = path;
					values = File.Exists(path) ? File.ReadAllLines(path).Select(line => line.Split('\t')).ToDictionary(pair => pair[0], pair => pair[1]) : new Dictionary<string, string>();
				}
				return values;
			}
		}

		static void Set(string key, string value)
		{
			Values[key] = value;
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllLines(path, values.Select(pair => pair.Key + "\t" + pair.Value));
		}

		public static bool HasKey(string key)
		{
			return Values.ContainsKey(key);
		}

		public static int GetInt(string key)
		{
			return HasKey(key) && int.TryParse(values[key], out int value) ? value : 0;
		}

		public static float GetFloat(string key)
		{
			return HasKey(key) && float.TryParse(values[key], NumberStyles.Float, CultureInfo.InvariantCulture, out float value) ? value : 0f;
		}

		public static void SetInt(string key, int value)
		{
			Set(key, value.ToString(CultureInfo.InvariantCulture));
		}

		public static void SetFloat(string key, float value)
		{
			Set(key, value.ToString(CultureInfo.InvariantCulture));
		}
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		public static void LoadLevel(int index)
		{
			Engine.pendingLevel = index;
		}

		/// <summary>
		/// An unknown name gives index -1, which leaves no load pending, so nothing happens and
		/// nothing is logged. Unity logs an error instead.
		/// </summary>
		public static void LoadLevel(string name)
		{
			LoadLevel(Array.FindIndex(Engine.scenes, scene => scene.name == name));
		}

		public static void OpenURL(string url)
		{
			Debug.Log("open URL " + url);
		}

		public static void Quit()
		{
			Debug.Log("quit");
			Engine.quit = true;
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1f;
	}

	public static class Mathf
	{
		public static float Floor(float f)
		{
			return (float)Math.Floor(f);
		}
	}

	/// <summary>
	/// Only Escape is defined, unlike Unity's KeyCode, which lists every key, so press accepts no
	/// other key.
	/// </summary>
	public enum KeyCode
	{
		Escape
	}

	/// <summary>
	/// The host holds and releases keys: GetKey is true while a key is held, GetKeyUp in the frame
	/// of its release.
	/// </summary>
	public static class Input
	{
		internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), released = new HashSet<KeyCode>();

		public static bool GetKey(KeyCode key)
		{
			return held.Contains(key);
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return released.Contains(key);
		}

		public static void Hold(KeyCode key)
		{
			held.Add(key);
		}

		public static void Release(KeyCode key)
		{
			if (held.Remove(key))
			{
				released.Add(key);
			}
		}
	}

	/// <summary>
	/// The device's memory in MB, set by the host.
	/// </summary>
	public static class SystemInfo
	{
		public static int graphicsMemorySize, systemMemorySize;
	}

	public static class QualitySettings
	{
		public static void SetQualityLevel(int index)
		{
			Debug.Log("quality level " + index);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public struct Color
	{
		string name;

		public static Color green => new Color { name = "green" };
		public static Color white => new Color { name = "white" };

		/// <summary>
		/// Holds only a name, so it prints green or white, and a default Color prints white.
		/// Unity's Color prints RGBA values and defaults to clear black.
		/// </summary>
		public override string ToString()
		{
			return name ?? "white";
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up => new Vector3(0f, 1f, 0f);
		public static Vector3 forward => new Vector3(0f, 0f, 1f);

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}
	}

	public class WaitForSecondsRealtime
	{
		internal float seconds;

		public WaitForSecondsRealtime(float time)
		{
			seconds = time;
		}
	}

	public class TooltipAttribute : Attribute
	{
		public TooltipAttribute(string tooltip)
		{
		}
	}

	public class SerializeField : Attribute
	{
	}

	/// <summary>
	/// The frame loop. Awake runs when an object is first active, Start before the first Update,
	/// FixedUpdate in 0.02 s steps of scaled time; coroutines wait on unscaled time, Invoke on
	/// scaled time. Destroy and LoadLevel take effect at the end of the frame.
	/// </summary>
	public static class Engine
	{
		public const float FrameStep = 0.02f;
		public static bool quit;
		internal static (string name, Action build)[] scenes;
		public static List<GameObject> objects = new List<GameObject>();
		internal static List<GameObject> dying = new List<GameObject>();
		internal static List<(MonoBehaviour owner, string method, double at)> invokes = new List<(MonoBehaviour, string, double)>();
		static List<Routine> routines = new List<Routine>();
		internal static int pendingLevel;
		internal static double scaled;
		static double unscaled, fixedTime;

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public double until;
		}

		/// <summary>
		/// Starts the game afresh with these scenes, by index, and loads scene 0.
		/// </summary>
		public static void Start(params (string name, Action build)[] sceneList)
		{
			scenes = sceneList;
			objects.Clear();
			dying.Clear();
			invokes.Clear();
			routines.Clear();
			Input.held.Clear();
			Input.released.Clear();
			Ads.loaded.Clear();
			quit = false;
			Time.timeScale = 1f;
			scaled = unscaled = fixedTime = 0;
			Load(0);
		}

		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds / FrameStep) && !quit; i++)
			{
				Frame();
			}
		}

		public static void Frame()
		{
			unscaled += FrameStep;
			Time.deltaTime = FrameStep * Time.timeScale;
			scaled += Time.deltaTime;
			Each(mb => !mb.started, mb => { mb.started = true; Call(mb, "Start"); });
			for (; fixedTime + 0.02 <= scaled + 1e-6; fixedTime += 0.02)
			{
				Each(mb => mb.started, mb => Call(mb, "FixedUpdate"));
			}
			Each(mb => mb.started, mb => Call(mb, "Update"));
			foreach (var due in invokes.Where(i => i.at <= scaled + 1e-6).ToList())
			{
				invokes.Remove(due);
				if (!due.owner.gameObject.destroyed)
				{
					Call(due.owner, due.method);
				}
			}
			foreach (Routine routine in routines.Where(r => r.until <= unscaled + 1e-6).ToList())
			{
				Step(routine);
			}
			dying.ForEach(Remove);
			dying.Clear();
			Input.released.Clear();
			if (pendingLevel >= 0)
			{
				Load(pendingLevel);
			}
		}

		static void Each(Func<MonoBehaviour, bool> when, Action<MonoBehaviour> act)
		{
			foreach (GameObject go in objects.ToList())
			{
				foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
				{
					if (go.activeInHierarchy && !go.destroyed && mb.awoken && when(mb))
					{
						act(mb);
					}
				}
			}
		}

		internal static void Wake(GameObject go)
		{
			if (!go.activeInHierarchy)
			{
				return;
			}
			foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().Where(mb => !mb.awoken).ToList())
			{
				mb.awoken = true;
				Call(mb, "Awake");
			}
			foreach (Transform child in go.transform.children.ToList())
			{
				Wake(child.gameObject);
			}
		}

		/// <summary>
		/// Calls a method by name, as Unity calls its messages, and logs what it throws.
		/// </summary>
		internal static bool Call(object target, string name, object value = null)
		{
			MethodInfo method = target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
			{
				return false;
			}
			try
			{
				ParameterInfo[] parameters = method.GetParameters();
				method.Invoke(target, parameters.Length == 0 ? null : new[] { value is string text ? Convert.ChangeType(text, parameters[0].ParameterType, CultureInfo.InvariantCulture) : value });
			}
			catch (Exception e)
			{
				Report(e);
			}
			return true;
		}

		static void Report(Exception e)
		{
			Exception cause = (e as TargetInvocationException)?.InnerException ?? e;
			Debug.Log(cause.GetType().Name + ": " + cause.Message);
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
		{
			Routine routine = new Routine { owner = owner, steps = steps };
			routines.Add(routine);
			Step(routine);
		}

		static void Step(Routine routine)
		{
			bool more = false;
			try
			{
				more = !routine.owner.gameObject.destroyed && routine.steps.MoveNext();
			}
			catch (Exception e)
			{
				Report(e);
			}
			if (more)
			{
				routine.until = unscaled + ((routine.steps.Current as WaitForSecondsRealtime)?.seconds ?? 0f);
			}
			else
			{
				routines.Remove(routine);
			}
		}

		static void Remove(GameObject go)
		{
			go.destroyed = true;
			objects.Remove(go);
			go.transform.children.ForEach(child => Remove(child.gameObject));
		}

		static void Load(int index)
		{
			pendingLevel = -1;
			objects.Where(go => !go.Kept).ToList().ForEach(Remove);
			Application.loadedLevel = index;
			Debug.Log("scene " + index + " " + scenes[index].name);
			scenes[index].build();
			objects.ToList().ForEach(Wake);
		}
	}
}

// A plain stand-in for the Unity engine: objects, components, the frame loop, coroutines, scene
// loads and trigger overlaps, with only the members that the game, the start program and the
// tests call. Fixed 60 frames a second, no real-time waits.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy(Object obj)
		{
			Host.doomed.Add(obj);
		}

		/// <summary>
		/// Unity also accepts a component here and keeps its object; this stub casts to GameObject,
		/// so any other argument throws.
		/// </summary>
		public static void DontDestroyOnLoad(Object target)
		{
			((GameObject)target).kept = true;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;

		public GameObject(string name)
		{
			this.name = name;
			Host.objects.Add(this);
			transform = AddComponent<Transform>();
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent need in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (!components.Any(need.type.IsInstanceOfType))
					AddComponent(need.type);
			var component = (Component)Activator.CreateInstance(type);
			component.name = name;
			component.gameObject = this;
			components.Add(component);
			Host.components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : class
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public static GameObject Find(string name)
		{
			return Host.objects.FirstOrDefault(o => o.name == name);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;

		public T GetComponent<T>() where T : class
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal int stage; // 0 new, 1 awake, 2 started

		public void StartCoroutine(string methodName)
		{
			StartCoroutine((IEnumerator)Host.Method(this, methodName).Invoke(this, null));
		}

		/// <summary>Runs at once up to the first yield.</summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Host.Resume(new Host.Routine { owner = this, steps = routine });
		}

		/// <summary>Nothing here schedules Invoke calls, so there is nothing to cancel.</summary>
		public void CancelInvoke(string methodName)
		{
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public readonly Type type;

		public RequireComponent(Type type)
		{
			this.type = type;
		}
	}

	public class WaitForSeconds
	{
		public readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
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
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		Transform parent;

		/// <summary>World position: the parent's position plus localPosition.</summary>
		public Vector3 position
		{
			get
			{
				// Only positions are added: Unity also applies the parents' rotation and scale,
				// which this stub does not have.
				var p = parent == null ? new Vector3() : parent.position;
				return new Vector3(p.x + localPosition.x, p.y + localPosition.y, p.z + localPosition.z);
			}
			set
			{
				var p = parent == null ? new Vector3() : parent.position;
				localPosition = new Vector3(value.x - p.x, value.y - p.y, value.z - p.z);
			}
		}

		public void SetParent(Transform parent)
		{
			// Unity's SetParent keeps the world position by default; this one keeps localPosition,
			// so the world position moves with the new parent.
			this.parent = parent;
		}

		internal GameObject parentObject => parent?.gameObject;
	}

	/// <summary>The host's side of the engine: scenes, frames, clicks and taps.</summary>
	public static class Host
	{
		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public int due;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Component> components = new List<Component>();
		internal static readonly HashSet<Object> doomed = new HashSet<Object>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
		internal static System.Random random = new System.Random();
		internal static bool tap;
		internal static string next;

		public static int frame { get; private set; }
		public static float time => frame / 60f;
		public static string scene { get; private set; }
		public static int sceneIndex => scenes.FindIndex(s => s.name == scene);
		public static IEnumerable<GameObject> liveObjects => objects;
		/// <summary>One-shot sounds and particles since the host last cleared it.</summary>
		public static readonly List<string> news = new List<string>();

		/// <summary>Build index = order of registration.</summary>
		public static void AddScene(string name, Action build)
		{
			scenes.Add((name, build));
		}

		internal static string SceneName(int index)
		{
			return scenes[index].name;
		}

		/// <summary>Forgets everything but the engine's code: for tests.</summary>
		public static void Reset()
		{
			objects.Clear();
			components.Clear();
			doomed.Clear();
			routines.Clear();
			scenes.Clear();
			touching.Clear();
			news.Clear();
			PlayerPrefs.prefs.Clear();
			random = new System.Random(1);
			frame = 0;
			scene = next = null;
		}

		/// <summary>Every object but the DontDestroyOnLoad ones goes, then the scene's builder runs.</summary>
		public static void Load(string name)
		{
			next = null;
			doomed.UnionWith(objects.Where(o => !o.kept));
			Flush();
			scene = name;
			scenes.First(s => s.name == name).build();
		}

		public static void Step(bool tapped = false)
		{
			Frame(tapped, null);
		}

		public static void Run(float seconds)
		{
			for (int i = Frames(seconds); i > 0; i--)
				Frame(false, null);
		}

		/// <summary>A click reaches onClick only when the Button and its Image are both enabled.</summary>
		public static bool Click(string name)
		{
			var button = GameObject.Find(name)?.GetComponent<UI.Button>();
			if (button == null || !button.enabled || button.image == null || !button.image.enabled)
				return false;
			Frame(false, button);
			return true;
		}

		static void Frame(bool tapped, UI.Button click)
		{
			tap = tapped;
			click?.onClick.Invoke();
			foreach (var b in Live<MonoBehaviour>().Where(b => b.stage == 0))
			{
				b.stage = 1;
				// Unity calls Awake as soon as a component is added to an active object; here it
				// waits for the next frame, just before Start.
				Call(b, "Awake");
			}
			foreach (var b in Live<MonoBehaviour>().Where(b => b.stage == 1))
			{
				b.stage = 2;
				Call(b, "Start");
			}
			foreach (var b in Live<MonoBehaviour>().Where(b => b.enabled))
				Call(b, "Update");
			foreach (var r in routines.ToList())
				if (r.due <= frame)
					Resume(r);
			foreach (var a in Live<Animator>())
				a.Tick();
			Overlaps();
			tap = false;
			Flush();
			frame++;
			if (next != null)
				Load(next);
		}

		static List<T> Live<T>()
		{
			return components.OfType<T>().ToList();
		}

		internal static int Frames(float seconds)
		{
			return (int)Math.Ceiling(seconds * 60 - 0.001);
		}

		internal static MethodInfo Method(object target, string name)
		{
			return target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		}

		static void Call(MonoBehaviour b, string message, params object[] args)
		{
			if (!b.destroyed)
				Method(b, message)?.Invoke(b, args);
		}

		internal static void Resume(Routine r)
		{
			routines.Remove(r);
			if (r.owner.destroyed || !r.steps.MoveNext())
				return;
			r.due = frame + (r.steps.Current is WaitForSeconds w ? Frames(w.seconds) : 1);
			routines.Add(r);
		}

		/// <summary>Calls OnTriggerEnter2D on both objects when two enabled boxes begin to overlap.</summary>
		static void Overlaps()
		{
			// Unity sends trigger messages only when a collider is a trigger and a Rigidbody2D is
			// involved; here any two enabled boxes that overlap do.
			var boxes = Live<Collider2D>().Where(c => c.enabled).ToList();
			var now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
				{
					Collider2D a = boxes[i], b = boxes[j];
					Vector3 pa = a.transform.position, pb = b.transform.position;
					if (Math.Abs(pa.x - pb.x) * 2 >= a.size.x + b.size.x || Math.Abs(pa.y - pb.y) * 2 >= a.size.y + b.size.y)
						continue;
					now.Add((a, b));
					if (touching.Contains((a, b)))
						continue;
					foreach (var m in a.gameObject.components.OfType<MonoBehaviour>().ToList())
						Call(m, "OnTriggerEnter2D", b);
					foreach (var m in b.gameObject.components.OfType<MonoBehaviour>().ToList())
						Call(m, "OnTriggerEnter2D", a);
				}
			touching = now;
		}

		/// <summary>End of the frame: a GameObject goes with its components and children, a component alone leaves its object.</summary>
		static void Flush()
		{
			foreach (var o in objects.ToList())
				if (doomed.Contains(o) || o.transform.parentObject?.destroyed == true)
				{
					o.destroyed = true;
					objects.Remove(o);
					doomed.UnionWith(o.components);
				}
			foreach (var c in doomed.OfType<Component>())
			{
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				components.Remove(c);
			}
			doomed.Clear();
		}
	}
}

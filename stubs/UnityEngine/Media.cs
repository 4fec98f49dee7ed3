// A plain stand-in for the Unity engine: animation, sound, rendering, physics boxes, input and the
// small static services, each doing no more than the game, the start program and the tests need.
// Clips and sprites are blank placeholders with a name.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// A trigger plays the clip that the scene gave it: a list of (time, action) events run at their
	/// times. The clip of the state it starts in, if any, plays from its first frame.
	/// </summary>
	public class Animator : Behaviour
	{
		static readonly List<string> names = new List<string> { "start" };
		readonly Dictionary<int, (float time, Action action)[]> clips = new Dictionary<int, (float, Action)[]>();
		(float time, Action action)[] playing;
		int begun = -1, played;
		public string lastTrigger;

		public static int StringToHash(string name)
		{
			if (!names.Contains(name))
				names.Add(name);
			return names.IndexOf(name);
		}

		/// <summary>For the host: the clip of a trigger, or with a null trigger the start clip.</summary>
		public void Clip(string trigger, params (float time, Action action)[] events)
		{
			clips[StringToHash(trigger ?? "start")] = events;
		}

		public void SetTrigger(int id)
		{
			lastTrigger = names[id];
			if (enabled && clips.TryGetValue(id, out var clip))
				Play(clip);
		}

		void Play((float, Action)[] clip)
		{
			playing = clip;
			played = 0;
			begun = Host.frame;
		}

		internal void Tick()
		{
			if (begun < 0 && enabled && clips.TryGetValue(0, out var start))
				Play(start);
			while (enabled && playing != null && played < playing.Length && playing[played].time * 60 <= Host.frame - begun + 0.001f)
				playing[played++].action();
		}
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1f, pitch = 1f;
		bool started;
		int playedAt;

		/// <summary>A disabled source plays nothing.</summary>
		public void Play()
		{
			started = enabled;
			playedAt = Host.frame;
		}

		public void Stop()
		{
			started = false;
		}

		public bool isPlaying => started && clip != null && (loop || Host.frame - playedAt < clip.length * 60);

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1f)
		{
			Host.news.Add($"one-shot {clip.name} {volume}");
		}
	}

	public class Material
	{
		public Vector2 mainTextureOffset;

		public void SetTextureOffset(string name, Vector2 offset)
		{
			mainTextureOffset = offset;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class SpriteRenderer : Renderer
	{
	}

	public class Sprite : Object
	{
	}

	public class ParticleSystem : Component
	{
		public void Play()
		{
			Host.news.Add("particles " + name);
		}
	}

	/// <summary>A box of this size centred on its transform.</summary>
	public class Collider2D : Behaviour
	{
		public Vector2 size = new Vector2(1, 1);
	}

	public static class Input
	{
		/// <summary>True in the frame of a tap.</summary>
		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && Host.tap;
		}
	}

	public static class Random
	{
		/// <summary>max is exclusive.</summary>
		public static int Range(int min, int max)
		{
			return Host.random.Next(min, max);
		}

		/// <summary>Both ends inclusive.</summary>
		public static float Range(float min, float max)
		{
			return min + (max - min) * Host.random.Next(1000001) / 1000000f;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	/// <summary>Kept in memory only.</summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> prefs = new Dictionary<string, int>();

		public static int GetInt(string key)
		{
			return prefs.GetValueOrDefault(key);
		}

		public static void SetInt(string key, int value)
		{
			prefs[key] = value;
		}
	}

	public static class Application
	{
		public static int loadedLevel => Host.sceneIndex;

		/// <summary>The app's data folder: here the folder the program was started from.</summary>
		public static string persistentDataPath => Environment.CurrentDirectory;

		/// <summary>There is no browser here: the address is printed.</summary>
		public static void OpenURL(string url)
		{
			Console.WriteLine("open URL " + url);
		}

		public static void LoadLevel(string name)
		{
			SceneManagement.SceneManager.LoadScene(name);
		}

		public static void LoadLevel(int index)
		{
			LoadLevel(Host.SceneName(index));
		}
	}
}

namespace UnityEngine.SceneManagement
{
	/// <summary>The load happens at the end of the frame it was asked in.</summary>
	public static class SceneManager
	{
		public static void LoadScene(string sceneName)
		{
			Host.next = sceneName;
		}

		public static void LoadSceneAsync(string sceneName)
		{
			LoadScene(sceneName);
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite, overrideSprite;
	}

	public class Text : Behaviour
	{
		public string text;
	}

	public class Button : Behaviour
	{
		public class ButtonClickedEvent
		{
			readonly List<Action> calls = new List<Action>();

			public void AddListener(Action call)
			{
				calls.Add(call);
			}

			internal void Invoke()
			{
				calls.ForEach(call => call());
			}
		}

		public readonly ButtonClickedEvent onClick = new ButtonClickedEvent();
		public Image image => GetComponent<Image>();
		public Animator animator => GetComponent<Animator>();
	}
}

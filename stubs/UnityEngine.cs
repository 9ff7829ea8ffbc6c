// Stand-in for the Unity engine: only the UnityEngine members that the menu scripts call, plus
// Host, the little of Unity's player that a host needs to hold a scene's objects, run frames and
// pass input. Each effect a player would see or hear prints one line through Debug.Log.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	/// <summary>
	/// The host's side, not Unity's API: the scene's objects, the clock, this frame's input and the
	/// frame loop.
	/// </summary>
	public static class Host
	{
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(MonoBehaviour behaviour, string method, float due)> invokes =
			new List<(MonoBehaviour, string, float)>();
		public static float time;
		public static Touch[] touches = new Touch[0];
		public static readonly List<KeyCode> keys = new List<KeyCode>();
		/// <summary>The text of the GUI button pressed this frame.</summary>
		public static string pressed;
		/// <summary>The scene that Application.LoadLevel asked for.</summary>
		public static string loading;

		public static void Clear()
		{
			objects.Clear();
			invokes.Clear();
			loading = null;
		}

		/// <summary>Start once, then Update, due Invokes and OnGUI on active behaviours.</summary>
		public static void Frame()
		{
			foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.started))
			{
				behaviour.started = true;
				behaviour.Call("Start");
			}
			foreach (MonoBehaviour behaviour in Behaviours())
				behaviour.Call("Update");
			foreach (var invoke in invokes.FindAll(i => i.due <= time))
			{
				invokes.Remove(invoke);
				invoke.behaviour.Call(invoke.method);
			}
			foreach (MonoBehaviour behaviour in Behaviours())
				behaviour.Call("OnGUI");
			touches = new Touch[0];
			keys.Clear();
			pressed = null;
		}

		static List<MonoBehaviour> Behaviours()
		{
			return objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}
	}

	public class Object
	{
		public string name;

		/// <summary>
		/// Tests only for null here, unlike Unity, where an object that has been destroyed also
		/// converts to false.
		/// </summary>
		public static implicit operator bool(Object obj)
		{
			return (object)obj != null;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public readonly Transform transform;
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Host.objects.Add(this);
		}

		/// <summary>Finds active objects only, as Unity's does.</summary>
		public static GameObject Find(string name)
		{
			// Matches the whole name only, whereas Unity's GameObject.Find also accepts a path
			// through the hierarchy with slashes.
			return Host.objects.Find(o => o.activeSelf && o.name == name);
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
			Debug.Log(name + (value ? " shown" : " hidden"));
		}

		/// <summary>
		/// A method that no component has is skipped silently here, while Unity by default logs an
		/// error when a message finds no receiver.
		/// </summary>
		public void SendMessage(string methodName)
		{
			foreach (Component component in components.ToArray())
				component.Call(methodName);
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this, name = name };
			components.Add(component);
			return component;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		internal void Call(string method)
		{
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
			try
			{
				GetType().GetMethod(method, flags, Type.EmptyTypes)?.Invoke(this, null);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Throw(e.InnerException);
			}
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public GUITexture guiTexture
		{
			get { return gameObject.GetComponent<GUITexture>(); }
		}

		/// <summary>Calls the method by name once its delay has passed on the host's clock.</summary>
		public void Invoke(string methodName, float time)
		{
			Host.invokes.Add((this, methodName, Host.time + time));
		}
	}

	public class Transform : Component
	{
		Vector3 _position;

		public Vector3 position
		{
			get { return _position; }
			set { _position = value; Debug.Log(name + " moved to " + value); }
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

		public override string ToString()
		{
			return "(" + x + ", " + y + ", " + z + ")";
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector2 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public class Texture2D : Object { }

	public class AudioClip : Object { }

	public class AudioSource : Component
	{
		public void Play() { Debug.Log(name + " plays"); }

		public void Stop() { Debug.Log(name + " stops"); }

		public void PlayOneShot(AudioClip clip) { Debug.Log(name + " plays " + clip.name); }
	}

	public class GUITexture : Component
	{
		Texture2D _texture;
		/// <summary>The button's rectangle on the screen, set by the host.</summary>
		public Rect pixelInset;

		public Texture2D texture
		{
			get { return _texture; }
			set { _texture = value; Debug.Log(name + " texture " + value.name); }
		}

		public bool HitTest(Vector2 screenPosition)
		{
			return pixelInset.Contains(screenPosition);
		}
	}

	public class GUIText : Component
	{
		string _text;

		public string text
		{
			get { return _text; }
			set { _text = value; Debug.Log(name + " text: " + value); }
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values are held in memory for one run only, unlike Unity, which saves them on the device
		/// between runs.
		/// </summary>
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue = 0)
		{
			return ints.TryGetValue(key, out int value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value) { ints[key] = value; }

		public static void DeleteAll() { ints.Clear(); }
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public enum TouchPhase { Began, Ended }

	public enum KeyCode { Escape }

	/// <summary>This frame's touches and keys, as the host passed them.</summary>
	public static class Input
	{
		public static int touchCount
		{
			get { return Host.touches.Length; }
		}

		public static Touch GetTouch(int index) { return Host.touches[index]; }

		public static bool GetKeyDown(KeyCode key) { return Host.keys.Contains(key); }
	}

	public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

	public static class Application
	{
		/// <summary>Set by the host.</summary>
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;

		public static void LoadLevel(string name)
		{
			Debug.Log("Loading scene " + name);
			Host.loading = name;
		}

		public static void OpenURL(string url) { Debug.Log("Opening page " + url); }

		public static void Quit() { Debug.Log("Quit"); }
	}

	public static class Social
	{
		/// <summary>
		/// Starts as null here, unlike Unity, whose Social.Active gives a default platform when
		/// none has been set.
		/// </summary>
		public static ISocialPlatform Active;

		public static ILocalUser localUser
		{
			get { return Active.localUser; }
		}

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			Active.ReportScore(score, board, callback);
		}

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Active.ReportProgress(achievementID, progress, callback);
		}

		public static void ShowAchievementsUI() { Active.ShowAchievementsUI(); }
	}

	/// <summary>Only its type is used, by a coroutine nothing starts.</summary>
	public class WaitForSeconds
	{
		public WaitForSeconds(float seconds) { }
	}

	public static class GUILayout
	{
		public static void Label(string text) { Debug.Log("Label: " + text); }

		/// <summary>True in the frame in which the host pressed the button with this text.</summary>
		public static bool Button(string text)
		{
			Debug.Log("Button: " + text);
			return text == Host.pressed;
		}

		/// <summary>
		/// Empty here, so nothing is laid out, whereas Unity places the controls between
		/// BeginHorizontal and EndHorizontal in one row.
		/// </summary>
		public static void BeginHorizontal() { }

		public static void EndHorizontal() { }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }

		public static void LogError(object message) { Console.WriteLine(message); }
	}

	public class ExecuteInEditMode : Attribute { }
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportScore(long score, string board, Action<bool> callback);
		void ReportProgress(string achievementID, double progress, Action<bool> callback);
		void ShowAchievementsUI();
	}
}

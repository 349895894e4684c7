// Stand-in for the Unity engine, which is not rebuilt: only the members this project calls, and a frame the host plays with Engine.Frame.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public static T FindObjectOfType<T>() where T : Object => GameObject.scene.SelectMany(g => g.components).OfType<T>().FirstOrDefault();
		/// <summary>
		/// Does nothing here, whereas Unity keeps the object across scene loads.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) { }
		/// <summary>
		/// Removes only a GameObject, and at once, while Unity also destroys components and defers
		/// it to the frame's end.
		/// </summary>
		public static void Destroy(Object target) => GameObject.scene.Remove(target as GameObject);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
	}

	public class Transform : Component { }

	public class MonoBehaviour : Component
	{
		internal bool started;
		internal List<(float due, string method)> invokes = new();
		public void Invoke(string methodName, float time) => invokes.Add((Engine.time + time, methodName));
		internal void Send(string message) => GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
	}

	public class GameObject : Object
	{
		internal static List<GameObject> scene = new();
		internal List<MonoBehaviour> components = new();
		public Transform transform { get; }
		public GameObject(string name) { transform = new Transform { gameObject = this }; scene.Add(this); }
		public T AddComponent<T>() where T : MonoBehaviour, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			component.Send("Awake");
			return component;
		}
	}

	public static class Engine
	{
		internal static float time;
		public static void Frame(float deltaTime)
		{
			time += deltaTime;
			var behaviours = GameObject.scene.SelectMany(g => g.components).ToList();
			foreach (var b in behaviours.Where(b => !b.started)) { b.started = true; b.Send("Start"); }
			foreach (var b in behaviours) b.Send("Update");
			foreach (var b in behaviours)
				foreach (var i in b.invokes.Where(i => i.due <= time).ToList()) { b.invokes.Remove(i); b.Send(i.method); }
			Input.before = Input.held;
		}
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		internal static HashSet<string> held = new(), before = new();
		public static void Hold(params string[] buttons) => held = new(buttons);
		public static bool GetButton(string buttonName) => held.Contains(buttonName);
		public static bool GetButtonDown(string buttonName) => held.Contains(buttonName) && !before.Contains(buttonName);
	}

	public static class Screen
	{
		public static int width => 1080;
		public static int height => 1920;
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new();
		public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out var v) ? v : defaultValue;
		public static void SetInt(string key, int value) => ints[key] = value;
		/// <summary>
		/// Does nothing; values stay in memory only, whereas Unity writes them to disk.
		/// </summary>
		public static void Save() { }
		public static void DeleteAll() => ints.Clear();
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public struct Vector2
	{
		public float x, y;
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
		public static implicit operator Vector2(Vector3 v) => new Vector2 { x = v.x, y = v.y };
	}

	public class AndroidJavaObject : IDisposable
	{
		readonly object target;
		internal AndroidJavaObject(object target) => this.target = target;
		public void Call(string methodName, params object[] args) => target.GetType().GetMethod(methodName).Invoke(target, args);
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		readonly Type type;
		public AndroidJavaClass(string className) : base(null) => type = Type.GetType(className);
		public T CallStatic<T>(string methodName, params object[] args) => (T)(object)new AndroidJavaObject(type.GetMethod(methodName).Invoke(null, args));
	}
}

namespace UnityEngine.Analytics
{
	public enum AnalyticsResult { Ok }

	public static class Analytics
	{
		public static AnalyticsResult CustomEvent(string customEventName, IDictionary<string, object> eventData)
		{
			Debug.Log("Analytics event: " + customEventName);
			// Only logs and returns Ok, where Unity queues the event and may return an error
			// result.
			return AnalyticsResult.Ok;
		}
	}
}

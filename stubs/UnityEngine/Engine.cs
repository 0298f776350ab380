// Plain stand-in of the Unity 4 engine, the game's host: the frame loop and the static services.
// Nothing is rendered or simulated; the player (player/) registers the scenes and feeds the input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static List<(string name, Action build)> Scenes = new List<(string, Action)>();
		public static List<GameObject> Objects = new List<GameObject>();
		public static bool Quit;
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static List<(MonoBehaviour owner, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
		internal static List<Routine> routines = new List<Routine>();
		internal static int pending = -1, frame;
		static bool loading;

		/// <summary>One frame of 1/30 s, in the order of DESIGN.md.</summary>
		public static void Frame()
		{
			frame++;
			if (pending >= 0)
			{
				Objects.Clear(); behaviours.Clear(); invokes.Clear(); routines.Clear();
				Application.loadedLevel = pending;
				Application.loadedLevelName = Scenes[pending].name;
				pending = -1;
				Time.timeSinceLevelLoad = 0;
				loading = true;
				Scenes[Application.loadedLevel].build();
				loading = false;
				foreach (var b in behaviours.ToList())
					if (b.gameObject.activeInHierarchy) Awake(b);
			}
			// A frame always counts as 1/30 s times timeScale, unlike Unity, which measures the
			// real frame time.
			Time.deltaTime = Time.timeScale / 30f;
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			foreach (var b in behaviours.ToList())
			{
				if (!b.enabled || !b.gameObject.activeInHierarchy) continue;
				Awake(b);
				if (!b.started) { b.started = true; Call(b, "Start"); }
				Call(b, "Update");
			}
			foreach (var i in invokes.Where(i => i.due <= Time.time).ToList())
			{
				invokes.Remove(i);
				Call(i.owner, i.method);
			}
			foreach (var r in routines.Where(r => r.frame < frame && r.wake <= Time.time).ToList())
				if (routines.Remove(r)) Step(r);
			Input.mouseDown = Input.mouseUp = false;
			Input.keysDown.Clear();
			Input.touches.RemoveAll(t => t.phase == TouchPhase.Ended);
			for (int i = 0; i < Input.touches.Count; i++)
				if (Input.touches[i].phase == TouchPhase.Began) Input.touches[i] = new Touch { position = Input.touches[i].position, phase = TouchPhase.Stationary };
		}

		internal static void Added(MonoBehaviour b)
		{
			behaviours.Add(b);
			if (!loading) Awake(b);
		}

		static void Awake(MonoBehaviour b)
		{
			if (b.awoken) return;
			b.awoken = true;
			Call(b, "Awake");
		}

		/// <summary>Calls a message by name, private or public; a script's exception is printed, as the host logs it.</summary>
		internal static void Call(MonoBehaviour b, string name, object arg = null)
		{
			var m = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return;
			try { m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg }); }
			catch (TargetInvocationException e) { Console.WriteLine("[exception] " + e.InnerException); }
		}

		internal static void Step(Routine r)
		{
			if (!r.it.MoveNext()) return;
			r.frame = frame;
			r.wake = Time.time + (r.it.Current is WaitForSeconds w ? w.seconds : 0);
			routines.Add(r);
		}
	}

	internal class Routine
	{
		public MonoBehaviour owner;
		public IEnumerator it;
		public int frame;
		public float wake;
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		public static float deltaTime, time, timeSinceLevelLoad, timeScale = 1f;
	}

	public static class Screen
	{
		public static int width = 800, height = 480;
	}

	public enum RuntimePlatform { OSXEditor, WindowsEditor, IPhonePlayer, Android }

	public static class Application
	{
		public static int loadedLevel;
		public static string loadedLevelName;
		public static RuntimePlatform platform = RuntimePlatform.Android;

		public static void LoadLevel(int index)
		{
			if (index < 0 || index >= Engine.Scenes.Count) { Console.WriteLine("[error] no scene " + index); return; }
			Console.WriteLine("[scene] " + Engine.Scenes[index].name);
			Engine.pending = index;
		}

		public static void LoadLevel(string name)
		{
			int index = Engine.Scenes.FindIndex(s => s.name == name);
			if (index < 0) Console.WriteLine("[error] no scene " + name);
			else LoadLevel(index);
		}

		public static void Quit() { Engine.Quit = true; }

		/// <summary>
		/// Prints the URL, unlike Unity, which opens it.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("[url] " + url); }
	}

	public enum KeyCode { Escape }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>Set by the player before a frame; the edges last one frame.</summary>
	public static class Input
	{
		public static Vector3 mousePosition, acceleration;
		public static bool mouse, mouseDown, mouseUp;
		public static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static List<Touch> touches = new List<Touch>();

		/// <summary>
		/// The button number is ignored, so every button reads one state, unlike Unity, which
		/// tracks buttons 0, 1 and 2 apart.
		/// </summary>
		public static bool GetMouseButton(int button) { return mouse; }
		public static bool GetMouseButtonDown(int button) { return mouseDown; }
		public static bool GetMouseButtonUp(int button) { return mouseUp; }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live in memory for the run only, unlike Unity, which keeps them between runs.
		/// </summary>
		public static SortedDictionary<string, int> values = new SortedDictionary<string, int>();
		public static int GetInt(string key) { return values.TryGetValue(key, out var v) ? v : 0; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Physics
	{
		/// <summary>The nearest enabled BoxCollider on an active object whose box the ray (along +z) crosses.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			// Only box colliders count, unlike Unity's raycast, which tests every collider type
			// along the ray's own direction.
			hit = new RaycastHit();
			float best = float.MaxValue;
			foreach (var g in Engine.Objects)
			{
				var box = g.GetComponent<BoxCollider>();
				if (box == null || !box.enabled || !g.activeInHierarchy) continue;
				Vector3 p = g.transform.position, s = g.transform.localScale * 0.5f, o = ray.origin;
				if (Math.Abs(o.x - p.x) <= s.x && Math.Abs(o.y - p.y) <= s.y && p.z + s.z >= o.z && p.z - s.z < best)
				{
					best = p.z - s.z;
					hit.collider = box;
				}
			}
			return hit.collider != null;
		}
	}

	public class RangeAttribute : Attribute
	{
		public RangeAttribute(float min, float max) { }
	}
}

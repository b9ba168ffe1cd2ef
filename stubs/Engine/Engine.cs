// Stand-in for the Unity player loop, Time, coroutines and SceneManager. Engine is this stand-in's
// own entry point for the host program: it is not a Unity API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static readonly Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>();
		// Exceptions thrown by script code, kept so that tests can fail on them.
		public static readonly List<Exception> errors = new List<Exception>();
		public static readonly HashSet<string> keys = new HashSet<string>();

		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<MonoBehaviour> pending = new List<MonoBehaviour>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal static string activeScene, nextScene;
		static int building, frameCount;

		class Routine { public MonoBehaviour owner; public IEnumerator body; public float wakeTime; public int wakeFrame; }

		// Drops every object and starts again on a data folder: for the host's start and for tests.
		public static void Reset(string dataPath)
		{
			foreach (GameObject o in objects.ToList()) DestroyNow(o);
			behaviours.Clear(); routines.Clear(); doomed.Clear(); pending.Clear(); keys.Clear();
			Time.timeScale = 1f; Time.time = 0f; frameCount = 0;
			activeScene = nextScene = null; building = 0;
			Application.persistentDataPath = dataPath;
		}

		// Runs builder; the new objects then get Awake and OnEnable, active ones in creation order.
		internal static GameObject Build(Func<GameObject> builder)
		{
			building++;
			GameObject root;
			try { root = builder(); }
			finally { building--; }
			if (building == 0) { List<MonoBehaviour> woken = pending.ToList(); pending.Clear(); Wake(woken); }
			return root;
		}

		internal static void Added(MonoBehaviour b)
		{
			behaviours.Add(b);
			if (building > 0) pending.Add(b);
			else Wake(new[] { b });
		}

		internal static void Wake(IEnumerable<MonoBehaviour> list)
		{
			if (building > 0) return;
			foreach (MonoBehaviour b in list)
				if (!b.awoken && !b.destroyed && b.gameObject.activeInHierarchy)
				{
					b.awoken = true;
					Call(b, "Awake");
					if (b.enabled) Call(b, "OnEnable");
				}
		}

		// Calls a Unity message of any access; an exception is printed and kept, as Unity's console does.
		internal static void Call(MonoBehaviour b, string name, object arg = null)
		{
			string key = b.GetType().FullName + "." + name;
			if (!methods.TryGetValue(key, out MethodInfo m))
			{
				for (Type t = b.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
				methods[key] = m;
			}
			if (m != null) Guard(() => m.Invoke(b, m.GetParameters().Length == 1 ? new[] { arg } : null));
		}

		public static void Guard(Action action)
		{
			try { action(); }
			catch (Exception e)
			{
				while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
				errors.Add(e);
				Console.WriteLine("error: " + e.GetType().Name + ": " + e.Message);
			}
		}

		// One frame of the player loop.
		public static void Frame()
		{
			if (nextScene != null) LoadPending();
			Time.time += Time.deltaTime;
			for (int i = 0; i < behaviours.Count; i++)
			{
				MonoBehaviour b = behaviours[i];
				if (!b.started && b.awoken && Runs(b)) { b.started = true; Call(b, "Start"); }
			}
			// FixedUpdate runs at most once per frame here, and not at all while timeScale is 0;
			// Unity runs it as many times as the fixed timestep fits into the frame's time.
			if (Time.timeScale > 0f) Each("FixedUpdate");
			Each("Update");
			foreach (Routine r in routines.ToList())
			{
				if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy) routines.Remove(r);
				else if (r.wakeFrame <= frameCount && r.wakeTime <= Time.time + 1e-4f) Step(r);
			}
			Each("LateUpdate");
			foreach (var d in doomed.ToList())
				if (d.Value <= Time.time + 1e-4f) { doomed.Remove(d); DestroyNow(d.Key); }
			behaviours.RemoveAll(b => b.destroyed);
			frameCount++;
		}

		static bool Runs(MonoBehaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }

		static void Each(string message)
		{
			foreach (MonoBehaviour b in behaviours.ToList())
				if (b.started && Runs(b)) Call(b, message);
		}

		static void LoadPending()
		{
			string scene = nextScene;
			nextScene = null;
			foreach (GameObject o in objects.Where(o => o.transform.parent == null && !o.kept).ToList()) DestroyNow(o);
			activeScene = scene;
			Build(() => { scenes[scene](); return null; });
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			if (Step(r)) routines.Add(r);
			return new Coroutine();
		}

		// Runs a coroutine to its next yield: null waits a frame, WaitForSeconds scaled time.
		static bool Step(Routine r)
		{
			bool more = false;
			Guard(() => more = r.body.MoveNext());
			if (!more) { routines.Remove(r); return false; }
			// Only WaitForSeconds is understood here, and any other yielded value, such as a
			// nested IEnumerator, waits one frame; Unity waits for a nested coroutine to finish.
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.wakeFrame = frameCount + 1;
			r.wakeTime = wait == null ? 0f : Time.time + wait.seconds;
			return true;
		}

		internal static void Destroy(Object obj, float t)
		{
			doomed.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj is Component c)
			{
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				return;
			}
			GameObject go = (GameObject)obj;
			foreach (GameObject g in go.Tree().ToList())
			{
				g.destroyed = true;
				foreach (Component part in g.components) part.destroyed = true;
				objects.Remove(g);
			}
			go.transform.parent = null;
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float time;
		/// <summary>
		/// deltaTime is a fixed 0.02 seconds scaled by timeScale, unlike Unity, where it is the
		/// measured length of the last frame.
		/// </summary>
		public static float deltaTime { get { return 0.02f * timeScale; } }
	}

	public class Coroutine { }

	public class WaitForSeconds
	{
		public float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	public static class SceneManager
	{
		// The load is applied at the start of the next frame.
		public static void LoadScene(string sceneName)
		{
			// An unknown scene throws here, unlike Unity, which logs an error and loads nothing.
			if (!Engine.scenes.ContainsKey(sceneName)) throw new ArgumentException("Scene '" + sceneName + "' couldn't be loaded: it is not in the build");
			Engine.nextScene = sceneName;
		}

		public static Scene GetActiveScene() { return new Scene { name = Engine.activeScene }; }
	}
}

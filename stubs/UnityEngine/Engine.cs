// Stand-in of the Unity engine (UnityEngine): the player loop that the host drives one frame at a time.
// A scene load runs Awake then Start on every new behaviour before any Update; then each frame runs
// input, OnMouseOver, Update, coroutines, animations, physics, LateUpdate and OnGUI (as Unity, for
// Layout then Repaint, and for Layout then the input event before them). Game time
// advances by a fixed step (1/30 s) a frame. An exception in one callback is logged and the loop goes on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameTime = 1f / 30f;
		public static readonly List<GameObject> objects = new List<GameObject>();
		// The host builds the named scene: it creates the objects and components that the scene holds.
		public static Action<string> sceneBuilder;
		public static int frameCount;
		public static int exceptions;
		public static bool hasQuit;
		static readonly List<MonoBehaviour> toAwake = new List<MonoBehaviour>(), toStart = new List<MonoBehaviour>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static string pendingLevel;
		internal static bool quitRequested, quitCancelled;

		// Forgets every object and all engine state, as a new start of the player does.
		public static void Reset()
		{
			objects.Clear(); toAwake.Clear(); toStart.Clear(); coroutines.Clear();
			frameCount = 0; exceptions = 0; hasQuit = false; pendingLevel = null;
			quitRequested = quitCancelled = false;
			Time.Reset(); Input.Reset(); GUI.Reset(); PlayerPrefs.Reset(); Application.Reset();
		}

		// Loads the first scene, as the player does at its start.
		public static void Start(string level)
		{
			pendingLevel = level;
			EndOfFrame();
		}

		internal static void Created(MonoBehaviour mb) { toAwake.Add(mb); toStart.Add(mb); }

		static IEnumerable<MonoBehaviour> Behaviours() => Components<MonoBehaviour>().Where(b => b.enabled);

		public static void Frame()
		{
			if (hasQuit) return;
			FlushStarts();
			Input.BeginFrame();
			Camera cam = Camera.main;
			if (cam != null && Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out RaycastHit hit, float.MaxValue))
				SendMessage(hit.transform.gameObject, "OnMouseOver", null);
			foreach (MonoBehaviour b in Behaviours()) Call(b, "Update");
			StepCoroutines();
			foreach (Animation a in Components<Animation>()) a.Advance(Time.deltaTime);
			Physics.Step(Time.deltaTime);
			foreach (MonoBehaviour b in Behaviours()) Call(b, "LateUpdate");
			foreach (Event e in GUI.BeginFrame())
			{
				GUI.BeginPass(e);
				foreach (MonoBehaviour b in Behaviours())
				{
					GUI.BeginCall();
					Call(b, "OnGUI");
				}
			}
			GUI.EndFrame();
			EndOfFrame();
			frameCount++;
			Time.Advance(FrameTime);
		}

		internal static IEnumerable<T> Components<T>() where T : Component =>
			objects.ToList().Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>().ToList());

		static void FlushStarts()
		{
			while (toAwake.Count > 0 || toStart.Count > 0)
			{
				var awake = toAwake.ToList(); toAwake.Clear();
				foreach (MonoBehaviour b in awake) if (!b.destroyed) Call(b, "Awake");
				var start = toStart.ToList(); toStart.Clear();
				foreach (MonoBehaviour b in start) if (!b.destroyed) Call(b, "Start");
			}
		}

		static void EndOfFrame()
		{
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				foreach (GameObject o in objects.ToList())
					if (!o.transform.root.gameObject.keep) Destroy(o);
				Application.loadedLevelName = level;
				Time.LevelLoaded();
				sceneBuilder?.Invoke(level);
				FlushStarts();
			}
			if (quitRequested) Quit();
		}

		static void Destroy(GameObject o)
		{
			o.destroyed = true;
			foreach (Component c in o.components) c.destroyed = true;
			objects.Remove(o);
		}

		// The player is closing, as when its window is closed: OnApplicationQuit goes to every behaviour;
		// a CancelQuit there keeps the player running. Application.Quit, even from OnApplicationQuit, asks
		// for a new quit, done at the end of the frame.
		public static void Quit()
		{
			quitRequested = quitCancelled = false;
			foreach (MonoBehaviour b in Behaviours()) Call(b, "OnApplicationQuit");
			if (quitCancelled) return;
			PlayerPrefs.Save();
			hasQuit = true;
		}

		public static void SendMessage(GameObject go, string name, object arg)
		{
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
				if (b.enabled && !b.destroyed) Call(b, name, arg);
		}

		static MethodInfo Find(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
			return methods[(type, name)] = found;
		}

		internal static void Call(MonoBehaviour b, string name, object arg = null)
		{
			MethodInfo m = Find(b.GetType(), name);
			if (m == null) return;
			try
			{
				object result = m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg });
				if (result is IEnumerator routine) StartCoroutine(b, routine);
			}
			catch (TargetInvocationException e) { LogException(e.InnerException); }
		}

		internal static void LogException(Exception e)
		{
			exceptions++;
			Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var c = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(c);
			Step(c);
			return c;
		}

		static void Step(Coroutine c)
		{
			c.lastFrame = frameCount;
			c.resumeTime = -1; c.waitFor = null;
			try
			{
				if (!c.routine.MoveNext()) { c.done = true; return; }
			}
			catch (Exception e) { LogException(e); c.done = true; return; }
			switch (c.routine.Current)
			{
				case WaitForSeconds w: c.resumeTime = Time.time + w.seconds; break;
				case Coroutine other: c.waitFor = other; break;
				case IEnumerator nested: c.waitFor = StartCoroutine(c.owner, nested); break;
			}
		}

		static void StepCoroutines()
		{
			foreach (Coroutine c in coroutines.ToList())
			{
				if (c.done || c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) continue;
				if (c.lastFrame == frameCount) continue;
				if (c.waitFor != null && !c.waitFor.done) continue;
				if (c.resumeTime >= 0 && Time.time < c.resumeTime) continue;
				Step(c);
			}
			coroutines.RemoveAll(c => c.done || c.owner.destroyed);
		}
	}

	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done;
		internal int lastFrame;
		internal float resumeTime = -1;
		internal Coroutine waitFor;
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}

// Stand-in for the Unity 4 player loop: scene load, fixed-step frames, messages, coroutines, invokes and cloning.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine.StandIn
{
	/// <summary>
	/// The player loop. Each frame: input, Start for behaviours not yet started, Update, then tweens,
	/// coroutines and invokes whose time has come, then the objects destroyed in that frame go.
	/// </summary>
	public static class Engine
	{
		public const float DeltaTime = 0.02f;
		public const int ScreenWidth = 1280;
		public const int ScreenHeight = 800;

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Object> pendingDestroy = new List<Object>();
		static bool loaded;

		/// <summary>Frames run since the scene loaded.</summary>
		public static int FrameCount { get; private set; }

		/// <summary>Seconds since the scene loaded.</summary>
		public static double Time { get { return FrameCount * (double)DeltaTime; } }

		/// <summary>Every line the engine and the stand-ins printed since the scene was reset.</summary>
		public static readonly List<string> Printed = new List<string>();

		/// <summary>Exceptions thrown by script callbacks since the scene was reset.</summary>
		public static int Exceptions { get; private set; }

		/// <summary>Raised when a new scene is about to be built, so stand-ins drop their state.</summary>
		public static event Action Resetting;

		/// <summary>Raised each frame after Update, for tweens.</summary>
		public static event Action Tweening;

		public static IEnumerable<GameObject> Objects { get { return objects.ToArray(); } }

		/// <summary>Empties the scene, the clock and the input before a scene is built.</summary>
		public static void Reset()
		{
			objects.Clear();
			pendingDestroy.Clear();
			loaded = false;
			FrameCount = 0;
			Printed.Clear();
			Exceptions = 0;
			Scheduler.Clear();
			Device.Clear();
			PlayerPrefs.Reload();
			if (Resetting != null)
			{
				Resetting();
			}
		}

		/// <summary>Loads the built scene: Awake and OnEnable in creation order, then the first frame.</summary>
		public static void Load()
		{
			loaded = true;
			foreach (GameObject go in Objects)
			{
				if (go.transform.parent == null)
				{
					Refresh(go);
				}
			}
			Step();
		}

		public static void Run(float seconds)
		{
			int frames = (int)Math.Round(seconds / DeltaTime);
			for (int i = 0; i < frames; i++)
			{
				Step();
			}
		}

		public static void Step()
		{
			FrameCount++;
			Device.BeginFrame();
			SendMouseDown();

			foreach (MonoBehaviour mb in Behaviours().Where(b => b.isOn && !b.started).ToList())
			{
				if (mb.isOn && !mb.started)
				{
					mb.started = true;
					Messages.Send(mb, "Start");
				}
			}
			// Behaviours enabled during Update get their first Update next frame, as in Unity.
			foreach (MonoBehaviour mb in Behaviours().Where(b => b.isOn && b.started).ToList())
			{
				if (mb.isOn)
				{
					Messages.Send(mb, "Update");
				}
			}
			if (Tweening != null)
			{
				Tweening();
			}
			Scheduler.Run();
			DestroyPending();
		}

		internal static void Register(GameObject go)
		{
			objects.Add(go);
		}

		static IEnumerable<MonoBehaviour> Behaviours()
		{
			foreach (GameObject go in objects)
			{
				foreach (Component c in go.components)
				{
					if (c is MonoBehaviour mb)
					{
						yield return mb;
					}
				}
			}
		}

		static void SendMouseDown()
		{
			if (!Device.TouchBegan)
			{
				return;
			}
			Camera cam = Camera.main;
			GameObject hit = cam != null ? HitTest(cam, Device.TouchPosition) : null;
			if (hit == null)
			{
				return;
			}
			foreach (Component c in hit.components.ToList())
			{
				if (c is MonoBehaviour mb && mb.isOn)
				{
					Messages.Send(mb, "OnMouseDown");
				}
			}
		}

		/// <summary>
		/// The active object with an enabled collider under a screen point, as seen through the
		/// camera; its box is its position and localScale. The one nearest the camera wins.
		/// </summary>
		public static GameObject HitTest(Camera cam, Vector3 screenPoint)
		{
			Vector3 p = cam.ScreenToWorldPoint(screenPoint);
			GameObject best = null;
			foreach (GameObject go in objects)
			{
				Collider col = go.collider;
				if (col == null || !col.enabled || !go.activeInHierarchy)
				{
					continue;
				}
				Vector3 c = go.transform.position;
				Vector3 s = go.transform.localScale;
				if (Math.Abs(p.x - c.x) <= Math.Abs(s.x) / 2 && Math.Abs(p.y - c.y) <= Math.Abs(s.y) / 2
					&& (best == null || c.z < best.transform.position.z))
				{
					best = go;
				}
			}
			return best;
		}

		/// <summary>
		/// Brings the messages of an object and its children in line with their active and enabled
		/// state: Awake once, OnEnable and OnDisable on each change; deactivation stops coroutines.
		/// </summary>
		internal static void Refresh(GameObject go)
		{
			if (!loaded || go.destroyed)
			{
				return;
			}
			bool live = go.activeInHierarchy;
			foreach (Component c in go.components.ToList())
			{
				if (!(c is MonoBehaviour mb))
				{
					continue;
				}
				if (live && !mb.awoken)
				{
					mb.awoken = true;
					Messages.Send(mb, "Awake");
				}
				bool on = go.activeInHierarchy && mb.enabled;
				if (on && !mb.isOn)
				{
					mb.isOn = true;
					Messages.Send(mb, "OnEnable");
				}
				else if (!on && mb.isOn)
				{
					mb.isOn = false;
					Messages.Send(mb, "OnDisable");
				}
				if (!go.activeInHierarchy)
				{
					Scheduler.Stop(mb, null, false);
				}
			}
			foreach (Transform child in go.transform.children.ToList())
			{
				Refresh(child.gameObject);
			}
		}

		/// <summary>Destroy takes effect at the end of the frame.</summary>
		internal static void Destroy(Object obj)
		{
			if (obj)
			{
				pendingDestroy.Add(obj);
			}
		}

		static void DestroyPending()
		{
			List<Object> batch = pendingDestroy.ToList();
			pendingDestroy.Clear();
			foreach (Object obj in batch)
			{
				if (obj is GameObject go)
				{
					DestroyNow(go);
				}
				else if (obj is Component c && obj)
				{
					c.destroyed = true;
					c.gameObject.components.Remove(c);
					if (c is MonoBehaviour mb)
					{
						Finish(mb);
					}
				}
			}
		}

		static void DestroyNow(GameObject go)
		{
			if (go.destroyed)
			{
				return;
			}
			Transform parent = go.transform.parent;
			if (parent != null)
			{
				parent.children.Remove(go.transform);
			}
			DestroyTree(go);
		}

		static void DestroyTree(GameObject go)
		{
			foreach (Component c in go.components.ToList())
			{
				if (c is MonoBehaviour mb)
				{
					Finish(mb);
				}
				c.destroyed = true;
			}
			go.destroyed = true;
			objects.Remove(go);
			foreach (Transform child in go.transform.children.ToList())
			{
				DestroyTree(child.gameObject);
			}
		}

		static void Finish(MonoBehaviour mb)
		{
			if (mb.isOn)
			{
				mb.isOn = false;
				Messages.Send(mb, "OnDisable");
			}
			Scheduler.Stop(mb, null, false);
			Scheduler.Stop(mb, null, true);
		}

		/// <summary>Prints a line to the console and keeps it for the tests.</summary>
		public static void Print(string line)
		{
			Printed.Add(line);
			Console.WriteLine(line);
		}

		/// <summary>An exception in a script is printed, as Unity's console would, and counted.</summary>
		internal static void Report(Exception e, string where)
		{
			while (e is TargetInvocationException && e.InnerException != null)
			{
				e = e.InnerException;
			}
			Exceptions++;
			string at = (e.StackTrace ?? "").Split('\n').FirstOrDefault()?.Trim();
			Print("Exception in " + where + ": " + e.GetType().Name + ": " + e.Message + " " + at);
		}
	}

	/// <summary>Calls script methods by name through reflection, private ones too.</summary>
	public static class Messages
	{
		static readonly Dictionary<(Type, string, int), MethodInfo> cache = new Dictionary<(Type, string, int), MethodInfo>();

		public static MethodInfo Find(Type type, string name, int parameters)
		{
			var key = (type, name, parameters);
			if (cache.TryGetValue(key, out MethodInfo found))
			{
				return found;
			}
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
				if (found != null)
				{
					break;
				}
			}
			cache[key] = found;
			return found;
		}

		/// <summary>Calls the method if the class has it; exceptions reach the caller unwrapped.</summary>
		public static object Call(object target, string name, params object[] args)
		{
			MethodInfo m = Find(target.GetType(), name, args.Length);
			if (m == null)
			{
				return null;
			}
			ParameterInfo[] ps = m.GetParameters();
			object[] converted = new object[args.Length];
			for (int i = 0; i < args.Length; i++)
			{
				converted[i] = args[i] == null ? null : Convert.ChangeType(args[i], ps[i].ParameterType);
			}
			try
			{
				return m.Invoke(target, converted);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}

		/// <summary>An engine message: an exception is printed and counted, and the frame goes on.</summary>
		internal static void Send(MonoBehaviour target, string name)
		{
			try
			{
				Call(target, name);
			}
			catch (Exception e)
			{
				Engine.Report(e, target.GetType().Name + "." + name);
			}
		}
	}

	/// <summary>Coroutines and invokes of every behaviour, resumed in the order their time comes.</summary>
	static class Scheduler
	{
		sealed class Entry
		{
			public MonoBehaviour owner;
			public string name;
			public Coroutine coroutine;
			public bool isInvoke;
			public double due;
			public float repeat;
			public int frame;
			public long seq;
			public bool dead;
		}

		static readonly List<Entry> entries = new List<Entry>();
		static readonly List<Coroutine> live = new List<Coroutine>();
		static long nextSeq;

		public static void Clear()
		{
			entries.Clear();
			live.Clear();
		}

		public static Coroutine StartCoroutine(MonoBehaviour owner, string name, IEnumerator routine)
		{
			if (routine == null)
			{
				return null;
			}
			if (!owner.gameObject.activeInHierarchy)
			{
				Engine.Print("Coroutine '" + (name ?? "") + "' couldn't be started because " + owner.gameObject.name + " is inactive");
				return null;
			}
			Coroutine co = new Coroutine { owner = owner, name = name, routine = routine };
			live.Add(co);
			Resume(co);
			return co;
		}

		static void Resume(Coroutine co)
		{
			bool more = false;
			try
			{
				more = !co.stopped && co.routine.MoveNext();
			}
			catch (Exception e)
			{
				Engine.Report(e, co.owner.GetType().Name + " coroutine");
			}
			if (!more || co.stopped)
			{
				live.Remove(co);
				return;
			}
			double wait = co.routine.Current is WaitForSeconds w ? w.seconds : 0;
			Add(new Entry { owner = co.owner, name = co.name, coroutine = co, due = Engine.Time + wait });
		}

		public static void Invoke(MonoBehaviour owner, string name, float time, float repeat)
		{
			Add(new Entry { owner = owner, name = name, isInvoke = true, due = Engine.Time + time, repeat = repeat });
		}

		static void Add(Entry e)
		{
			e.frame = Engine.FrameCount;
			e.seq = nextSeq++;
			entries.Add(e);
		}

		/// <summary>Stops the coroutines (or invokes) of a behaviour, all of them or those of one name.</summary>
		public static void Stop(MonoBehaviour owner, string name, bool invokes)
		{
			foreach (Entry e in entries)
			{
				if (e.owner == (object)owner && e.isInvoke == invokes && (name == null || e.name == name))
				{
					e.dead = true;
				}
			}
			if (!invokes)
			{
				foreach (Coroutine co in live)
				{
					if (co.owner == (object)owner && (name == null || co.name == name))
					{
						co.stopped = true;
					}
				}
				live.RemoveAll(co => co.stopped);
			}
		}

		public static void Run()
		{
			double now = Engine.Time + 1e-6;
			List<Entry> due = entries.Where(e => !e.dead && e.frame < Engine.FrameCount && e.due <= now)
				.OrderBy(e => e.due).ThenBy(e => e.seq).ToList();
			foreach (Entry e in due)
			{
				if (e.dead)
				{
					continue;
				}
				if (!e.isInvoke)
				{
					e.dead = true;
					Resume(e.coroutine);
					continue;
				}
				if (e.owner.destroyed)
				{
					e.dead = true;
					continue;
				}
				if (e.repeat < 0)
				{
					e.dead = true;
				}
				try
				{
					Messages.Call(e.owner, e.name);
				}
				catch (Exception ex)
				{
					Engine.Report(ex, e.owner.GetType().Name + "." + e.name);
				}
				if (!e.dead)
				{
					e.due += e.repeat;
					e.frame = Engine.FrameCount;
				}
			}
			entries.RemoveAll(e => e.dead);
		}
	}
}

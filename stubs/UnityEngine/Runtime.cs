// Stand-in for the Unity engine (not rebuilt): the MonoBehaviour life cycle, coroutines,
// messages by reflection, Destroy at the end of the frame, scene loading from the host's scene table,
// all driven by a frame loop with a fixed time step so that runs repeat exactly.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Hosting;

namespace UnityEngine
{
	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal string methodName;
		internal IEnumerator routine;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal float resumeTime = float.MinValue;
		internal Coroutine waitFor;
		internal int lastFrame = -1;
		internal bool done;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		internal override void ResetState() { awoken = false; started = false; }

		public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine, null);
		public Coroutine StartCoroutine_Auto(IEnumerator routine) => StartCoroutine(routine);
		public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);
		public Coroutine StartCoroutine(string methodName, object value)
		{
			object r = Messages.Call(this, methodName, value, value != null);
			return r is IEnumerator e ? Engine.StartCoroutine(this, e, methodName) : null;
		}
		public static void print(object message) => Debug.Log(message);
	}

	/// <summary>Calls the methods that Unity finds by name: life cycle and SendMessage.</summary>
	internal static class Messages
	{
		static readonly Dictionary<(Type, string), MethodInfo[]> cache = new Dictionary<(Type, string), MethodInfo[]>();

		static MethodInfo[] Methods(Type t, string name)
		{
			if (cache.TryGetValue((t, name), out var m)) return m;
			var list = new List<MethodInfo>();
			for (Type b = t; b != null && b != typeof(MonoBehaviour); b = b.BaseType)
				foreach (MethodInfo mi in b.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (mi.Name == name && mi.GetParameters().Length <= 1 && !list.Any(x => x.GetBaseDefinition() == mi.GetBaseDefinition())) list.Add(mi);
			return cache[(t, name)] = list.ToArray();
		}

		/// <summary>Calls the method on one behaviour; a method that returns IEnumerator is returned, not run.</summary>
		public static object Call(Component c, string name, object value = null, bool hasValue = false)
		{
			MethodInfo[] ms = Methods(c.GetType(), name);
			if (ms.Length == 0) return null;
			MethodInfo m = ms.FirstOrDefault(x => x.GetParameters().Length == (hasValue ? 1 : 0)) ?? ms[0];
			var ps = m.GetParameters();
			object[] args = ps.Length == 0 ? null : new[] { Coerce(value, ps[0].ParameterType) };
			try { return m.Invoke(c, args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
		}

		internal static object Coerce(object value, Type t)
		{
			if (value == null) return t.IsValueType ? Activator.CreateInstance(t) : null;
			if (t.IsInstanceOfType(value)) return value;
			if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(t)) return Convert.ChangeType(value, t);
			return value;
		}

		public static bool Has(Component c, string name) => Methods(c.GetType(), name).Length > 0;

		/// <summary>SendMessage on one game object: every behaviour with the method gets it; coroutines are started.</summary>
		public static bool Deliver(GameObject go, string name, object value, bool hasValue)
		{
			if (go == null || !go.activeInHierarchy) return false;
			bool any = false;
			foreach (Component c in go.components.ToList())
			{
				if (!(c is MonoBehaviour mb) || c.destroyed || !Has(c, name)) continue;
				any = true;
				if (Call(c, name, value, hasValue) is IEnumerator e) Engine.StartCoroutine(mb, e, name);
			}
			return any;
		}
	}
}

namespace UnityEngine.Hosting
{
	/// <summary>The part of the player that the host drives: scene table, frame loop, reset.</summary>
	public static class Engine
	{
		internal static readonly List<GameObject> roots = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<(Object obj, float time)> destroys = new List<(Object, float)>();
		static readonly Dictionary<string, Type> typeCache = new Dictionary<string, Type>();
		static List<MonoBehaviour> pendingAwake;
		internal static string pendingLevel;

		/// <summary>The scenes the host registers: each builds the root objects of that scene.</summary>
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		/// <summary>Called after a scene is built, with its name.</summary>
		public static Action<string> sceneLoaded;
		/// <summary>The fixed time step of one frame.</summary>
		public const float frameTime = 1f / 32f;
		public static int frameCount { get; private set; }

		/// <summary>Forgets every object, timer and scene; PlayerPrefs are read again from their file on next use.</summary>
		public static void Reset()
		{
			roots.Clear(); coroutines.Clear(); destroys.Clear();
			pendingAwake = null; pendingLevel = null; frameCount = 0;
			Time.Reset(); Input.Reset(); PlayerPrefs.Reload(); Application.Reset(); Random.seed = 0;
		}

		/// <summary>An object outside the scene (a prefab or art placeholder): it never runs, Instantiate clones it.</summary>
		public static GameObject Asset(string name) => new GameObject(name, true) { asset = true, blankOnDemand = true };

		internal static void AddRoot(GameObject go) { if (!roots.Contains(go)) roots.Add(go); }
		internal static void RemoveRoot(GameObject go) => roots.Remove(go);

		public static IEnumerable<GameObject> AllObjects()
		{
			var stack = new Stack<Transform>();
			foreach (GameObject r in roots.ToList().AsEnumerable().Reverse()) stack.Push(r.transform);
			while (stack.Count > 0)
			{
				Transform t = stack.Pop();
				if (t.gameObject.destroyed) continue;
				yield return t.gameObject;
				for (int i = t.children.Count - 1; i >= 0; i--) stack.Push(t.children[i]);
			}
		}

		/// <summary>GameObject.Find: "a/b/c" from a root, or a name anywhere; active objects only.</summary>
		public static GameObject Find(string name)
		{
			if (name.Contains('/'))
			{
				string[] parts = name.TrimStart('/').Split(new[] { '/' }, 2);
				foreach (GameObject r in roots.ToList())
				{
					if (r.destroyed || r.name != parts[0]) continue;
					Transform t = parts.Length == 1 ? r.transform : r.transform.Find(parts[1]);
					if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
				}
				return null;
			}
			return AllObjects().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}

		public static Type TypeByName(string name)
		{
			if (typeCache.TryGetValue(name, out Type t)) return t;
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				if (a.IsDynamic || a.FullName.StartsWith("System") || a.FullName.StartsWith("Microsoft")) continue;
				Type[] types;
				try { types = a.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types.Where(x => x != null).ToArray(); }
				t = types.FirstOrDefault(x => x.Name == name && typeof(Component).IsAssignableFrom(x));
				if (t != null) break;
			}
			return typeCache[name] = t;
		}

		/// <summary>Engine and NGUI components: the art that a placeholder is made of.</summary>
		internal static bool IsArt(Type t) => t.Assembly == typeof(Engine).Assembly && typeof(Component).IsAssignableFrom(t);

		static void Awaken(MonoBehaviour mb)
		{
			if (mb.awoken || mb.destroyed) return;
			mb.awoken = true;
			Messages.Call(mb, "Awake");
			if (mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) Messages.Call(mb, "OnEnable");
		}

		internal static void ComponentAdded(Component c)
		{
			if (!(c is MonoBehaviour mb) || !c.gameObject.activeInHierarchy) return;
			if (pendingAwake != null) pendingAwake.Add(mb); else Awaken(mb);
		}

		static IEnumerable<MonoBehaviour> Behaviours(GameObject go)
		{
			var list = new List<MonoBehaviour>();
			void Walk(GameObject g) { if (!g.activeSelfFlag) return; list.AddRange(g.components.OfType<MonoBehaviour>()); foreach (Transform ch in g.transform.children.ToList()) Walk(ch.gameObject); }
			Walk(go);
			return list;
		}

		/// <summary>A clone or a new child joins the scene: its behaviours wake as Unity's would.</summary>
		internal static void Adopt(GameObject go)
		{
			if (go.transform.parent == null) AddRoot(go);
			if (!go.activeInHierarchy) return;
			foreach (MonoBehaviour mb in Behaviours(go).ToList())
				if (pendingAwake != null) pendingAwake.Add(mb); else Awaken(mb);
		}

		internal static void ActiveChanged(GameObject go, bool before)
		{
			bool after = go.activeInHierarchy;
			if (before == after) return;
			foreach (MonoBehaviour mb in Behaviours(go).ToList())
			{
				if (mb.destroyed) continue;
				if (after) { if (!mb.awoken) Awaken(mb); else if (mb.enabled) Messages.Call(mb, "OnEnable"); }
				else
				{
					foreach (Coroutine c in coroutines) if (c.owner == (object)mb) c.done = true;
					if (mb.awoken && mb.enabled) Messages.Call(mb, "OnDisable");
				}
			}
		}

		internal static void ScheduleDestroy(Object obj, float t) => destroys.Add((obj, Time.time + t));

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				// Behaviours stops at any object whose own active flag is off. A behaviour on such
				// a child that had awoken before the child was deactivated therefore gets no
				// OnDestroy here, whereas Unity calls OnDestroy on every object that was once
				// active.
				foreach (MonoBehaviour mb in Behaviours(go).ToList())
				{
					if (mb.awoken && mb.enabled && go.activeInHierarchy) Messages.Call(mb, "OnDisable");
					if (mb.awoken) Messages.Call(mb, "OnDestroy");
				}
				void Mark(GameObject g) { g.destroyed = true; foreach (Component c in g.components) c.destroyed = true; foreach (Transform ch in g.transform.children) Mark(ch.gameObject); }
				Transform p = go.transform.parent;
				if (p != null) p.children.Remove(go.transform); else roots.Remove(go);
				Mark(go);
			}
			else if (obj is Component c)
			{
				if (c is MonoBehaviour mb && mb.awoken)
				{
					if (mb.enabled && mb.gameObject.activeInHierarchy) Messages.Call(mb, "OnDisable");
					Messages.Call(mb, "OnDestroy");
				}
				c.gameObject.components.Remove(c);
				c.destroyed = true;
			}
			else obj.destroyed = true;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			var co = new Coroutine { owner = owner, routine = routine, methodName = name };
			co.stack.Push(routine);
			coroutines.Add(co);
			Step(co);
			return co;
		}

		static void Step(Coroutine co)
		{
			co.lastFrame = frameCount;
			while (!co.done)
			{
				IEnumerator top = co.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); co.done = true; break; }
				if (co.done) break;
				if (!more)
				{
					co.stack.Pop();
					if (co.stack.Count == 0) { co.done = true; break; }
					continue;
				}
				object y = top.Current;
				if (y is WaitForSeconds w) { co.resumeTime = Time.time + w.seconds; return; }
				if (y is Coroutine other) { co.waitFor = other; return; }
				if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
				co.resumeTime = float.MinValue;
				return;
			}
		}

		static bool Alive(MonoBehaviour mb) => !mb.destroyed && mb.gameObject != null && !mb.gameObject.destroyed;

		/// <summary>Runs one frame: Start, FixedUpdate, Update, coroutines, LateUpdate, OnGUI, Destroy, scene load.</summary>
		public static void Frame()
		{
			frameCount++;
			Time.Advance(frameTime);
			List<MonoBehaviour> all = AllObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
			bool Live(MonoBehaviour mb) => Alive(mb) && mb.enabled && mb.awoken && mb.gameObject.activeInHierarchy;
			foreach (MonoBehaviour mb in all)
				if (Live(mb) && !mb.started)
				{
					mb.started = true;
					if (Messages.Call(mb, "Start") is IEnumerator e) StartCoroutine(mb, e, "Start");
				}
			// FixedUpdate runs exactly once per frame, before Update. Unity runs it zero or more
			// times per frame to keep pace with its own fixed time step.
			foreach (MonoBehaviour mb in all) if (Live(mb) && mb.started) Messages.Call(mb, "FixedUpdate");
			foreach (MonoBehaviour mb in all) if (Live(mb) && mb.started) Messages.Call(mb, "Update");
			foreach (Coroutine co in coroutines.ToList())
			{
				if (co.done || co.lastFrame == frameCount) continue;
				if (!Alive(co.owner)) { co.done = true; continue; }
				if (co.waitFor != null) { if (!co.waitFor.done) continue; co.waitFor = null; }
				else if (co.resumeTime > Time.time) continue;
				Step(co);
			}
			coroutines.RemoveAll(c => c.done);
			foreach (MonoBehaviour mb in all) if (Live(mb) && mb.started) Messages.Call(mb, "LateUpdate");
			GUI.drawn.Clear();
			// OnGUI is called once per frame. Unity calls it several times per frame, once for
			// each layout, repaint and input event.
			foreach (MonoBehaviour mb in all) if (Live(mb) && mb.started) { GUI.drawing = mb.gameObject; Messages.Call(mb, "OnGUI"); }
			EndOfFrame();
		}

		static void EndOfFrame()
		{
			foreach (var d in destroys.ToList())
				if (d.time <= Time.time) { destroys.Remove(d); DestroyNow(d.obj); }
			Input.EndFrame();
			if (pendingLevel != null) LoadNow();
		}

		/// <summary>Builds a scene from the table: the old roots not kept go, Awake runs once all are made.</summary>
		public static void LoadNow()
		{
			string level = pendingLevel;
			pendingLevel = null;
			foreach (GameObject r in roots.ToList()) if (!r.keep) DestroyNow(r);
			if (!scenes.TryGetValue(level, out Action build)) { Debug.LogError("Level '" + level + "' is not in the scene table"); return; }
			Application.loadedLevelName = level;
			pendingAwake = new List<MonoBehaviour>();
			build();
			List<MonoBehaviour> wake = pendingAwake;
			pendingAwake = null;
			foreach (MonoBehaviour mb in wake) Awaken(mb);
			sceneLoaded?.Invoke(level);
			foreach (GameObject g in AllObjects().ToList())
				foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToList())
					if (Alive(mb) && g.activeInHierarchy) Messages.Call(mb, "OnLevelWasLoaded", Application.loadedLevel, true);
		}

		/// <summary>Sends a message to every behaviour in the scene, as the player does for application events.</summary>
		public static void Broadcast(string message, object value)
		{
			foreach (GameObject g in AllObjects().ToList())
				foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToList())
					if (Alive(mb) && g.activeInHierarchy && Messages.Has(mb, message)) Messages.Call(mb, message, value, true);
		}
	}
}

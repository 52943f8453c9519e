// Engine stand-in (frame loop): the objects of the running scenes, the messages sent to their
// scripts in the engine's order, Invoke and coroutines on scaled time, deferred Destroy and scene
// loading. The host program (Player/) supplies the scenes through SceneBuilder and runs Frame().
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineLoop
	{
		static readonly List<GameObject> s_Objects = new List<GameObject>();
		static readonly List<MonoBehaviour> s_Unstarted = new List<MonoBehaviour>();
		static List<Component> s_Building;
		static readonly List<KeyValuePair<Object, float>> s_ToDestroy = new List<KeyValuePair<Object, float>>();
		static readonly List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
		static readonly List<Routine> s_Routines = new List<Routine>();
		static readonly List<KeyValuePair<string, AsyncOperation>> s_Loads = new List<KeyValuePair<string, AsyncOperation>>();
		static readonly Dictionary<string, Type> s_Types = new Dictionary<string, Type>();
		static readonly Dictionary<(Type, string, int), MethodInfo> s_Methods = new Dictionary<(Type, string, int), MethodInfo>();
		static float s_FixedAccu;

		/// <summary>Builds the named scene's objects; set by the host.</summary>
		public static Action<string> SceneBuilder;
		/// <summary>Told of every scene load (name, additive).</summary>
		public static Action<string, bool> SceneLoaded;
		/// <summary>Exceptions thrown by scripts; each is printed and the frame goes on.</summary>
		public static readonly List<Exception> Errors = new List<Exception>();
		public static bool QuitRequested;
		/// <summary>Where the engine prints (Debug.Log, errors, OpenURL, Quit).</summary>
		public static System.IO.TextWriter Out = Console.Out;

		class InvokeEntry { public MonoBehaviour Owner; public string Method; public float Due; public float Repeat; }
		class Routine { public MonoBehaviour Owner; public Stack<IEnumerator> Stack = new Stack<IEnumerator>(); public float WaitUntil; public Coroutine WaitFor; public WWW WaitWww; public Coroutine Handle; }

		internal static IEnumerable<GameObject> Alive()
		{
			foreach (GameObject go in s_Objects.ToArray()) if (!go.m_Destroyed) yield return go;
		}

		internal static void Register(GameObject go) { s_Objects.Add(go); }

		public static Type FindType(string name)
		{
			if (s_Types.TryGetValue(name, out Type t)) return t;
			foreach (Assembly a in System.Runtime.Loader.AssemblyLoadContext.GetLoadContext(typeof(EngineLoop).Assembly).Assemblies)
			{
				Type[] types;
				try { types = a.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types.Where(x => x != null).ToArray(); }
				foreach (Type x in types)
					if (x.Name == name && typeof(Component).IsAssignableFrom(x) && !x.IsAbstract) t = x;
				if (t != null) break;
			}
			if (t != null) s_Types[name] = t;
			return t;
		}

		// ---- scene building and messages -------------------------------------------------------

		/// <summary>Builds a scene: the components added inside get Awake and OnEnable once all are there.</summary>
		public static void Build(Action build)
		{
			List<Component> outer = s_Building;
			s_Building = new List<Component>();
			try { build(); }
			finally
			{
				List<Component> added = s_Building;
				s_Building = outer;
				foreach (Component c in added) if (c is MonoBehaviour mb) Wake(mb);
			}
		}

		internal static void Added(Component c)
		{
			if (c is Camera cam) Camera.s_All.Add(cam);
			if (c is MonoBehaviour mb)
			{
				s_Unstarted.Add(mb);
				if (s_Building != null) s_Building.Add(c); else Wake(mb);
			}
		}

		static void Wake(MonoBehaviour mb)
		{
			if (mb.m_Awoken || mb.m_Destroyed || !mb.gameObject.activeInHierarchy) return;
			mb.m_Awoken = true;
			Call(mb, "Awake", null);
			if (mb.enabled && !mb.m_Destroyed) Call(mb, "OnEnable", null);
		}

		internal static void Activated(GameObject go)
		{
			foreach (MonoBehaviour mb in go.GetComponentsInChildren<MonoBehaviour>())
			{
				if (!mb.m_Awoken) Wake(mb);
				else if (mb.enabled) Call(mb, "OnEnable", null);
			}
		}

		internal static void Deactivated(GameObject go)
		{
			foreach (MonoBehaviour mb in go.GetComponentsInChildren<MonoBehaviour>(true))
				if (mb.m_Awoken && mb.enabled) Call(mb, "OnDisable", null);
		}

		static MethodInfo Method(Type type, string name, int argc)
		{
			var key = (type, name, argc);
			if (s_Methods.TryGetValue(key, out MethodInfo m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				foreach (MethodInfo x in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (x.Name == name && x.GetParameters().Length == argc) { m = x; break; }
			s_Methods[key] = m;
			return m;
		}

		internal static bool Has(MonoBehaviour mb, string name, int argc) { return Method(mb.GetType(), name, argc) != null; }

		/// <summary>Calls a script's method by name, as the engine's messages do; errors are printed.</summary>
		public static object Call(MonoBehaviour mb, string name, object[] args)
		{
			MethodInfo m = Method(mb.GetType(), name, args == null ? 0 : args.Length);
			if (m == null && args != null) m = Method(mb.GetType(), name, 0);
			if (m == null) return null;
			try { return m.Invoke(mb, m.GetParameters().Length == 0 ? null : args); }
			catch (TargetInvocationException e) { Report(e.InnerException); }
			catch (ArgumentException e) { Report(e); }
			return null;
		}

		static void Report(Exception e)
		{
			Errors.Add(e);
			Out.WriteLine("Script error: " + e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
		}

		static IEnumerable<MonoBehaviour> Running()
		{
			foreach (GameObject go in s_Objects.ToArray())
			{
				if (go.m_Destroyed || !go.activeInHierarchy) continue;
				foreach (Component c in go.m_Components.ToArray())
					if (c is MonoBehaviour mb && mb.enabled && !mb.m_Destroyed && mb.m_Awoken) yield return mb;
			}
		}

		/// <summary>Sends a message to every running script.</summary>
		public static void Broadcast(string message)
		{
			foreach (MonoBehaviour mb in Running())
				if (mb.m_Started && !mb.m_Destroyed && mb.enabled && mb.gameObject.activeInHierarchy) Call(mb, message, null);
		}

		static void RunStarts()
		{
			bool any = true;
			while (any)
			{
				any = false;
				foreach (MonoBehaviour mb in s_Unstarted.ToArray())
				{
					if (mb.m_Destroyed) { s_Unstarted.Remove(mb); continue; }
					if (!mb.m_Awoken || !mb.enabled || !mb.gameObject.activeInHierarchy) continue;
					s_Unstarted.Remove(mb);
					mb.m_Started = true;
					Call(mb, "Start", null);
					any = true;
				}
			}
		}

		// ---- the frame -------------------------------------------------------------------------

		/// <summary>Runs one frame: Start, FixedUpdate and physics, Update, invokes and coroutines,
		/// LateUpdate, OnGUI, then destroys and scene loads; then time moves on.</summary>
		public static void Frame()
		{
			Time.BeginFrame();
			RunStarts();
			s_FixedAccu += Time.deltaTime;
			// Runs as many fixed steps as the accumulated time allows, with no cap; Unity limits a
			// frame's fixed steps through Time.maximumDeltaTime.
			while (s_FixedAccu >= Time.fixedDeltaTime - 1e-6f && Time.timeScale > 0f)
			{
				s_FixedAccu -= Time.fixedDeltaTime;
				Broadcast("FixedUpdate");
				Physics.Step(Time.fixedDeltaTime);
			}
			Broadcast("Update");
			RunInvokes();
			RunRoutines();
			Broadcast("LateUpdate");
			GUI.BeginFrame();
			foreach (MonoBehaviour mb in Running())
				if (mb.m_Started && Has(mb, "OnGUI", 0)) { GUI.BeginCall(); Call(mb, "OnGUI", null); }
			GUI.EndFrame();
			EndOfFrame();
			Input.EndFrame();
		}

		static void EndOfFrame()
		{
			for (int i = 0; i < s_ToDestroy.Count; i++)
			{
				var d = s_ToDestroy[i];
				if (d.Value <= Time.time) { s_ToDestroy.RemoveAt(i--); DestroyNow(d.Key); }
			}
			while (s_Loads.Count > 0)
			{
				var l = s_Loads[0];
				s_Loads.RemoveAt(0);
				LoadNow(l.Key, l.Value);
			}
		}

		// ---- destroy ---------------------------------------------------------------------------

		internal static void Destroy(Object o, float t)
		{
			if (Object.IsNull(o) || o.m_DestroyPending) return;
			if (t <= 0f) o.m_DestroyPending = true;
			s_ToDestroy.Add(new KeyValuePair<Object, float>(o, Time.time + t));
		}

		internal static void DestroyNow(Object o)
		{
			if (Object.IsNull(o)) return;
			if (o is GameObject go)
			{
				foreach (Transform child in go.transform.Children()) DestroyNow(child.gameObject);
				foreach (Component c in go.m_Components.ToArray()) DestroyNow(c);
				go.m_Destroyed = true;
				go.transform.SetParentRaw(null);
				s_Objects.Remove(go);
			}
			else if (o is Component c)
			{
				if (c is MonoBehaviour mb)
				{
					if (mb.m_Awoken && mb.enabled && mb.gameObject.activeInHierarchy) Call(mb, "OnDisable", null);
					if (mb.m_Awoken) Call(mb, "OnDestroy", null);
					CancelInvoke(mb, null);
					StopCoroutines(mb);
					s_Unstarted.Remove(mb);
				}
				c.m_Destroyed = true;
				if (!(c is Transform)) c.gameObject.m_Components.Remove(c);
				else c.m_Destroyed = false;
			}
			else o.m_Destroyed = true;
		}

		// ---- invokes and coroutines ------------------------------------------------------------

		internal static void AddInvoke(MonoBehaviour mb, string method, float time, float repeat)
		{
			s_Invokes.Add(new InvokeEntry { Owner = mb, Method = method, Due = Time.time + time, Repeat = repeat });
		}
		internal static void CancelInvoke(MonoBehaviour mb, string method)
		{
			s_Invokes.RemoveAll(i => i.Owner == (object)mb && (method == null || i.Method == method));
		}

		static void RunInvokes()
		{
			foreach (InvokeEntry e in s_Invokes.OrderBy(i => i.Due).ToArray())
			{
				if (e.Due > Time.time + 1e-5f || !s_Invokes.Contains(e)) continue;
				if (e.Owner.m_Destroyed) { s_Invokes.Remove(e); continue; }
				if (e.Repeat > 0f) e.Due += e.Repeat; else s_Invokes.Remove(e);
				if (e.Owner.isActiveAndEnabled || e.Repeat <= 0f) Call(e.Owner, e.Method, null);
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator e)
		{
			Routine r = new Routine { Owner = mb, Handle = new Coroutine() };
			r.Stack.Push(e);
			if (Step(r)) s_Routines.Add(r);
			return r.Handle;
		}

		internal static void StopCoroutines(MonoBehaviour mb)
		{
			s_Routines.RemoveAll(r => r.Owner == (object)mb);
		}

		/// <summary>Advances a coroutine to its next wait; false once it has ended.</summary>
		static bool Step(Routine r)
		{
			while (r.Stack.Count > 0)
			{
				IEnumerator e = r.Stack.Peek();
				bool more;
				try { more = e.MoveNext(); }
				catch (Exception ex) { Report(ex); more = false; r.Stack.Clear(); break; }
				if (!more) { r.Stack.Pop(); continue; }
				object y = e.Current;
				if (y is WaitForSeconds w) { r.WaitUntil = Time.time + w.m_Seconds; return true; }
				if (y is Coroutine c) { r.WaitFor = c; return true; }
				if (y is WWW www) { r.WaitWww = www; return true; }
				if (y is IEnumerator inner) { r.Stack.Push(inner); continue; }
				// Any other yielded value, null or a yield instruction not handled above, resumes
				// in the next frame's coroutine pass after Update; in Unity WaitForEndOfFrame
				// resumes after rendering and WaitForFixedUpdate after the fixed step.
				return true;
			}
			r.Handle.m_Done = true;
			return false;
		}

		static void RunRoutines()
		{
			foreach (Routine r in s_Routines.ToArray())
			{
				if (!s_Routines.Contains(r)) continue;
				if (r.Owner.m_Destroyed || !r.Owner.gameObject.activeInHierarchy) { s_Routines.Remove(r); continue; }
				if (r.WaitUntil > Time.time + 1e-5f) continue;
				if (r.WaitFor != null && !r.WaitFor.m_Done) continue;
				if (r.WaitWww != null && !r.WaitWww.isDone) continue;
				r.WaitFor = null; r.WaitWww = null; r.WaitUntil = 0f;
				if (!Step(r)) s_Routines.Remove(r);
			}
		}

		// ---- scenes ----------------------------------------------------------------------------

		internal static void QueueLoad(string name, AsyncOperation op) { s_Loads.Add(new KeyValuePair<string, AsyncOperation>(name, op)); }

		/// <summary>Loads a scene at once: a single load destroys all but the objects kept with DontDestroyOnLoad.</summary>
		public static void LoadNow(string name, AsyncOperation additive)
		{
			if (additive == null)
			{
				foreach (GameObject go in s_Objects.ToArray())
					if (!go.m_Destroyed && go.transform.parent == null && !go.m_DontDestroy) DestroyNow(go);
				s_ToDestroy.RemoveAll(d => Object.IsNull(d.Key));
				Application.loadedLevelName = name;
			}
			SceneLoaded?.Invoke(name, additive != null);
			if (SceneBuilder != null) Build(() => SceneBuilder(name));
			// An additive or asynchronous load is done by the end of the frame that queued it; in
			// Unity an asynchronous load spreads over later frames.
			if (additive != null) additive.isDone = true;
		}

		/// <summary>Removes every object and pending call, for a fresh start.</summary>
		public static void Reset()
		{
			foreach (GameObject go in s_Objects.ToArray()) { go.m_Destroyed = true; foreach (Component c in go.m_Components) c.m_Destroyed = true; }
			s_Objects.Clear(); Camera.s_All.Clear(); s_Unstarted.Clear(); s_ToDestroy.Clear(); s_Invokes.Clear(); s_Routines.Clear(); s_Loads.Clear();
			Errors.Clear(); QuitRequested = false; s_FixedAccu = 0f;
			Time.Reset(); Input.EndFrame(); Input.ResetAll(); GUI.Reset(); Screen.Reset(); PlayerPrefs.Reload();
		}

		// ---- find and clone --------------------------------------------------------------------

		internal static GameObject Find(string path)
		{
			string[] parts = path.Trim('/').Split('/');
			foreach (GameObject go in s_Objects.ToArray())
			{
				// An object whose Destroy is pending is skipped, so one destroyed without delay
				// this frame is no longer found; in Unity a destroyed object stays findable until
				// the end of the frame.
				if (go.m_Destroyed || go.m_DestroyPending || !go.activeInHierarchy || go.name != parts[parts.Length - 1]) continue;
				Transform t = go.transform;
				bool ok = true;
				for (int i = parts.Length - 2; i >= 0 && ok; i--)
				{
					t = t.parent;
					ok = t != null && t.name == parts[i];
				}
				if (ok && (!path.StartsWith("/") || t.parent == null)) return go;
			}
			return null;
		}

		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject src = original as GameObject ?? (original as Component)?.gameObject;
			if (src == null) return original.CloneFields();
			Dictionary<object, object> map = new Dictionary<object, object>();
			GameObject copy = null;
			Build(() =>
			{
				copy = CloneTree(src, null, map);
				foreach (var pair in map)
					if (pair.Key is Component c && !(c is Transform)) Remap((Component)pair.Value, map);
			});
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			return original is Component oc ? (Object)map[oc] : copy;
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<object, object> map)
		{
			GameObject go = new GameObject(parent == null ? src.name + "(Clone)" : src.name);
			go.tag = src.tag; go.layer = src.layer; go.m_Active = src.m_Active;
			map[src] = go;
			map[src.transform] = go.transform;
			go.transform.SetParentRaw(parent);
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localRotation = src.transform.localRotation;
			go.transform.localScale = src.transform.localScale;
			foreach (Component c in src.m_Components)
			{
				if (c is Transform) continue;
				Component n = (Component)c.CloneFields();
				n.m_GO = go;
				go.m_Components.Add(n);
				map[c] = n;
				if (n is MonoBehaviour mb) { mb.m_Awoken = false; mb.m_Started = false; }
				Added(n);
			}
			foreach (Transform child in src.transform.Children()) CloneTree(child.gameObject, go.transform, map);
			return go;
		}

		static void Remap(Component c, Dictionary<object, object> map)
		{
			for (Type t = c.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.DeclaringType.Namespace == "UnityEngine" && !f.IsPublic) continue;
					object v = f.GetValue(c);
					if (v != null && map.TryGetValue(v, out object n)) f.SetValue(c, n);
					else if (v is Array arr && !(v is string)) f.SetValue(c, arr.Clone());
				}
		}
	}
}

// Stand-in for the engine's player loop. Not part of UnityEngine's API: the host (the Player
// program, or a test) builds scenes through it and steps frames. One frame: Start for new
// behaviours, FixedUpdate, mouse events, Update, Invoke, coroutines, LateUpdate, OnGUI, end-of-frame
// coroutines, deferred Destroy, then a pending level load.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static partial class EngineHost
	{
		static List<GameObject> objects = new List<GameObject>();
		static List<Component> pendingAwake = new List<Component>();
		static int building;
		class Timed { public MonoBehaviour mb; public string name; public float due, repeat; }
		static List<Timed> invokes = new List<Timed>();
		static List<Coroutine> coroutines = new List<Coroutine>();
		class PendingDestroy { public Object obj; public float due; }
		static List<PendingDestroy> destroys = new List<PendingDestroy>();
		static string pendingLevel;
		static AsyncOperation pendingAsync;
		static Dictionary<string, MethodInfo> methodCache = new Dictionary<string, MethodInfo>();

		/// <summary>The build's scene list, in build order; the host fills it.</summary>
		public static List<string> Levels = new List<string>();
		/// <summary>Gives what builds the named scene's objects, or null when the host has no such scene.</summary>
		public static Func<string, Action> SceneBuilder;
		/// <summary>Where every log line, opened URL and notice goes; the host may replace it.</summary>
		public static Action<string> Output = Console.WriteLine;
		public static List<string> OpenedURLs = new List<string>();
		public static bool QuitRequested;
		public static string LastLevelAsked;

		public static IEnumerable<GameObject> AllObjects() { return objects.Where(g => g && !g.destroyed).ToList(); }
		public static IEnumerable<GameObject> RootObjects() { return AllObjects().Where(g => g.transform.parent == null); }

		/// <summary>Clears the world and the clocks; for a fresh start (a test's, or the Player's).</summary>
		public static void Reset()
		{
			foreach (GameObject g in objects.ToList()) g.OnDestroyed();
			objects.Clear(); pendingAwake.Clear(); invokes.Clear(); coroutines.Clear(); destroys.Clear();
			pendingLevel = null; pendingAsync = null; building = 0; QuitRequested = false; LastLevelAsked = null;
			OpenedURLs.Clear(); Levels.Clear(); SceneBuilder = null;
			Time.Reset(); Input.Reset(); GUI.Reset(); PlayerPrefs.Reload();
			Application.loadedLevel = -1; Application.loadedLevelName = string.Empty; Application.targetFrameRate = -1;
			QualitySettings.antiAliasing = 0; Screen.sleepTimeout = SleepTimeout.SystemSetting;
		}

		internal static void Register(GameObject g) { objects.Add(g); }

		/// <summary>While building, behaviours wait for EndBuild to wake, as a scene's do once all its objects are laid.</summary>
		public static void BeginBuild() { building++; }
		public static void EndBuild()
		{
			if (--building > 0) return;
			List<Component> list = pendingAwake.ToList();
			pendingAwake.Clear();
			foreach (Component c in list) if (c && c.go.activeInHierarchy) Wake(c);
		}
		/// <summary>Takes an object out of the world as a prefab: it is only a source for Instantiate.</summary>
		public static GameObject MakePrefab(GameObject g)
		{
			foreach (GameObject c in g.Walk(true)) { objects.Remove(c); pendingAwake.RemoveAll(m => m.go == c); c.isPrefab = true; }
			return g;
		}

		internal static void ComponentAdded(Component c)
		{
			if (c.go.isPrefab) return;
			if (building > 0) pendingAwake.Add(c);
			else if (c.go.activeInHierarchy) Wake(c);
		}
		static void Wake(Component c)
		{
			if (c is Animation) ((Animation)c).Awoken();
			if (c is AudioSource) ((AudioSource)c).Awoken();
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null || mb.awoken) return;
			mb.awoken = true;
			Call(mb, "Awake");
			if (mb.enabled && mb) Call(mb, "OnEnable");
		}
		internal static void EnabledChanged(Behaviour b, bool on)
		{
			MonoBehaviour mb = b as MonoBehaviour;
			if (mb != null && mb.awoken) Call(mb, on ? "OnEnable" : "OnDisable");
		}
		internal static void ActiveChanged(GameObject g, bool was)
		{
			if (g.isPrefab) return;
			bool now = g.activeInHierarchy;
			if (was == now) return;
			foreach (GameObject c in g.Walk(true).ToList())
				foreach (MonoBehaviour mb in c.components.OfType<MonoBehaviour>().ToList())
				{
					if (now && c.activeInHierarchy)
					{
						if (!mb.awoken) { if (building == 0) Wake(mb); }
						else if (mb.enabled) Call(mb, "OnEnable");
					}
					else if (!now && mb.awoken)
					{
						if (mb.enabled) Call(mb, "OnDisable");
						coroutines.RemoveAll(co => co.owner == mb);
					}
				}
		}

		// ---- reflection helpers ----
		internal static MethodInfo FindMethod(Type t, string name)
		{
			string key = t.FullName + "::" + name;
			MethodInfo m;
			if (methodCache.TryGetValue(key, out m)) return m;
			for (Type s = t; s != null && m == null; s = s.BaseType)
				m = s.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(x => x.Name == name && x.GetParameters().Length <= 1)
					.OrderBy(x => x.GetParameters().Length).FirstOrDefault();
			methodCache[key] = m;
			return m;
		}
		static object Call(MonoBehaviour mb, string name) { return Call(mb, name, null, false); }
		static object Call(MonoBehaviour mb, string name, object value, bool startRoutine)
		{
			MethodInfo m = FindMethod(mb.GetType(), name);
			if (m == null) return null;
			ParameterInfo[] ps = m.GetParameters();
			object[] args = ps.Length == 0 ? new object[0] : new[] { Coerce(value, ps[0].ParameterType) };
			object r;
			try { r = m.Invoke(mb, args); }
			catch (TargetInvocationException e)
			{
				Output("Exception in " + mb.GetType().Name + "." + name + ": " + e.InnerException);
				return null;
			}
			if (r is IEnumerator && (startRoutine || name == "Start")) StartCoroutine(mb, (IEnumerator)r, name);
			return r;
		}
		static object Coerce(object v, Type t)
		{
			if (v == null) return t.IsValueType ? Activator.CreateInstance(t) : null;
			if (t.IsInstanceOfType(v)) return v;
			if (v is IConvertible && typeof(IConvertible).IsAssignableFrom(t)) return Convert.ChangeType(v, t);
			return v;
		}
		internal static bool Deliver(GameObject g, string name, object value)
		{
			if (!g || !g.activeInHierarchy) return false;
			bool any = false;
			foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToList())
			{
				if (!mb || FindMethod(mb.GetType(), name) == null) continue;
				any = true;
				Call(mb, name, value, true);
			}
			return any;
		}
		internal static Type FindType(string name)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
				foreach (Type t in SafeTypes(a))
					if (t.Name == name && typeof(Component).IsAssignableFrom(t)) return t;
			return null;
		}
		static Type[] SafeTypes(Assembly a) { try { return a.GetTypes(); } catch { return new Type[0]; } }
		internal static bool IsNamed(Type t, string name)
		{
			for (; t != null; t = t.BaseType) if (t.Name == name) return true;
			return false;
		}

		// ---- Invoke ----
		internal static void AddInvoke(MonoBehaviour mb, string name, float time, float repeat)
		{
			invokes.Add(new Timed { mb = mb, name = name, due = Time.time + time, repeat = repeat });
		}
		internal static void CancelInvoke(MonoBehaviour mb, string name) { invokes.RemoveAll(i => i.mb == mb && (name == null || i.name == name)); }
		internal static bool IsInvoking(MonoBehaviour mb, string name) { return invokes.Any(i => i.mb == mb && i.name == name); }

		// ---- coroutines ----
		internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine, string name)
		{
			Coroutine co = new Coroutine { routine = routine, owner = mb, methodName = name };
			if (routine == null) { co.done = true; return co; }
			co.stack.Push(routine);
			coroutines.Add(co);
			Advance(co);
			return co;
		}
		internal static void StopCoroutines(MonoBehaviour mb, string name)
		{
			foreach (Coroutine co in coroutines.Where(c => c.owner == mb && (name == null || c.methodName == name)).ToList())
			{ co.done = true; coroutines.Remove(co); }
		}
		// Runs the coroutine until it yields something to wait for.
		static void Advance(Coroutine co)
		{
			while (co.stack.Count > 0)
			{
				IEnumerator e = co.stack.Peek();
				bool more;
				try { more = e.MoveNext(); }
				catch (Exception ex) { Output("Exception in coroutine of " + co.owner.GetType().Name + ": " + ex); more = false; co.stack.Clear(); break; }
				if (!more) { co.stack.Pop(); continue; }
				object y = e.Current;
				if (y is IEnumerator) { co.stack.Push((IEnumerator)y); continue; }
				co.wait = y;
				co.yieldFrame = Time.frameCount;
				if (y is WaitForSeconds) co.waitUntil = Time.time + ((WaitForSeconds)y).seconds;
				return;
			}
			co.done = true;
			coroutines.Remove(co);
		}
		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine co in coroutines.ToList())
			{
				if (co.done || !coroutines.Contains(co)) continue;
				if (!co.owner || !co.owner.go.activeInHierarchy) { coroutines.Remove(co); continue; }
				object w = co.wait;
				bool ready;
				if (w is WaitForEndOfFrame) ready = endOfFrame;
				else if (endOfFrame) ready = false;
				else if (w is WaitForSeconds) ready = Time.time >= co.waitUntil;
				else if (w is Coroutine) ready = ((Coroutine)w).done;
				else if (w is AsyncOperation) ready = ((AsyncOperation)w).isDone;
				else ready = Time.frameCount > co.yieldFrame;
				if (ready) { co.wait = null; Advance(co); }
			}
		}

		// ---- Destroy ----
		internal static void ScheduleDestroy(Object obj, float t)
		{
			if (destroys.Any(d => ReferenceEquals(d.obj, obj) && d.due <= Time.time + t)) return;
			destroys.Add(new PendingDestroy { obj = obj, due = t <= 0 ? float.NegativeInfinity : Time.time + t });
		}
		internal static void DestroyNow(Object obj)
		{
			if (!obj) return;
			GameObject g = obj as GameObject;
			if (g != null)
			{
				foreach (Transform c in g.transform.children.ToList()) DestroyNow(c.gameObject);
				foreach (Component c in g.components.ToList()) if (!(c is Transform)) DestroyNow(c);
				if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
				g.transform.OnDestroyed();
				g.OnDestroyed();
				objects.Remove(g);
				return;
			}
			Component comp = obj as Component;
			if (comp != null)
			{
				MonoBehaviour mb = comp as MonoBehaviour;
				if (mb != null && mb.awoken && !comp.go.isPrefab)
				{
					if (mb.enabled && comp.go.activeInHierarchy) Call(mb, "OnDisable");
					Call(mb, "OnDestroy");
				}
				if (mb != null) { coroutines.RemoveAll(c => c.owner == mb); invokes.RemoveAll(i => i.mb == mb); }
				comp.go.components.Remove(comp);
			}
			obj.OnDestroyed();
		}

		// ---- Instantiate ----
		internal static Object Clone(Object original, Vector3? pos, Quaternion? rot)
		{
			GameObject src = original as GameObject ?? (original is Component ? ((Component)original).go : null);
			if (src == null) { Object o = original.ShallowCopy(); o.destroyed = false; o.AfterClone(null); return o; }
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			BeginBuild();
			GameObject copy = CloneGO(src, null, map);
			copy.name = src.name + "(Clone)";
			if (pos.HasValue) copy.transform.position = pos.Value;
			if (rot.HasValue) copy.transform.rotation = rot.Value;
			// Transforms were laid out by CloneGO; copying their fields would share the children lists.
			foreach (KeyValuePair<Object, Object> kv in map.ToList())
				if (kv.Value is Component && !(kv.Value is Transform)) CopyFields((Component)kv.Key, (Component)kv.Value, map);
			EndBuild();
			return map[original];
		}
		static GameObject CloneGO(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject g = new GameObject(src.name);
			map[src] = g; map[src.transform] = g.transform;
			g.tag = src.tag; g.layer = src.layer; g.activeSelfFlag = src.activeSelfFlag;
			if (parent != null) g.transform.SetParent(parent);
			g.transform.localPosition = src.transform.localPosition;
			g.transform.localRotation = src.transform.localRotation;
			g.transform.localScale = src.transform.localScale;
			foreach (Component c in src.components)
			{
				if (c is Transform || !c) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType());
				n.go = g;
				map[c] = n;
				g.components.Add(n);
			}
			foreach (Transform ch in src.transform.children) CloneGO(ch.gameObject, g.transform, map);
			foreach (Component c in g.components) ComponentAdded(c);
			return g;
		}
		// Scripts get their serialized fields (public or [SerializeField]); engine components get all
		// their state. References into the copied hierarchy point at the copies.
		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			bool script = !(from.GetType().Assembly == typeof(Object).Assembly);
			for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != null; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (script && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
					if (f.IsNotSerialized && script) continue;
					f.SetValue(to, CopyValue(f.GetValue(from), map, script));
				}
			if (from is Behaviour) ((Behaviour)to).enabledRaw = ((Behaviour)from).enabledRaw;
			to.AfterClone(map);
		}
		internal static object CopyValue(object v, Dictionary<Object, Object> map, bool deep)
		{
			if (v == null) return null;
			Object o = v as Object;
			if (o != null) { Object m; return map != null && map.TryGetValue(o, out m) ? m : o; }
			Array a = v as Array;
			if (a != null)
			{
				Array c = (Array)a.Clone();
				for (int i = 0; i < c.Length; i++) c.SetValue(CopyValue(c.GetValue(i), map, deep), i);
				return c;
			}
			Type t = v.GetType();
			if (deep && t.IsClass && t != typeof(string) && t.IsSerializable && !(v is Delegate))
			{
				object c = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(v, null);
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					f.SetValue(c, CopyValue(f.GetValue(v), map, deep));
				return c;
			}
			return v;
		}

		// ---- level loading ----
		internal static void RequestLevel(string name, AsyncOperation op)
		{
			pendingLevel = name;
			pendingAsync = op;
			LastLevelAsked = name;
		}
		/// <summary>Loads a scene at once (the host's start, or a command that names a scene no menu reaches).</summary>
		public static bool LoadLevelNow(string name)
		{
			Action build = SceneBuilder == null ? null : SceneBuilder(name);
			if (build == null)
			{
				Output("Application.LoadLevel: \"" + name + "\" was asked for; the Player has no such scene yet");
				return false;
			}
			foreach (GameObject g in RootObjects().Where(g => !g.keepOnLoad).ToList()) DestroyNow(g);
			destroys.RemoveAll(d => !d.obj);
			Time.timeSinceLevelLoad = 0;
			Application.loadedLevelName = name;
			Application.loadedLevel = Levels.IndexOf(name);
			Output("scene: " + name);
			BeginBuild();
			build();
			EndBuild();
			foreach (GameObject g in RootObjects().Where(g => g.keepOnLoad).ToList())
				g.BroadcastMessage("OnLevelWasLoaded", Application.loadedLevel, SendMessageOptions.DontRequireReceiver);
			return true;
		}

		// ---- the frame ----
		static IEnumerable<MonoBehaviour> Live()
		{
			return AllObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
		}
		static void Each(string method, bool needsStarted = true)
		{
			foreach (MonoBehaviour mb in Live())
				if (mb && mb.enabled && mb.go.activeInHierarchy && mb.awoken && (!needsStarted || mb.started)) Call(mb, method);
		}

		/// <summary>Advances one frame of dt seconds of real time.</summary>
		public static void Step(float dt)
		{
			Time.Advance(dt);
			foreach (MonoBehaviour mb in Live())
				if (mb && mb.enabled && mb.awoken && !mb.started && mb.go.activeInHierarchy) { mb.started = true; Call(mb, "Start"); }
			// FixedUpdate and the body step run once per frame with the frame's dt, and not at all
			// when dt is 0, unlike Unity, which runs them zero or more times per frame at
			// fixedDeltaTime.
			if (Time.deltaTime > 0) { Each("FixedUpdate"); Rigidbody.StepAll(); }
			Input.SendMouseEvents();
			Each("Update");
			foreach (Timed inv in invokes.Where(i => Time.time >= i.due).ToList())
			{
				if (!inv.mb) { invokes.Remove(inv); continue; }
				if (inv.repeat > 0) inv.due += inv.repeat; else invokes.Remove(inv);
				Call(inv.mb, inv.name, null, true);
			}
			RunCoroutines(false);
			Animation.StepAll();
			AudioSource.StepAll();
			Each("LateUpdate");
			Camera.RenderImages();
			GUI.BeginFrame();
			foreach (MonoBehaviour mb in Live())
				if (mb && mb.enabled && mb.started && mb.go.activeInHierarchy) { GUI.BeginCall(); Call(mb, "OnGUI"); }
			RunCoroutines(true);
			foreach (PendingDestroy d in destroys.Where(d => Time.time >= d.due).ToList()) { destroys.Remove(d); DestroyNow(d.obj); }
			Input.EndFrame();
			if (pendingLevel != null)
			{
				string name = pendingLevel; AsyncOperation op = pendingAsync;
				pendingLevel = null; pendingAsync = null;
				LoadLevelNow(name);
				if (op != null) op.isDone = true;
			}
		}
		/// <summary>Steps frames of 1/fps seconds until the given time has passed.</summary>
		public static void Run(float seconds, float fps = 30)
		{
			for (float t = 0; t < seconds - 1e-6f; t += 1f / fps) Step(1f / fps);
		}
		/// <summary>Writes what is kept (PlayerPrefs) as the player does on quitting.</summary>
		public static void Shutdown()
		{
			foreach (GameObject g in AllObjects()) Deliver(g, "OnApplicationQuit", null);
			PlayerPrefs.Save();
		}
	}
}

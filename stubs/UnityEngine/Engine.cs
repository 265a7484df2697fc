// Stand-in for the Unity engine (UnityEngine), not the engine itself: the host-facing Engine (scenes, frame loop, input from the host) and the script life cycle behind it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// Each Frame advances game time by exactly FrameSeconds times timeScale, with no real
		/// clock behind it, and runs FixedUpdate exactly once whenever time moves. Unity's frames
		/// vary in length, and a Unity frame runs FixedUpdate zero or more times.
		/// </summary>
		const float FrameSeconds = 0.02f;
		const double TimeEpsilon = 1e-4;

		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<PendingInvoke> invokes = new List<PendingInvoke>();
		static readonly Dictionary<Type, Dictionary<string, MethodInfo>> methodCache = new Dictionary<Type, Dictionary<string, MethodInfo>>();
		static string pendingLevel;
		static bool loading;
		static int frameCount;
		static GUITexture mouseTarget;

		class PendingInvoke
		{
			public MonoBehaviour owner;
			public string method;
			public double due;
		}

		// ---- host-facing ----

		public static void AddScene(string name, Action build) { scenes[name] = build; }

		public static void Start(string name) { LoadScene(name); }

		public static void Frame()
		{
			frameCount++;
			Input.BeginFrame();
			double dt = FrameSeconds * Time.timeScale;
			Time.timeValue += dt;

			RunStarts();
			if (Time.timeScale > 0f)
			{
				Time.fixedTimeValue += dt;
				CallAll("FixedUpdate");
				Physics.Step((float)dt);
			}
			MouseEvents();
			CallAll("Update");
			StepCoroutines();
			RunInvokes();
			CallAll("LateUpdate");
			// OnGUI runs once per frame in this stub. Unity calls it once per GUI event, which
			// means at least a layout pass and a repaint pass every frame.
			CallAll("OnGUI");

			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				LoadScene(level);
			}
		}

		public static void Run(float seconds)
		{
			int frames = Math.Max(1, (int)Math.Round(seconds / FrameSeconds));
			for (int i = 0; i < frames; i++) Frame();
		}

		public static void SetMouse(Vector2 position, bool pressed) { Input.HostSetMouse(position, pressed); }

		public static void SetTouches(params Touch[] touches) { Input.hostTouches = touches == null ? new Touch[0] : (Touch[])touches.Clone(); }

		public static void SetKey(KeyCode key, bool held)
		{
			if (held) Input.hostKeys.Add(key);
			else Input.hostKeys.Remove(key);
		}

		// Completes the last opened on-screen keyboard.
		public static bool Type(string text)
		{
			TouchScreenKeyboard k = TouchScreenKeyboard.last;
			if (k == null || k.done) return false;
			k.text = text;
			k.done = true;
			return true;
		}

		// The live GameObjects in creation order (the scene's and the DontDestroyOnLoad ones).
		public static IEnumerable<GameObject> Objects
		{
			get
			{
				foreach (GameObject go in objects.ToArray())
					if (!go.destroyed) yield return go;
			}
		}

		public static string SceneName { get { return Application.loadedLevelName; } }

		// Where a player taps to hit the object.
		public static Vector2 ScreenPoint(GameObject go)
		{
			if (!go) return Vector2.zero;
			GUITexture gt = go.GetComponent<GUITexture>();
			if (gt != null) return gt.GetScreenRect().center;
			Collider c = go.GetComponent<Collider>();
			Vector3 p = c != null && !(c is WheelCollider) ? c.bounds.center : go.transform.position;
			Camera cam = Camera.main;
			if (cam == null) return new Vector2(p.x, p.y);
			return cam.WorldToScreenPoint(p);
		}

		// ---- scenes ----

		internal static bool HasScene(string name) { return name != null && scenes.ContainsKey(name); }

		internal static void RequestLoad(string name)
		{
			if (!HasScene(name))
			{
				Debug.Log("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			pendingLevel = name;
		}

		static void LoadScene(string name)
		{
			Action build;
			if (!scenes.TryGetValue(name, out build)) throw new ArgumentException("No scene registered as " + name);
			foreach (GameObject go in objects.ToArray())
				if (!go.transform.root.gameObject.persistent) MarkDestroyed(go);
			objects.RemoveAll(o => o.destroyed);
			coroutines.RemoveAll(c => c.owner.destroyed);
			invokes.RemoveAll(i => i.owner.destroyed);
			mouseTarget = null;
			Application.loadedLevelName = name;

			loading = true;
			try { build(); }
			catch (Exception e) { Console.Error.WriteLine("Exception while building scene " + name + ": " + e); }
			finally { loading = false; }

			foreach (GameObject go in objects.ToArray())
				if (go.activeInHierarchy) AwakeObject(go);
			RunStarts();
		}

		// ---- object bookkeeping ----

		internal static void Register(List<GameObject> created)
		{
			objects.AddRange(created);
			if (loading) return;
			foreach (GameObject go in created)
				if (go.activeInHierarchy) AwakeObject(go);
		}

		internal static void MakeAsset(GameObject go)
		{
			foreach (GameObject g in Hierarchy(go))
			{
				g.isAsset = true;
				objects.Remove(g);
			}
		}

		static List<GameObject> Hierarchy(GameObject root)
		{
			List<GameObject> list = new List<GameObject> { root };
			for (int i = 0; i < list.Count; i++)
				foreach (Transform child in list[i].transform.children) list.Add(child.gameObject);
			return list;
		}

		internal static void OnComponentAdded(Component c)
		{
			if (loading || c.go.isAsset || !c.go.activeInHierarchy) return;
			if (objects.Contains(c.go)) AwakeComponent(c);
		}

		internal static void OnActivated(GameObject go)
		{
			if (loading || go.isAsset) return;
			foreach (GameObject g in Hierarchy(go))
				if (g.activeInHierarchy) AwakeObject(g);
		}

		// Deactivating an object stops the coroutines running on it, as in Unity.
		internal static void OnDeactivated(GameObject go)
		{
			// Unity also calls OnDisable on the scripts of a deactivated object. This stub only
			// stops their coroutines.
			foreach (Coroutine c in coroutines)
				if (!c.owner.gameObject.activeInHierarchy) c.done = true;
		}

		static void MarkDestroyed(GameObject go)
		{
			foreach (GameObject g in Hierarchy(go))
			{
				g.destroyed = true;
				foreach (Component c in g.components)
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb != null && mb.awoken && !mb.destroyed) CallIfPresent(mb, "OnDestroy");
					c.destroyed = true;
				}
			}
		}

		// ---- script callbacks ----

		// Finds a method by name on the script's class or its base classes, private included.
		// paramCount -1 takes the first method with that name with at most one parameter.
		internal static MethodInfo FindMethod(Type type, string name, int paramCount)
		{
			Dictionary<string, MethodInfo> cache;
			if (!methodCache.TryGetValue(type, out cache)) methodCache[type] = cache = new Dictionary<string, MethodInfo>();
			string key = name + "/" + paramCount;
			MethodInfo found;
			if (cache.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != name) continue;
					int n = m.GetParameters().Length;
					if (paramCount < 0 ? n <= 1 : n == paramCount) { found = m; break; }
				}
			}
			cache[key] = found;
			return found;
		}

		// Calls a script method; an exception is logged and the frame goes on, as in Unity.
		internal static object Call(MonoBehaviour mb, MethodInfo m, object[] args)
		{
			try
			{
				return m.Invoke(mb, args);
			}
			catch (TargetInvocationException e)
			{
				LogException(mb, m.Name, e.InnerException ?? e);
			}
			catch (Exception e)
			{
				LogException(mb, m.Name, e);
			}
			return null;
		}

		static void LogException(MonoBehaviour mb, string method, Exception e)
		{
			Console.Error.WriteLine(e.GetType().Name + " in " + mb.GetType().Name + "." + method + " (" + mb.name + "): " + e.Message);
		}

		static void CallIfPresent(MonoBehaviour mb, string name)
		{
			MethodInfo m = FindMethod(mb.GetType(), name, 0);
			if (m != null) Call(mb, m, null);
		}

		static void AwakeObject(GameObject go)
		{
			foreach (Component c in go.components.ToArray()) AwakeComponent(c);
		}

		/// <summary>
		/// Unity calls OnEnable on an enabled script right after its Awake. This stub calls only
		/// Awake, and OnEnable is never called anywhere in it.
		/// </summary>
		static void AwakeComponent(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null || mb.awoken || mb.destroyed || !mb.go.activeInHierarchy) return;
			mb.awoken = true;
			CallIfPresent(mb, "Awake");
		}

		// Start for every enabled, awake script on an active object that has not started yet.
		static void RunStarts()
		{
			foreach (GameObject go in objects.ToArray())
			{
				foreach (Component c in go.components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb == null || mb.started || !mb.awoken || mb.destroyed || !mb.enabled || !go.activeInHierarchy) continue;
					mb.started = true;
					CallIfPresent(mb, "Start");
				}
			}
		}

		static bool Runs(MonoBehaviour mb)
		{
			return mb != null && mb.started && mb.enabled && !mb.destroyed && mb.go.activeInHierarchy;
		}

		static void CallAll(string name)
		{
			foreach (GameObject go in objects.ToArray())
				SendCallback(go, name);
		}

		// Sends an engine callback (Update, OnTriggerEnter, ...) to the running scripts of an object.
		internal static void SendCallback(GameObject go, string name, params object[] args)
		{
			if (go.destroyed || !go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (!Runs(mb)) continue;
				MethodInfo m = FindMethod(mb.GetType(), name, args.Length);
				if (m != null) Call(mb, m, args.Length == 0 ? null : args);
			}
		}

		// OnMouseDown to the topmost enabled GUITexture under the mouse on the press, OnMouseDrag to it
		// while held.
		static void MouseEvents()
		{
			if (Input.GetMouseButtonDown(0))
			{
				mouseTarget = null;
				float topZ = float.NegativeInfinity;
				Vector3 mouse = Input.mousePosition;
				foreach (GameObject go in objects.ToArray())
				{
					if (go.destroyed || !go.activeInHierarchy) continue;
					GUITexture gt = go.GetComponent<GUITexture>();
					if (gt == null || !gt.enabled || !gt.HitTest(mouse)) continue;
					float z = go.transform.position.z;
					if (z > topZ) { topZ = z; mouseTarget = gt; }
				}
				if (mouseTarget != null) SendCallback(mouseTarget.gameObject, "OnMouseDown");
			}
			else if (Input.GetMouseButton(0))
			{
				if (mouseTarget != null) SendCallback(mouseTarget.gameObject, "OnMouseDrag");
			}
			if (!Input.GetMouseButton(0) && !Input.GetMouseButtonDown(0)) mouseTarget = null;
		}

		// ---- coroutines and Invoke ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (routine == null) return null;
			Coroutine c = new Coroutine { owner = owner, routine = routine, methodName = methodName };
			coroutines.Add(c);
			StepCoroutine(c);
			return c;
		}

		// Runs the routine to its next yield and records what it waits for.
		static void StepCoroutine(Coroutine c)
		{
			bool more;
			try
			{
				more = c.routine.MoveNext();
			}
			catch (Exception e)
			{
				LogException(c.owner, c.methodName ?? c.routine.GetType().Name, e);
				more = false;
			}
			if (!more)
			{
				c.done = true;
				// A routine waiting on this one goes on in the same frame.
				foreach (Coroutine parent in coroutines.ToArray())
					if (parent.waitFor == c && !parent.done && frameCount >= parent.resumeFrame) StepCoroutine(parent);
				return;
			}
			object y = c.routine.Current;
			c.resumeFrame = frameCount + 1;
			c.resumeTime = 0;
			c.waitFor = null;
			if (y is WaitForSeconds) c.resumeTime = Time.timeValue + ((WaitForSeconds)y).seconds;
			else if (y is Coroutine) c.waitFor = (Coroutine)y;
			else if (y is IEnumerator) c.waitFor = StartCoroutine(c.owner, (IEnumerator)y, null);
		}

		static void StepCoroutines()
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.done) continue;
				if (c.owner.destroyed || !c.owner.go.activeInHierarchy) { c.done = true; continue; }
				if (frameCount < c.resumeFrame) continue;
				if (c.resumeTime > 0 && Time.timeValue + TimeEpsilon < c.resumeTime) continue;
				if (c.waitFor != null && !c.waitFor.done) continue;
				StepCoroutine(c);
			}
			coroutines.RemoveAll(c => c.done);
		}

		internal static void AddInvoke(MonoBehaviour owner, string method, float delay)
		{
			invokes.Add(new PendingInvoke { owner = owner, method = method, due = Time.timeValue + delay });
		}

		static void RunInvokes()
		{
			foreach (PendingInvoke i in invokes.ToArray())
			{
				if (i.owner.destroyed) { invokes.Remove(i); continue; }
				if (Time.timeValue + TimeEpsilon < i.due) continue;
				invokes.Remove(i);
				MethodInfo m = FindMethod(i.owner.GetType(), i.method, 0);
				if (m == null) Debug.Log("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.method + " couldn't be called.");
				else Call(i.owner, m, null);
			}
		}
	}
}

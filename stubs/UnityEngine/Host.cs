// A stand-in for the Unity engine: the host side (frame loop, scenes, prefabs, input, text dump), used by
// start/ and tests/ only. The game code never calls it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
	public static class Host
	{
		public static int ScreenWidth = 800, ScreenHeight = 480;
		public static float FrameTime = 1f / 30f;
		public static string PlayerPrefsPath;
		public static bool QuitRequested;
		// Exceptions thrown by game messages: written to standard error and kept here; the frame goes on, as in Unity.
		public static readonly List<Exception> Errors = new List<Exception>();

		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator e;
			public object wait;
			public float until;
			public int frame;
			public Coroutine handle = new Coroutine();
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static readonly Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>();
		internal static readonly Dictionary<string, Object> textures = new Dictionary<string, Object>();
		internal static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
		internal static readonly List<KeyValuePair<GameObject, string>> labels = new List<KeyValuePair<GameObject, string>>();
		internal static string pendingLoad;
		internal static AsyncOperation pendingOp;
		internal static GameObject guiOwner;
		internal static List<Touch> touches = new List<Touch>();
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static HashSet<int> mouseUps = new HashSet<int>();
		static List<Touch> nextTouches = new List<Touch>();
		static HashSet<KeyCode> nextKeys = new HashSet<KeyCode>();
		static HashSet<int> nextMouseUps = new HashSet<int>();
		static readonly List<Component> pendingAwake = new List<Component>();
		static int building;
		static HashSet<KeyValuePair<SphereCollider, SphereCollider>> touching = new HashSet<KeyValuePair<SphereCollider, SphereCollider>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		// ---- registration ----
		public static void RegisterScene(string name, Action build) { scenes[name] = build; }
		public static void RegisterPrefab(string path, Func<GameObject> build) { prefabs[path] = build; loaded.Remove(path); }
		public static void RegisterTexture(string path, int width = 64, int height = 64)
		{
			Texture2D t = new Texture2D(width, height);
			t.name = path.Substring(path.LastIndexOf('/') + 1);
			textures[path] = t;
		}

		// ---- running ----
		public static void LoadScene(string name)
		{
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && !go.transform.root.gameObject.keepOnLoad) DestroyNow(go);
			routines.RemoveAll(r => r.owner.destroyed);
			Application.loadedLevelName = name;
			Build(scenes[name]);
		}

		public static void RunFrames(int n)
		{
			for (int i = 0; i < n && !QuitRequested; i++) Frame();
		}

		public static GameObject Find(string name)
		{
			for (int i = objects.Count - 1; i >= 0; i--)
				if (objects[i].name == name && objects[i].m_Active && !objects[i].destroyed) return objects[i];
			return null;
		}

		// ---- input for the next frame ----
		public static void AddTouch(TouchPhase phase, Vector2 position, Vector2 deltaPosition)
		{
			Touch t = new Touch();
			t.fingerId = nextTouches.Count;
			t.phase = phase;
			t.position = position;
			t.deltaPosition = deltaPosition;
			nextTouches.Add(t);
		}
		public static void PressKey(KeyCode key) { nextKeys.Add(key); }
		public static void MouseUp(int button) { nextMouseUps.Add(button); }

		// ---- renderer stand-in ----
		public static string Dump()
		{
			StringBuilder b = new StringBuilder();
			foreach (GameObject go in objects)
			{
				if (!go.m_Active || go.destroyed) continue;
				foreach (Component c in go.components)
				{
					GUIText text = c as GUIText;
					GUITexture tex = c as GUITexture;
					if (text != null && text.enabled) b.Append(go.name).Append(": ").Append(text.text).Append('\n');
					if (tex != null && tex.enabled) b.Append(go.name).Append(": [").Append(tex.texture != null ? tex.texture.name : "").Append("]\n");
				}
				foreach (KeyValuePair<GameObject, string> l in labels)
					if (l.Key == go) b.Append(go.name).Append(": ").Append(l.Value).Append('\n');
			}
			return b.ToString();
		}

		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) DestroyNow(go);
			objects.Clear();
			destroyQueue.Clear();
			routines.Clear();
			labels.Clear();
			touching.Clear();
			pendingAwake.Clear();
			building = 0;
			touches.Clear(); keys.Clear(); mouseUps.Clear();
			nextTouches.Clear(); nextKeys.Clear(); nextMouseUps.Clear();
			pendingLoad = null;
			pendingOp = null;
			PlayerPrefs.Clear();
			QuitRequested = false;
			Errors.Clear();
			Time.time = 0;
			Time.realtimeSinceStartup = 0;
			Time.frameCount = 0;
			Time.timeScale = 1f;
			Application.loadedLevelName = null;
		}

		// ---- the frame ----
		static bool Runs(MonoBehaviour mb)
		{
			return mb.awoken && mb.enabled && !mb.destroyed && mb.gameObject.m_Active && !mb.gameObject.destroyed;
		}

		static void Frame()
		{
			Time.frameCount++;
			Time.time += Time.deltaTime;
			// Real time here advances by the fixed FrameTime each frame, whatever the wall clock
			// does, unlike Unity, where realtimeSinceStartup follows the clock.
			Time.realtimeSinceStartup += FrameTime;
			if (pendingLoad != null)
			{
				string scene = pendingLoad;
				AsyncOperation op = pendingOp;
				pendingLoad = null;
				pendingOp = null;
				LoadScene(scene);
				op.isDone = true;
			}
			touches = nextTouches; nextTouches = new List<Touch>();
			keys = nextKeys; nextKeys = new HashSet<KeyCode>();
			mouseUps = nextMouseUps; nextMouseUps = new HashSet<int>();

			List<Component> all = new List<Component>();
			foreach (GameObject go in objects) all.AddRange(go.components);
			foreach (Component c in all)
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || mb.started || !Runs(mb)) continue;
				mb.started = true;
				IEnumerator e = Send(mb, "Start", null) as IEnumerator;
				if (e != null) StartCoroutine(mb, e);
			}
			// Newest first; a behaviour turned on during this pass is first updated next frame.
			List<MonoBehaviour> updating = new List<MonoBehaviour>();
			foreach (Component c in all)
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && mb.started && Runs(mb)) updating.Add(mb);
			}
			for (int i = updating.Count - 1; i >= 0; i--) if (Runs(updating[i])) Send(updating[i], "Update", null);
			foreach (Routine r in routines.ToArray())
				if (routines.Contains(r) && Ready(r)) Step(r);
			foreach (Component c in all)
			{
				Animation a = c as Animation;
				if (a != null && a.enabled && a.gameObject.m_Active && !a.destroyed) a.Advance(Time.deltaTime);
			}
			Collide();
			labels.Clear();
			foreach (Component c in all)
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || !mb.started || !Runs(mb)) continue;
				guiOwner = mb.gameObject;
				// OnGUI is sent once per behaviour per frame, unlike Unity, which calls it once
				// for each GUI event (layout, repaint and each input event).
				Send(mb, "OnGUI", null);
			}
			guiOwner = null;
			while (destroyQueue.Count > 0)
			{
				Object[] q = destroyQueue.ToArray();
				destroyQueue.Clear();
				foreach (Object o in q) DestroyNow(o);
			}
			routines.RemoveAll(r => r.owner.destroyed);
		}

		// Each frame: a SphereCollider pair (at least one of the two objects with a Rigidbody) whose spheres
		// overlap now and did not last frame sends OnCollisionEnter to the behaviours of both objects.
		static void Collide()
		{
			List<SphereCollider> cols = new List<SphereCollider>();
			foreach (GameObject go in objects)
				if (go.m_Active && !go.destroyed)
					foreach (Component c in go.components)
						if (c is SphereCollider) cols.Add((SphereCollider)c);
			HashSet<KeyValuePair<SphereCollider, SphereCollider>> now = new HashSet<KeyValuePair<SphereCollider, SphereCollider>>();
			List<KeyValuePair<SphereCollider, SphereCollider>> enter = new List<KeyValuePair<SphereCollider, SphereCollider>>();
			for (int i = 0; i < cols.Count; i++)
				for (int j = i + 1; j < cols.Count; j++)
				{
					SphereCollider a = cols[i], b = cols[j];
					if (a.gameObject == b.gameObject || (a.rigidbody == null && b.rigidbody == null)) continue;
					float d = a.radius + b.radius;
					if ((a.transform.position + a.center - b.transform.position - b.center).sqrMagnitude > d * d) continue;
					KeyValuePair<SphereCollider, SphereCollider> pair = new KeyValuePair<SphereCollider, SphereCollider>(a, b);
					now.Add(pair);
					if (!touching.Contains(pair)) enter.Add(pair);
				}
			touching = now;
			foreach (KeyValuePair<SphereCollider, SphereCollider> p in enter)
			{
				Collide(p.Key.gameObject, p.Value);
				Collide(p.Value.gameObject, p.Key);
			}
		}

		static void Collide(GameObject go, SphereCollider other)
		{
			Collision collision = new Collision();
			collision.collider = other;
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && mb.awoken && !mb.destroyed) Send(mb, "OnCollisionEnter", collision);
			}
		}

		// ---- messages (found by reflection, public or private, cached per type) ----
		static object Send(MonoBehaviour mb, string message, object arg)
		{
			Type type = mb.GetType();
			string key = type.FullName + "." + message;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
			{
				for (Type t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (mi.Name == message && mi.GetParameters().Length <= 1) { m = mi; break; }
				methods[key] = m;
			}
			if (m == null) return null;
			try
			{
				return m.Invoke(mb, m.GetParameters().Length == 0 ? null : new object[] { arg });
			}
			catch (TargetInvocationException e)
			{
				Report(e.InnerException);
				return null;
			}
		}

		static void Report(Exception e)
		{
			Errors.Add(e);
			Debug.LogError(e);
		}

		// ---- Awake: at once, or when the builder that is running returns, or when the object is activated ----
		static void Build(Action build)
		{
			building++;
			try { build(); }
			finally { building--; }
			if (building > 0) return;
			while (pendingAwake.Count > 0)
			{
				Component[] list = pendingAwake.ToArray();
				pendingAwake.Clear();
				foreach (Component c in list) if (c.gameObject.m_Active) Awake(c);
			}
		}

		static void Awake(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null || mb.awoken || mb.destroyed) return;
			mb.awoken = true;
			Send(mb, "Awake", null);
		}

		internal static void Added(Component c)
		{
			if (!c.gameObject.live) return;
			if (building > 0) pendingAwake.Add(c);
			else if (c.gameObject.m_Active) Awake(c);
		}

		internal static void Activated(GameObject go)
		{
			if (!go.live) return;
			foreach (Component c in go.components.ToArray())
				if (building > 0) { if (!pendingAwake.Contains(c)) pendingAwake.Add(c); }
				else Awake(c);
		}

		// Runs a prefab's builder for a fresh live copy (named as the builder names it); Awake runs at once.
		internal static Object Instantiate(Object original)
		{
			GameObject handle = original as GameObject;
			// Only prefab handles can be instantiated here, and each copy is a fresh run of the
			// builder, so anything set on the handle is not carried over. Unity's Instantiate
			// clones any object, including scene objects and components.
			if (handle == null || handle.prefabBuild == null)
				throw new NotSupportedException("The engine stand-in instantiates only prefabs from Resources.Load.");
			GameObject made = null;
			Build(() => made = handle.prefabBuild());
			return made;
		}

		// OnDestroy runs first (the object still compares non-null there), then the object is gone.
		static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			GameObject go = o as GameObject;
			if (go != null)
			{
				foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
				foreach (Component c in go.components.ToArray()) if (!(c is Transform)) DestroyNow(c);
				go.destroyed = go.transform.destroyed = true;
				objects.Remove(go);
				Transform p = go.transform.parent;
				if (p != null) p.children.Remove(go.transform);
				return;
			}
			Component comp = o as Component;
			// Destroying a Transform does nothing here, and no error is given.
			if (comp == null || comp is Transform) { o.destroyed = comp == null; return; }
			MonoBehaviour mb = comp as MonoBehaviour;
			if (mb != null && mb.awoken) Send(mb, "OnDestroy", null);
			comp.destroyed = true;
			comp.gameObject.components.Remove(comp);
		}

		// ---- coroutines: null -> next frame, WaitForSeconds on game time, AsyncOperation when done, Coroutine when ended ----
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator e)
		{
			Routine r = new Routine();
			r.owner = owner;
			r.e = e;
			routines.Add(r);
			Step(r);
			return r.handle;
		}

		static void Step(Routine r)
		{
			bool more;
			try { more = r.e.MoveNext(); }
			catch (Exception ex) { Report(ex); more = false; }
			if (!more)
			{
				r.handle.done = true;
				routines.Remove(r);
				return;
			}
			r.wait = r.e.Current;
			r.frame = Time.frameCount;
			WaitForSeconds w = r.wait as WaitForSeconds;
			if (w != null) r.until = Time.time + w.seconds;
		}

		static bool Ready(Routine r)
		{
			if (r.owner.destroyed || r.frame >= Time.frameCount) return false;
			if (r.wait is WaitForSeconds) return Time.time >= r.until - 1e-4f;
			if (r.wait is AsyncOperation) return ((AsyncOperation)r.wait).isDone;
			if (r.wait is Coroutine) return ((Coroutine)r.wait).done;
			return true;
		}
	}
}

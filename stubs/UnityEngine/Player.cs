// Stand-in for the Unity player loop: scene loading, the script lifecycle, Invoke, coroutines, Destroy.
// The host (example/, tests/) drives it: it registers scene builders, loads scenes and runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Player
	{
		public const int FramesPerSecond = 30;

		class Invocation
		{
			public MonoBehaviour Target;
			public string Method;
			public float Due, Rate;
			public long Order;
		}

		class Routine
		{
			public MonoBehaviour Owner;
			public IEnumerator Body;
			public bool AtEndOfFrame;
			public int Frame;
		}

		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static List<GameObject> objects = new List<GameObject>();
		static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static List<Invocation> invocations = new List<Invocation>();
		static List<Routine> routines = new List<Routine>();
		static List<KeyValuePair<int, Action>> later = new List<KeyValuePair<int, Action>>();
		static List<Object> toDestroy = new List<Object>();
		static int holding;
		static long order;
		static string pendingScene;

		internal static int frame;

		/// <summary>Raised when the host starts a new game: stand-ins clear their static state.</summary>
		public static event Action Resetting;

		public static void RegisterScene(string sceneName, Action build)
		{
			scenes[sceneName] = build;
		}

		/// <summary>Forgets every object and timer, and keeps the saves in the given folder.</summary>
		public static void NewGame(string dataPath)
		{
			if (Resetting != null) Resetting();
			foreach (GameObject g in objects.ToList())
			{
				DestroyNow(g);
			}
			objects.Clear();
			behaviours.Clear();
			invocations.Clear();
			routines.Clear();
			later.Clear();
			toDestroy.Clear();
			pendingScene = null;
			Time.Reset();
			Input.Reset();
			Application.persistentDataPath = Path.GetFullPath(dataPath);
			Directory.CreateDirectory(Application.persistentDataPath);
			PlayerPrefs.Load();
		}

		/// <summary>Loads a scene at once: destroys what isn't kept, builds it, then wakes its objects.</summary>
		public static bool LoadScene(string sceneName)
		{
			Action build;
			if (!scenes.TryGetValue(sceneName, out build))
			{
				Debug.LogError("Level '" + sceneName + "' couldn't be loaded because it is not registered.");
				return false;
			}
			foreach (GameObject g in objects.Where(o => o.transform.parent == null && !o.dontDestroyOnLoad).ToList())
			{
				DestroyNow(g);
			}
			Application.loadedLevelName = sceneName;
			int first = behaviours.Count;
			holding++;
			try
			{
				build();
			}
			finally
			{
				holding--;
			}
			Wake(behaviours.Skip(first).ToList());
			// What a scene's Awake destroys is gone before the first frame, so it never starts.
			FlushDestroyed();
			return true;
		}

		internal static void RequestLoad(string sceneName)
		{
			pendingScene = sceneName;
		}

		public static IEnumerable<GameObject> Roots
		{
			get { return AliveObjects().Where(g => g.transform.parent == null).ToList(); }
		}

		/// <summary>Runs one frame: Start, Update, Invoke, coroutines, services, then the end of the frame.</summary>
		public static void Frame()
		{
			frame++;
			// Every frame adds exactly 1/30 s (scaled by timeScale), unlike Unity, where deltaTime
			// follows real elapsed time.
			Time.Advance(1f / FramesPerSecond);
			Input.NextFrame();

			foreach (MonoBehaviour b in behaviours.ToList())
			{
				if (!b.destroyed && b.awoken && !b.started && b.isActiveAndEnabled)
				{
					b.started = true;
					Send(b, "Start");
				}
			}
			foreach (MonoBehaviour b in behaviours.ToList())
			{
				if (!b.destroyed && b.started && b.isActiveAndEnabled) Send(b, "Update");
			}
			RunInvocations();
			Resume(false);
			foreach (KeyValuePair<int, Action> service in later.Where(l => l.Key < frame).ToList())
			{
				later.Remove(service);
				Guard(service.Value);
			}
			Resume(true);
			FlushDestroyed();
			if (pendingScene != null)
			{
				string sceneName = pendingScene;
				pendingScene = null;
				LoadScene(sceneName);
			}
		}

		public static void Run(float seconds)
		{
			int frames = (int)Math.Round(seconds * FramesPerSecond);
			for (int i = 0; i < frames; i++)
			{
				Frame();
			}
		}

		/// <summary>The app gains or loses focus.</summary>
		public static void Focus(bool focus)
		{
			foreach (MonoBehaviour b in behaviours.ToList())
			{
				if (!b.destroyed && b.awoken && b.gameObject.activeInHierarchy) Send(b, "OnApplicationFocus", focus);
			}
		}

		/// <summary>Runs the action on a later frame, as services answer.</summary>
		public static void Later(Action action)
		{
			later.Add(new KeyValuePair<int, Action>(frame, action));
		}

		internal static IEnumerable<GameObject> AliveObjects()
		{
			return objects.Where(g => !g.destroyed).ToList();
		}

		internal static void Register(GameObject g)
		{
			objects.Add(g);
		}

		internal static void Added(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b == null) return;
			behaviours.Add(b);
			if (holding > 0) return;
			Wake(new List<MonoBehaviour> { b });
		}

		static void Wake(List<MonoBehaviour> list)
		{
			foreach (MonoBehaviour b in list)
			{
				if (b.destroyed || !b.gameObject.activeInHierarchy) continue;
				if (!b.awoken)
				{
					b.awoken = true;
					Send(b, "Awake");
				}
				if (!b.destroyed && b.enabled && !b.enableCalled && b.gameObject.activeInHierarchy)
				{
					b.enableCalled = true;
					Send(b, "OnEnable");
				}
			}
		}

		static IEnumerable<MonoBehaviour> Tree(GameObject g)
		{
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
			{
				yield return b;
			}
			foreach (Transform child in g.transform.children.ToList())
			{
				foreach (MonoBehaviour b in Tree(child.gameObject))
				{
					yield return b;
				}
			}
		}

		internal static void Activated(GameObject g)
		{
			if (holding > 0) return;
			Wake(Tree(g).ToList());
		}

		internal static void Deactivated(GameObject g)
		{
			foreach (MonoBehaviour b in Tree(g).ToList())
			{
				Disable(b);
			}
		}

		internal static void EnabledChanged(MonoBehaviour b)
		{
			if (holding > 0 || !b.gameObject.activeInHierarchy) return;
			if (b.enabled) Wake(new List<MonoBehaviour> { b });
			else Disable(b);
		}

		static void Disable(MonoBehaviour b)
		{
			// Coroutines end here even when the behaviour is only disabled, unlike Unity, which
			// stops them only when the GameObject is deactivated or the behaviour destroyed.
			routines.RemoveAll(r => r.Owner == b);
			if (!b.enableCalled) return;
			b.enableCalled = false;
			Send(b, "OnDisable");
		}

		internal static void Destroy(Object o)
		{
			if (!ReferenceEquals(o, null) && !toDestroy.Contains(o)) toDestroy.Add(o);
		}

		static void FlushDestroyed()
		{
			foreach (Object o in toDestroy.ToList())
			{
				DestroyNow(o);
			}
			toDestroy.Clear();
		}

		static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			GameObject g = o as GameObject;
			if (g != null)
			{
				if (g.activeInHierarchy) Deactivated(g);
				foreach (Transform child in g.transform.children.ToList())
				{
					DestroyNow(child.gameObject);
				}
				if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
				foreach (Component c in g.components.ToList())
				{
					Forget(c);
				}
				g.destroyed = true;
				objects.Remove(g);
				return;
			}
			Component component = o as Component;
			if (component == null)
			{
				o.destroyed = true;
				return;
			}
			if (component is MonoBehaviour b && b.gameObject.activeInHierarchy) Disable(b);
			component.gameObject.components.Remove(component);
			Forget(component);
		}

		static void Forget(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null && b.awoken) Send(b, "OnDestroy");
			c.destroyed = true;
			if (b == null) return;
			behaviours.Remove(b);
			invocations.RemoveAll(i => i.Target == b);
			routines.RemoveAll(r => r.Owner == b);
		}

		internal static Object Instantiate(Object original)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			int first = behaviours.Count;
			holding++;
			try
			{
				GameObject copy = CopyTree(source, map);
				foreach (KeyValuePair<Object, Object> pair in map.ToList())
				{
					if (pair.Key is Component) CopyFields(pair.Key, pair.Value, map);
				}
				copy.transform.position = source.transform.position;
				copy.transform.rotation = source.transform.rotation;
				copy.name = source.name + "(Clone)";
			}
			finally
			{
				holding--;
			}
			Wake(behaviours.Skip(first).ToList());
			return map[original];
		}

		static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.tag = source.tag;
			if (!source.activeSelf) copy.SetActive(false);
			foreach (Component c in source.components.Where(c => !(c is Transform)))
			{
				map[c] = copy.AddComponent(c.GetType());
			}
			foreach (Transform child in source.transform.children)
			{
				GameObject childCopy = CopyTree(child.gameObject, map);
				childCopy.transform.SetParent(copy.transform, false);
			}
			return copy;
		}

		// Like Unity's serialisation: the game's public fields, and the whole state of the engine's own components.
		static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
		{
			Assembly engine = typeof(Object).Assembly;
			for (Type t = from.GetType(); t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				bool own = t.Assembly == engine;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// Unlike Unity, private fields marked [SerializeField] are not copied. Public
					// fields that Unity doesn't serialise, such as [NonSerialized] ones and
					// dictionaries, are copied. Arrays and other non-generic values keep the
					// original's reference, where Unity gives the clone its own copy.
					if (!own && !f.IsPublic) continue;
					if (t == typeof(Transform) && (f.Name == "children" || f.Name == "m_Parent")) continue;
					f.SetValue(to, Remap(f.GetValue(from), map));
				}
			}
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			Object o = value as Object;
			if (!ReferenceEquals(o, null)) return map.TryGetValue(o, out Object mapped) ? mapped : o;
			IList list = value as IList;
			if (list == null || !list.GetType().IsGenericType) return value;
			IList copy = (IList)Activator.CreateInstance(list.GetType());
			foreach (object item in list)
			{
				copy.Add(Remap(item, map));
			}
			return copy;
		}

		internal static void AddInvoke(MonoBehaviour target, string method, float delay, float rate)
		{
			invocations.Add(new Invocation { Target = target, Method = method, Due = Time.time + delay, Rate = rate, Order = order++ });
		}

		internal static void CancelInvoke(MonoBehaviour target, string method)
		{
			invocations.RemoveAll(i => i.Target == target && (method == null || i.Method == method));
		}

		static void RunInvocations()
		{
			while (true)
			{
				Invocation next = invocations.Where(i => i.Due <= Time.time).OrderBy(i => i.Due).ThenBy(i => i.Order).FirstOrDefault();
				if (next == null) return;
				if (next.Rate > 0) next.Due += next.Rate;
				else if (next.Rate == 0) next.Due = Time.time + 1e-4f;
				else invocations.Remove(next);
				MethodInfo m = Find(next.Target.GetType(), next.Method, 0);
				if (m == null)
				{
					Debug.LogError("Trying to Invoke method: " + next.Target.GetType().Name + "." + next.Method + " couldn't be called.");
					continue;
				}
				Guard(() => m.Invoke(next.Target, null));
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Routine r = new Routine { Owner = owner, Body = body };
			if (Step(r)) routines.Add(r);
			return new Coroutine();
		}

		static bool Step(Routine r)
		{
			bool more = false;
			Guard(() => more = r.Body.MoveNext());
			// Anything yielded other than WaitForEndOfFrame resumes on the next frame; unlike
			// Unity, yielding a Coroutine does not wait for that coroutine to finish.
			r.AtEndOfFrame = more && r.Body.Current is WaitForEndOfFrame;
			r.Frame = frame;
			return more;
		}

		static void Resume(bool endOfFrame)
		{
			foreach (Routine r in routines.Where(r => r.AtEndOfFrame == endOfFrame && (endOfFrame || r.Frame < frame)).ToList())
			{
				if (!routines.Contains(r)) continue;
				routines.Remove(r);
				if (Step(r) && !r.Owner.destroyed) routines.Add(r);
			}
		}

		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

		// Looked up once a type: the most derived declaration wins, public or private.
		static MethodInfo Find(Type type, string method, int parameters)
		{
			MethodInfo found;
			if (methods.TryGetValue((type, method, parameters), out found)) return found;
			for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == method && x.GetParameters().Length == parameters);
			}
			methods[(type, method, parameters)] = found;
			return found;
		}

		static void Send(MonoBehaviour b, string message, params object[] args)
		{
			MethodInfo m = Find(b.GetType(), message, args.Length);
			if (m != null) Guard(() => m.Invoke(b, args));
		}

		/// <summary>Runs a script call as the engine does: an exception is logged and play goes on.</summary>
		public static void Guard(Action action)
		{
			try
			{
				action();
			}
			catch (Exception e)
			{
				Exception inner = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
				Debug.LogError(inner.GetType().Name + ": " + inner.Message + "\n" + inner.StackTrace);
			}
		}
	}
}

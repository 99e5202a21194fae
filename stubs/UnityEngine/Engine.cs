// Stand-in for Unity's player loop: the one static world of the stand-in. The host registers scene
// builders, loads a scene and steps frames; each frame runs Start, physics, Update, coroutines,
// animators, nav agents, OnGUI, timed destroys and a pending Application.LoadLevel, in that order.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		static readonly List<GameObject> roots = new List<GameObject>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<Object, float>> timedDestroys = new List<KeyValuePair<Object, float>>();
		static List<MonoBehaviour> deferredAwake;
		static string pendingLevel;

		public const float FrameTime = 1f / 30f;
		public static bool quitRequested;
		public static string loadedLevel;
		public static Action<string> log = s => Console.WriteLine("log: " + s);
		// what the last OnGUI pass drew, a line each
		public static List<string> drawn = new List<string>();
		internal static List<string> drawing = new List<string>();
		// every clip played, as "SOURCE_OBJECT: CLIP"
		public static readonly List<string> sounds = new List<string>();

		public static void Reset(int seed)
		{
			foreach (GameObject go in roots.ToList()) DestroyNow(go);
			roots.Clear(); scenes.Clear(); coroutines.Clear(); timedDestroys.Clear(); sounds.Clear();
			drawn = new List<string>(); drawing = new List<string>();
			pendingLevel = null; loadedLevel = null; quitRequested = false;
			Time.Reset(); Input.Reset(); Random.InitState(seed);
			GUI.skin = null; GUI.color = Color.white;
			AudioListener.volume = 1; AudioListener.pause = false;
		}

		public static void RegisterScene(string name, Action builder) { scenes[name] = builder; }

		public static void LoadLevel(string name)
		{
			foreach (GameObject go in roots.ToList()) DestroyNow(go);
			timedDestroys.Clear(); coroutines.Clear();
			loadedLevel = name;
			deferredAwake = new List<MonoBehaviour>();
			scenes[name]();
			List<MonoBehaviour> list = deferredAwake;
			deferredAwake = null;
			foreach (MonoBehaviour mb in list)
				if (!mb.destroyed && mb.gameObject.activeInHierarchy) Awaken(mb);
		}
		internal static void QueueLevel(string name)
		{
			if (!scenes.ContainsKey(name)) { log("Level '" + name + "' couldn't be loaded: no scene of that name"); return; }
			pendingLevel = name;
		}

		// an object kept out of the scene, as a prefab is: not updated, not found, copied by Instantiate
		public static GameObject MakeAsset(GameObject go)
		{
			RemoveRoot(go);
			go.isAsset = true;
			return go;
		}

		internal static void AddRoot(GameObject go) { if (!roots.Contains(go)) roots.Add(go); }
		internal static void RemoveRoot(GameObject go) { roots.Remove(go); }

		internal static Type FindType(string name)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type t = a.GetType(name) ?? a.GetType("UnityEngine." + name);
				if (t != null) return t;
			}
			throw new TypeLoadException(name);
		}

		public static IEnumerable<GameObject> AllObjects()
		{
			foreach (GameObject r in roots.ToList())
				foreach (GameObject go in Tree(r)) yield return go;
		}
		static IEnumerable<GameObject> Tree(GameObject go)
		{
			yield return go;
			foreach (Transform c in go.transform.children.ToList())
				foreach (GameObject g in Tree(c.gameObject)) yield return g;
		}
		public static IEnumerable<T> Active<T>() where T : Component
		{
			foreach (GameObject go in AllObjects())
				if (go.activeInHierarchy)
					foreach (Component c in go.components.ToList())
						if (c is T && !c.destroyed) yield return (T)c;
		}

		internal static GameObject Find(string path)
		{
			if (path.StartsWith("/"))
			{
				string[] parts = path.Substring(1).Split(new[] { '/' }, 2);
				foreach (GameObject r in roots)
					if (r.name == parts[0] && r.activeInHierarchy && !r.destroyed)
					{
						if (parts.Length == 1) return r;
						Transform t = r.transform.Find(parts[1]);
						if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
					}
				return null;
			}
			foreach (GameObject go in AllObjects())
				if (go.name == path && go.activeInHierarchy && !go.destroyed) return go;
			return null;
		}

		internal static Object[] FindObjectsOfType(Type type)
		{
			List<Component> found = new List<Component>();
			foreach (Component c in Active<Component>()) if (type.IsInstanceOfType(c)) found.Add(c);
			Array a = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++) a.SetValue(found[i], i);
			return (Object[])a;
		}

		// messages
		static readonly Dictionary<Type, Dictionary<string, MethodInfo>> methodCache = new Dictionary<Type, Dictionary<string, MethodInfo>>();
		static MethodInfo Message(Type type, string name)
		{
			Dictionary<string, MethodInfo> d;
			if (!methodCache.TryGetValue(type, out d)) methodCache[type] = d = new Dictionary<string, MethodInfo>();
			MethodInfo m;
			if (d.TryGetValue(name, out m)) return m;
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				m = t.GetMethod(name, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
				if (m != null) break;
			}
			d[name] = m;
			return m;
		}
		internal static void Send(Component c, string name)
		{
			MethodInfo m = Message(c.GetType(), name);
			if (m == null) return;
			// An exception thrown by a message propagates out of Step here, unlike Unity, which
			// logs it and goes on with the frame. A Start or other message written as an
			// IEnumerator is only called, so its body never runs, unlike Unity, which runs it as a
			// coroutine.
			try { m.Invoke(c, null); }
			catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
		}

		static void Awaken(MonoBehaviour mb)
		{
			if (!mb.awoken) { mb.awoken = true; Send(mb, "Awake"); }
			if (mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) Send(mb, "OnEnable");
		}
		internal static void ComponentAdded(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null) return;
			if (deferredAwake != null) deferredAwake.Add(mb);
			else if (c.gameObject.activeInHierarchy) Awaken(mb);
		}
		internal static void ActivationChanged(GameObject go, bool wasActive)
		{
			bool now = go.activeInHierarchy;
			if (now == wasActive || deferredAwake != null) return;
			foreach (GameObject g in Tree(go))
				foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToList())
				{
					if (mb.destroyed) continue;
					if (now) Awaken(mb);
					else if (mb.enabled) Send(mb, "OnDisable");
				}
		}

		// instantiate: a deep copy of the object, its children and components
		internal static Object Instantiate(Object original)
		{
			GameObject src = original as GameObject;
			if (src == null) src = ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(src, null, map);
			copy.name = src.name + "(Clone)";
			List<Component> made = new List<Component>();
			foreach (KeyValuePair<Object, Object> kv in map)
				if (kv.Key is Component && !(kv.Key is Transform))
				{
					CopyFields(kv.Key, kv.Value, map);
					((Component)kv.Value).AfterCopy();
					made.Add((Component)kv.Value);
				}
			AddRoot(copy);
			foreach (Component c in made) ComponentAdded(c);
			return original is GameObject ? (Object)copy : map[original];
		}
		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(src.name, false);
			go.tag = src.tag; go.layer = src.layer; go.activeFlag = src.activeFlag;
			map[src] = go; map[src.transform] = go.transform;
			Transform t = go.transform;
			t.localPosition = parent == null ? src.transform.position : src.transform.localPosition;
			t.localRotation = parent == null ? src.transform.rotation : src.transform.localRotation;
			t.localScale = src.transform.localScale;
			if (parent != null) { t.parentT = parent; parent.children.Add(t); }
			foreach (Component c in src.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.gameObject = go;
				go.components.Add(n);
				map[c] = n;
			}
			foreach (Transform child in src.transform.children)
				if (!child.destroyed) CopyTree(child.gameObject, t, map);
			return go;
		}
		/// <summary>
		/// Every instance field is copied, private and non-serialized ones too. Lists and other
		/// objects are shared rather than duplicated, except Object arrays, which are cloned with
		/// their references remapped. Unity copies only serialized fields and gives the clone its
		/// own collections.
		/// </summary>
		static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					object v = f.GetValue(from);
					Object o = v as Object;
					Object mapped;
					if (o != null && map.TryGetValue(o, out mapped)) v = mapped;
					else if (v is Object[])
					{
						Array a = (Array)((Array)v).Clone();
						for (int i = 0; i < a.Length; i++)
						{
							Object e = a.GetValue(i) as Object;
							if (e != null && map.TryGetValue(e, out mapped)) a.SetValue(mapped, i);
						}
						v = a;
					}
					f.SetValue(to, v);
				}
			Behaviour b = from as Behaviour;
			if (b != null) ((Behaviour)to).enabledFlag = b.enabledFlag;
		}

		internal static void Destroy(Object obj, float t)
		{
			if (ReferenceEquals(obj, null)) return;
			timedDestroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}
		static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			GameObject go = obj as GameObject;
			if (go == null)
			{
				Component c = (Component)obj;
				if (c is MonoBehaviour && c.gameObject.activeInHierarchy && ((MonoBehaviour)c).enabled) Send(c, "OnDisable");
				if (c is MonoBehaviour && ((MonoBehaviour)c).awoken) Send(c, "OnDestroy");
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				return;
			}
			foreach (GameObject g in Tree(go).Reverse().ToList())
			{
				foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToList())
				{
					if (g.activeInHierarchy && mb.enabled && mb.awoken) Send(mb, "OnDisable");
					if (mb.awoken) Send(mb, "OnDestroy");
				}
				foreach (Component c in g.components) c.destroyed = true;
				g.destroyed = true;
			}
			if (go.transform.parentT != null) go.transform.parentT.children.Remove(go.transform);
			RemoveRoot(go);
		}

		// coroutines
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine { routine = routine, owner = owner };
			if (routine.MoveNext()) coroutines.Add(c);
			return c;
		}

		// one frame
		public static void Step()
		{
			Time.Advance();
			Input.BeginFrame();

			List<MonoBehaviour> behaviours = Active<MonoBehaviour>().Where(b => b.enabled).ToList();
			foreach (MonoBehaviour mb in behaviours)
				if (!mb.started && !mb.destroyed && mb.gameObject.activeInHierarchy) { mb.started = true; Send(mb, "Start"); }

			Physics.Step(Time.deltaTime);

			foreach (MonoBehaviour mb in behaviours)
				if (mb.started && !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy) Send(mb, "Update");

			foreach (Coroutine c in coroutines.ToList())
			{
				if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { coroutines.Remove(c); continue; }
				// A coroutine waiting on a WWW is never resumed here, unlike Unity, which resumes
				// it when the download is done. Any other yielded value, such as a WaitForSeconds,
				// resumes on the next frame, where Unity would wait.
				if (c.routine.Current is WWW) continue;
				if (!c.routine.MoveNext()) coroutines.Remove(c);
			}

			foreach (Animator a in Active<Animator>().ToList()) a.Tick(Time.deltaTime);
			foreach (NavMeshAgent n in Active<NavMeshAgent>().ToList()) n.Tick(Time.deltaTime);

			drawing = new List<string>();
			// OnGUI is sent once a frame here, unlike Unity, which calls it once per GUI event, at
			// least a layout and a repaint pass.
			foreach (MonoBehaviour mb in Active<MonoBehaviour>().Where(b => b.enabled && b.started).ToList())
				if (!mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy) Send(mb, "OnGUI");
			foreach (GUITexture g in Active<GUITexture>())
				if (g.enabled && g.texture != null)
					drawing.Add("texture " + g.texture.name + " at " + Pixel(g.transform.position.x * Screen.width) + "," + Pixel((1 - g.transform.position.y) * Screen.height));
			drawn = drawing;

			foreach (KeyValuePair<Object, float> kv in timedDestroys.ToList())
				if (kv.Value <= Time.time)
				{
					timedDestroys.Remove(kv);
					DestroyNow(kv.Key);
				}

			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				LoadLevel(level);
			}
		}

		public static int Pixel(float f) { return (int)Math.Round(f); }
	}
}

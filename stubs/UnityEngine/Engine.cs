// Stand-in for the Unity engine's player loop and scene manager: one world per process, simulated
// time, scenes built by the host's registered builders, messages found by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	internal static class Engine
	{
		internal sealed class SceneData
		{
			public string name;
			public readonly List<GameObject> roots = new List<GameObject>();
		}

		sealed class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public int resumeFrame;
			public float until;
		}

		public const float FrameTime = 1f / 30f;

		/// <summary>Where what a player would see or hear is written, one line each.</summary>
		internal static TextWriter Out = Console.Out;

		static readonly Dictionary<string, KeyValuePair<string, Action>> builders =
			new Dictionary<string, KeyValuePair<string, Action>>(StringComparer.OrdinalIgnoreCase);
		static readonly SceneData dontDestroy = new SceneData { name = "DontDestroyOnLoad" };
		static readonly List<SceneData> scenes = new List<SceneData> { dontDestroy };
		static readonly List<KeyValuePair<string, LoadSceneMode>> pendingLoads = new List<KeyValuePair<string, LoadSceneMode>>();
		static readonly List<string> pendingUnloads = new List<string>();
		static readonly List<Object> destroyQueue = new List<Object>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static int suppress;

		internal static SceneData ActiveSceneData;

		internal static SceneData CreationScene
		{
			get
			{
				if (ActiveSceneData == null)
				{
					ActiveSceneData = new SceneData { name = "Untitled" };
					scenes.Add(ActiveSceneData);
				}
				return ActiveSceneData;
			}
		}

		// ---- host side ----

		internal static void Register(string name, Action build) { builders[name] = new KeyValuePair<string, Action>(name, build); }

		/// <summary>Root objects of every loaded scene, the kept ones first.</summary>
		internal static IEnumerable<GameObject> Roots()
		{
			foreach (var s in scenes.ToArray())
			{
				foreach (var go in s.roots.ToArray()) yield return go;
			}
		}

		internal static IEnumerable<GameObject> All()
		{
			foreach (var root in Roots())
			{
				foreach (var go in Tree(root)) yield return go;
			}
		}

		internal static IEnumerable<GameObject> Tree(GameObject go)
		{
			yield return go;
			foreach (var child in go.transform.children.ToArray())
			{
				foreach (var g in Tree(child.gameObject)) yield return g;
			}
		}

		internal static void Say(string line) { Out.WriteLine(line); Out.Flush(); }

		/// <summary>A GameObject in no scene, as a prefab asset is: never updated, found or shown.</summary>
		internal static GameObject Prefab(string name) { return new GameObject(name, null); }

		/// <summary>One frame: pending scene loads, Start, Update, coroutines, LateUpdate, then destruction.</summary>
		internal static void Frame()
		{
			Time.frameCount++;
			Time.time += FrameTime;
			Time.deltaTime = FrameTime;

			while (pendingLoads.Count > 0)
			{
				var load = pendingLoads[0];
				pendingLoads.RemoveAt(0);
				Load(load.Key, load.Value);
			}

			var behaviours = new List<MonoBehaviour>();
			foreach (var go in All())
			{
				if (!go.activeInHierarchy) continue;
				foreach (var c in go.components.ToArray())
				{
					if (c is MonoBehaviour mb && mb.enabled && !mb.m_pendingDestroy) behaviours.Add(mb);
				}
			}
			foreach (var mb in behaviours)
			{
				if (mb.m_started || !Live(mb)) continue;
				mb.m_started = true;
				Call(mb, "Start");
			}
			foreach (var mb in behaviours)
			{
				if (mb.m_started && Live(mb)) Call(mb, "Update");
			}
			foreach (var r in routines.ToArray())
			{
				if (!routines.Contains(r) || Time.frameCount < r.resumeFrame || Time.time < r.until) continue;
				if (r.owner.m_destroyed || !r.owner.gameObject.activeInHierarchy || !Step(r)) routines.Remove(r);
			}
			foreach (var mb in behaviours)
			{
				if (mb.m_started && Live(mb)) Call(mb, "LateUpdate");
			}

			foreach (var name in pendingUnloads.ToArray())
			{
				var s = FindScene(name);
				if (s != null) Unload(s);
			}
			pendingUnloads.Clear();
			while (destroyQueue.Count > 0)
			{
				var o = destroyQueue[0];
				destroyQueue.RemoveAt(0);
				DestroyNow(o);
			}
		}

		/// <summary>Sends OnApplicationQuit to every active behaviour, as the app does when it closes.</summary>
		internal static void Quit()
		{
			foreach (var go in All())
			{
				if (!go.activeInHierarchy) continue;
				foreach (var c in go.components.ToArray())
				{
					if (c is MonoBehaviour mb && !mb.m_destroyed) Call(mb, "OnApplicationQuit");
				}
			}
		}

		static bool Live(MonoBehaviour mb)
		{
			return !mb.m_destroyed && !mb.m_pendingDestroy && mb.enabled && mb.gameObject.activeInHierarchy;
		}

		// ---- scenes ----

		internal static void RequestLoad(string name, LoadSceneMode mode) { pendingLoads.Add(new KeyValuePair<string, LoadSceneMode>(name, mode)); }

		internal static void RequestUnload(string name) { pendingUnloads.Add(name); }

		internal static SceneData FindScene(string name)
		{
			foreach (var s in scenes)
			{
				if (s != dontDestroy && string.Equals(s.name, name, StringComparison.OrdinalIgnoreCase)) return s;
			}
			return null;
		}

		static void Load(string name, LoadSceneMode mode)
		{
			KeyValuePair<string, Action> builder;
			if (!builders.TryGetValue(name, out builder))
			{
				// Unity logs an error for a scene that is not in the build, but an unregistered
				// name here only writes this line to Out and loads nothing.
				Say("no scene " + name);
				return;
			}
			if (mode == LoadSceneMode.Single)
			{
				foreach (var s in scenes.ToArray())
				{
					if (s != dontDestroy) Unload(s);
				}
			}
			var scene = new SceneData { name = builder.Key };
			scenes.Add(scene);
			if (mode == LoadSceneMode.Single) ActiveSceneData = scene;
			suppress++;
			var outer = ActiveSceneData;
			ActiveSceneData = scene;
			try
			{
				builder.Value();
			}
			finally
			{
				suppress--;
				ActiveSceneData = mode == LoadSceneMode.Single ? scene : outer;
			}
			foreach (var root in scene.roots.ToArray())
			{
				if (root.m_active && !root.m_destroyed) Activate(root);
			}
			Say("scene " + scene.name);
		}

		static void Unload(SceneData s)
		{
			foreach (var root in s.roots.ToArray()) DestroyNow(root);
			scenes.Remove(s);
			if (ActiveSceneData == s) ActiveSceneData = null;
		}

		internal static SceneData SceneOf(GameObject go)
		{
			Transform t = go.transform;
			while (t.m_parent != null) t = t.m_parent;
			return t.gameObject.m_scene;
		}

		internal static void AddRoot(GameObject go, SceneData scene)
		{
			go.m_scene = scene;
			if (scene != null) scene.roots.Add(go);
		}

		internal static void RemoveRoot(GameObject go)
		{
			if (go.m_scene != null) go.m_scene.roots.Remove(go);
			go.m_scene = null;
		}

		internal static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			// Unity logs a warning when the target is not a root, but a non-root object is skipped
			// silently here.
			if (go.transform.m_parent != null) return;
			RemoveRoot(go);
			AddRoot(go, dontDestroy);
		}

		// ---- lifecycle ----

		static bool Quiet(GameObject go) { return suppress > 0 || SceneOf(go) == null || go.m_destroyed; }

		internal static void HierarchyChanged(GameObject go, bool wasActive)
		{
			if (Quiet(go)) return;
			bool now = go.activeInHierarchy;
			if (now == wasActive) return;
			if (now) Activate(go);
			else Deactivate(go);
		}

		internal static void Entered(GameObject go)
		{
			if (!Quiet(go) && go.activeInHierarchy) Activate(go);
		}

		internal static void ComponentAdded(Component c)
		{
			if (!Quiet(c.gameObject) && c.gameObject.activeInHierarchy && c is MonoBehaviour mb) Wake(mb);
		}

		internal static void EnabledChanged(Behaviour b)
		{
			if (!(b is MonoBehaviour mb) || Quiet(b.gameObject) || !b.gameObject.activeInHierarchy) return;
			if (mb.enabled && !mb.m_enabledCalled)
			{
				mb.m_enabledCalled = true;
				Call(mb, "OnEnable");
			}
			else if (!mb.enabled && mb.m_enabledCalled)
			{
				mb.m_enabledCalled = false;
				Call(mb, "OnDisable");
			}
		}

		static void Wake(MonoBehaviour mb)
		{
			if (mb.m_destroyed) return;
			if (!mb.m_awoken)
			{
				mb.m_awoken = true;
				Call(mb, "Awake");
			}
			if (mb.enabled && !mb.m_enabledCalled && !mb.m_destroyed && mb.gameObject.activeInHierarchy)
			{
				mb.m_enabledCalled = true;
				Call(mb, "OnEnable");
			}
		}

		static void Activate(GameObject go)
		{
			foreach (var c in go.components.ToArray())
			{
				if (c is MonoBehaviour mb && go.activeInHierarchy) Wake(mb);
			}
			foreach (var child in go.transform.children.ToArray())
			{
				if (child.gameObject.activeInHierarchy) Activate(child.gameObject);
			}
		}

		static void Deactivate(GameObject go)
		{
			foreach (var c in go.components.ToArray())
			{
				if (c is MonoBehaviour mb && mb.m_enabledCalled)
				{
					mb.m_enabledCalled = false;
					Call(mb, "OnDisable");
				}
			}
			routines.RemoveAll(r => r.owner.gameObject == go);
			foreach (var child in go.transform.children.ToArray())
			{
				if (child.gameObject.m_active) Deactivate(child.gameObject);
			}
		}

		internal static void Destroy(Object obj)
		{
			if (Object.IsNull(obj) || obj.m_pendingDestroy) return;
			obj.m_pendingDestroy = true;
			if (obj is GameObject go)
			{
				foreach (var g in Tree(go))
				{
					foreach (var c in g.components) c.m_pendingDestroy = true;
				}
			}
			destroyQueue.Add(obj);
		}

		static void DestroyNow(Object obj)
		{
			if (obj.m_destroyed) return;
			if (obj is GameObject go)
			{
				if (go.activeInHierarchy && SceneOf(go) != null) Deactivate(go);
				foreach (var g in Tree(go))
				{
					foreach (var c in g.components.ToArray())
					{
						if (c is MonoBehaviour mb && mb.m_awoken) Call(mb, "OnDestroy");
						c.m_destroyed = true;
					}
					g.m_destroyed = true;
					routines.RemoveAll(r => r.owner.gameObject == g);
				}
				if (go.transform.m_parent != null) go.transform.m_parent.children.Remove(go.transform);
				else RemoveRoot(go);
			}
			else if (obj is Component c)
			{
				if (c is MonoBehaviour mb)
				{
					if (mb.m_enabledCalled)
					{
						mb.m_enabledCalled = false;
						Call(mb, "OnDisable");
					}
					if (mb.m_awoken) Call(mb, "OnDestroy");
					routines.RemoveAll(r => r.owner == mb);
				}
				c.m_destroyed = true;
				c.gameObject.components.Remove(c);
			}
			else
			{
				obj.m_destroyed = true;
			}
		}

		// ---- finding ----

		internal static Object FindObjectOfType(Type type)
		{
			foreach (var go in All())
			{
				if (!go.activeInHierarchy) continue;
				foreach (var c in go.components)
				{
					if (type.IsInstanceOfType(c) && !c.m_destroyed && !c.m_pendingDestroy) return c;
				}
			}
			return null;
		}

		internal static GameObject Find(string name)
		{
			string[] parts = name.TrimStart('/').Split(new[] { '/' }, 2);
			foreach (var go in All())
			{
				if (!go.activeInHierarchy || go.name != parts[0]) continue;
				if (parts.Length == 1) return go;
				Transform t = go.transform.Find(parts[1]);
				if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
			}
			return null;
		}

		internal static GameObject[] FindWithTag(string tag)
		{
			var list = new List<GameObject>();
			foreach (var go in All())
			{
				if (go.activeInHierarchy && go.tag == tag) list.Add(go);
			}
			return list.ToArray();
		}

		// ---- messages and coroutines ----

		/// <summary>The most derived method of that name, private ones too; messages take no argument.</summary>
		internal static MethodInfo FindMethod(Type type, string name, bool anyArity)
		{
			string key = type.FullName + ":" + name + ":" + anyArity;
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
			{
				foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name == name && (anyArity ? m.GetParameters().Length <= 1 : m.GetParameters().Length == 0))
					{
						found = m;
						break;
					}
				}
			}
			methods[key] = found;
			return found;
		}

		static void Call(MonoBehaviour mb, string message)
		{
			MethodInfo m = FindMethod(mb.GetType(), message, false);
			if (m == null) return;
			try
			{
				m.Invoke(mb, null);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException);
			}
		}

		/// <summary>
		/// Unity refuses with an error to start a coroutine on an inactive GameObject, but here the
		/// body runs to its first yield regardless, and the routine is dropped on the next frame it
		/// is due.
		/// </summary>
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			var r = new Routine { owner = owner, body = body };
			if (Step(r)) routines.Add(r);
			return new Coroutine();
		}

		static bool Step(Routine r)
		{
			try
			{
				if (!r.body.MoveNext()) return false;
			}
			catch (Exception e)
			{
				Debug.LogError(e);
				return false;
			}
			r.resumeFrame = Time.frameCount + 1;
			// Only WaitForSeconds is recognised. Any other yielded value, including a Coroutine,
			// waits one frame, whereas Unity waits for a yielded coroutine to finish.
			var wait = r.body.Current as WaitForSeconds;
			r.until = wait != null ? Time.time + wait.seconds : 0f;
			return true;
		}

		// ---- copying ----

		internal static T Instantiate<T>(T original) where T : Object
		{
			GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
			var map = new Dictionary<Object, Object>();
			suppress++;
			GameObject clone;
			try
			{
				clone = CloneTree(source, null, map);
				AddRoot(clone, CreationScene);
				clone.name = source.name + "(Clone)";
				foreach (var pair in map)
				{
					if (pair.Key is Component) CopyFields(pair.Key, pair.Value, map);
				}
			}
			finally
			{
				suppress--;
			}
			Entered(clone);
			return (T)map[original];
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var go = new GameObject(source.name, null);
			go.m_active = source.m_active;
			go.tag = source.tag;
			map[source] = go;
			map[source.transform] = go.transform;
			for (int i = 1; i < source.components.Count; i++)
			{
				var c = (Component)Activator.CreateInstance(source.components[i].GetType(), true);
				go.AttachComponent(c);
				map[source.components[i]] = c;
			}
			if (parent != null)
			{
				go.transform.m_parent = parent;
				parent.children.Add(go.transform);
			}
			foreach (var child in source.transform.children) CloneTree(child.gameObject, go.transform, map);
			return go;
		}

		static readonly HashSet<string> engineFields = new HashSet<string>
		{
			"m_destroyed", "m_pendingDestroy", "m_gameObject", "m_parent", "children", "components",
			"m_awoken", "m_started", "m_enabledCalled", "m_scene"
		};

		/// <summary>
		/// Unity's Instantiate copies only serialized fields. Here every instance field is copied,
		/// private and non-serialized ones too, except the engine bookkeeping fields listed above.
		/// References to objects outside the copied tree are shared with the original.
		/// </summary>
		static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != null; t = t.BaseType)
			{
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (engineFields.Contains(f.Name)) continue;
					object value = f.GetValue(from);
					Object mapped;
					if (value is Object o && map.TryGetValue(o, out mapped)) value = mapped;
					if (value is Events.ICopiedEvent e) value = e.CopyFor(t2 => t2 is Object o2 && map.TryGetValue(o2, out mapped) ? mapped : t2);
					f.SetValue(to, value);
				}
			}
		}
	}
}

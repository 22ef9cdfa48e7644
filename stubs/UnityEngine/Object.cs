// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform, RectTransform): called members only, run by the frame loop in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool m_destroyed;
		internal bool m_pendingDestroy;
		string m_name = "";

		public string name
		{
			get { return this is Component c ? c.gameObject.m_name : m_name; }
			set { if (this is Component c) c.gameObject.m_name = value; else m_name = value; }
		}

		internal static bool IsNull(Object o) { return (object)o == null || o.m_destroyed; }

		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return !IsNull(o); }

		public override bool Equals(object other) { return other is Object o ? this == o : other == null && IsNull(this); }

		public override int GetHashCode() { return base.GetHashCode(); }

		public override string ToString() { return name; }

		/// <summary>Takes effect at the end of the frame; a behaviour destroyed before its Start never starts.</summary>
		public static void Destroy(Object obj) { Engine.Destroy(obj); }

		public static void DontDestroyOnLoad(Object target) { Engine.DontDestroyOnLoad(target); }

		public static Object FindObjectOfType(Type type) { return Engine.FindObjectOfType(type); }

		public static T FindObjectOfType<T>() where T : Object { return (T)Engine.FindObjectOfType(typeof(T)); }

		/// <summary>Copies the whole GameObject tree of a component or GameObject, with its components.</summary>
		public static T Instantiate<T>(T original) where T : Object { return Engine.Instantiate(original); }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool m_active = true;
		internal Engine.SceneData m_scene;

		public string tag { get; set; } = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			// Unity gives a plain GameObject a Transform, but here every GameObject gets a
			// RectTransform as components[0].
			AttachComponent(new RectTransform());
			Engine.AddRoot(this, Engine.CreationScene);
		}

		internal GameObject(string name, Engine.SceneData scene)
		{
			this.name = name;
			AttachComponent(new RectTransform());
			Engine.AddRoot(this, scene);
		}

		public Transform transform { get { return (Transform)components[0]; } }

		public bool activeSelf { get { return m_active; } }

		public bool activeInHierarchy
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					if (!t.gameObject.m_active) return false;
				}
				return true;
			}
		}

		public void SetActive(bool value)
		{
			if (m_active == value) return;
			bool was = activeInHierarchy;
			m_active = value;
			Engine.HierarchyChanged(this, was);
		}

		internal void AttachComponent(Component c)
		{
			c.m_gameObject = this;
			components.Add(c);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			AttachComponent(c);
			Engine.ComponentAdded(c);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (var c in components)
			{
				if (c is T t && !c.m_destroyed) return t;
			}
			return default(T);
		}

		public T[] GetComponents<T>()
		{
			var list = new List<T>();
			foreach (var c in components)
			{
				if (c is T t && !c.m_destroyed) list.Add(t);
			}
			return list.ToArray();
		}

		public static GameObject Find(string name) { return Engine.Find(name); }

		public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.FindWithTag(tag); }

		/// <summary>Calls the method of that name on every component, private ones too; a missing one is ignored.</summary>
		internal void SendMessage(string methodName, object value)
		{
			// Unity's SendMessage by default logs an error when no component has the method, but
			// nothing is reported here.
			foreach (var c in components.ToArray())
			{
				if (c.m_destroyed) continue;
				MethodInfo m = Engine.FindMethod(c.GetType(), methodName, true);
				if (m == null) continue;
				m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
			}
		}
	}

	public class Component : Object
	{
		internal GameObject m_gameObject;

		public GameObject gameObject { get { return m_gameObject; } }

		public Transform transform { get { return m_gameObject.transform; } }

		public T GetComponent<T>() { return m_gameObject.GetComponent<T>(); }

		public T[] GetComponents<T>() { return m_gameObject.GetComponents<T>(); }

		public T GetComponentInChildren<T>()
		{
			var found = GetComponentsInChildren<T>(false);
			return found.Length > 0 ? found[0] : default(T);
		}

		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			var list = new List<T>();
			Collect(transform, includeInactive, list);
			return list.ToArray();
		}

		static void Collect<T>(Transform t, bool includeInactive, List<T> list)
		{
			if (!includeInactive && !t.gameObject.activeInHierarchy) return;
			list.AddRange(t.gameObject.GetComponents<T>());
			foreach (var child in t.children.ToArray()) Collect(child, includeInactive, list);
		}
	}

	public class Behaviour : Component
	{
		bool m_enabled = true;
		internal bool m_awoken;
		internal bool m_started;
		internal bool m_enabledCalled;

		public bool enabled
		{
			get { return m_enabled; }
			set
			{
				if (m_enabled == value) return;
				m_enabled = value;
				Engine.EnabledChanged(this);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>Runs the routine up to its first yield now, then on later frames.</summary>
		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }

		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo m = Engine.FindMethod(GetType(), methodName, false);
			return Engine.StartCoroutine(this, (IEnumerator)m.Invoke(this, null));
		}

		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component
	{
		internal Transform m_parent;
		internal readonly List<Transform> children = new List<Transform>();

		/// <summary>
		/// Unity moves children with their parent, but here position is stored per object with no
		/// link to the parent, so moving a parent leaves its children where they were.
		/// </summary>
		public Vector3 position { get; set; }
		internal Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

		internal Transform parent { get { return m_parent; } }

		/// <summary>A direct child by name, inactive ones too; a name with '/' is a path.</summary>
		public Transform Find(string n)
		{
			Transform t = this;
			foreach (var part in n.Split('/'))
			{
				Transform next = null;
				foreach (var c in t.children)
				{
					if (c.gameObject.name == part && !c.m_destroyed) { next = c; break; }
				}
				if (next == null) return null;
				t = next;
			}
			return t;
		}

		public void SetParent(Transform p) { SetParent(p, true); }

		public void SetParent(Transform p, bool worldPositionStays)
		{
			GameObject go = gameObject;
			bool was = go.activeInHierarchy;
			bool inScene = Engine.SceneOf(go) != null;
			if (m_parent != null) m_parent.children.Remove(this);
			else Engine.RemoveRoot(go);
			m_parent = p;
			if (p != null) p.children.Add(this);
			else Engine.AddRoot(go, Engine.ActiveSceneData);
			if (!inScene && Engine.SceneOf(go) != null) Engine.Entered(go);
			else Engine.HierarchyChanged(go, was);
		}

		public void SetAsLastSibling()
		{
			if (m_parent == null) return;
			m_parent.children.Remove(this);
			m_parent.children.Add(this);
		}

		public void SetSiblingIndex(int index)
		{
			if (m_parent == null) return;
			m_parent.children.Remove(this);
			m_parent.children.Insert(Math.Min(index, m_parent.children.Count), this);
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition { get; set; }
	}
}

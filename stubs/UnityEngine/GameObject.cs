// Stand-in for UnityEngine.GameObject (Unity 4): an object of the scene holding a Transform and other
// components; always active (the game never deactivates one). Also the stand-in-only placeholders
// (CreatePlaceholder), which make any component asked for.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public sealed class GameObject : Object {
		internal readonly List<Component> m_Components = new List<Component>();
		internal bool m_Placeholder;
		internal bool m_KeepOnLoad;
		bool m_Prefab;
		Transform m_Transform;

		public GameObject (string name) {
			this.name = name;
			Host.RegisterObject(this);
			m_Transform = new Transform();
			Attach(m_Transform);
		}

		// Stand-in only: an object standing for one of an unwritten scene or prefab; it answers every
		// GetComponent, renderer and FindChild by adding a blank one the first time.
		public static GameObject CreatePlaceholder (string name) {
			GameObject go = new GameObject(name);
			go.m_Placeholder = true;
			return go;
		}

		// Stand-in only: the object (with its children) is a prefab asset, not part of the scene: it gets no
		// messages, Find and Host.AllObjects skip it, and loading a scene keeps it. Its copies are scene objects.
		public bool IsPrefab {
			get { return m_Prefab; }
			set { m_Prefab = value; }
		}

		internal bool InPrefab {
			get {
				for (Transform t = m_Transform; t is not null; t = t.m_Parent) {
					if (t.gameObject.m_Prefab)
						return true;
				}
				return false;
			}
		}

		public Transform transform {
			get { return m_Transform; }
		}

		public GameObject gameObject {
			get { return this; }
		}

		public Renderer renderer {
			get { return GetComponent<Renderer>(); }
		}

		public static GameObject Find (string name) {
			foreach (GameObject go in Host.AllObjects) {
				if (go.name == name)
					return go;
			}
			return null;
		}

		internal void Attach (Component comp) {
			comp.m_GameObject = this;
			m_Components.Add(comp);
			Host.RegisterComponent(comp);
		}

		public T AddComponent<T> () where T : Component {
			return (T)AddComponent(typeof(T));
		}

		internal Component AddComponent (Type type) {
			Component comp = (Component)Activator.CreateInstance(type, true);
			Attach(comp);
			Host.AwakeOrDefer(comp);
			return comp;
		}

		Component Find (Type type) {
			foreach (Component c in m_Components) {
				if (!c.m_Destroyed && type.IsInstanceOfType(c))
					return c;
			}
			return null;
		}

		Component FindOrMake (Type type) {
			Component c = Find(type);
			if (c is null && m_Placeholder && !type.IsAbstract && !type.IsInterface)
				c = AddComponent(type);
			return c;
		}

		// The renderer if there is one, without making one for a placeholder.
		internal Renderer FindRenderer () {
			return (Renderer)Find(typeof(Renderer));
		}

		public T GetComponent<T> () where T : Component {
			return (T)FindOrMake(typeof(T));
		}

		public Component GetComponent (string type) {
			foreach (Component c in m_Components) {
				if (!c.m_Destroyed && c.GetType().Name == type)
					return c;
			}
			if (!m_Placeholder)
				return null;
			Type found = Host.FindComponentType(type);
			return found is null ? null : AddComponent(found);
		}

		public T GetComponentInChildren<T> () where T : Component {
			T found = FindInChildren<T>(this);
			if (found is null && m_Placeholder)
				found = (T)FindOrMake(typeof(T));
			return found;
		}

		static T FindInChildren<T> (GameObject go) where T : Component {
			Component c = go.Find(typeof(T));
			if (c is not null)
				return (T)c;
			foreach (Transform child in go.transform.m_Children) {
				T found = FindInChildren<T>(child.gameObject);
				if (found is not null)
					return found;
			}
			return null;
		}

		public T[] GetComponentsInChildren<T> () where T : Component {
			List<T> found = new List<T>();
			CollectInChildren(this, found);
			return found.ToArray();
		}

		static void CollectInChildren<T> (GameObject go, List<T> found) where T : Component {
			foreach (Component c in go.m_Components) {
				if (!c.m_Destroyed && c is T)
					found.Add((T)c);
			}
			foreach (Transform child in go.transform.m_Children)
				CollectInChildren(child.gameObject, found);
		}
	}
}

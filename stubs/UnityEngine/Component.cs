// Stand-in for UnityEngine.Component, Behaviour and MonoBehaviour (Unity 4): a part attached to a
// GameObject. Component forwards lookups to its object; MonoBehaviour (a Behaviour, as in Unity) is the
// base of the game's scripts, whose messages (Awake, Start, Update, ...) the Host sends by name.
using System;

namespace UnityEngine {
	public class Component : Object {
		internal GameObject m_GameObject;
		internal bool m_Awoken;
		internal bool m_Started;

		public GameObject gameObject {
			get { return m_GameObject; }
		}

		public Transform transform {
			get { return m_GameObject.transform; }
		}

		public Renderer renderer {
			get { return m_GameObject.renderer; }
		}

		internal override string GetName () {
			return m_GameObject is null ? base.GetName() : m_GameObject.name;
		}

		internal override void SetName (string value) {
			if (m_GameObject is null)
				base.SetName(value);
			else
				m_GameObject.name = value;
		}

		public T GetComponent<T> () where T : Component {
			return m_GameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T> () where T : Component {
			return m_GameObject.GetComponentInChildren<T>();
		}

		public T[] GetComponentsInChildren<T> () where T : Component {
			return m_GameObject.GetComponentsInChildren<T>();
		}

		// What Host.Show prints for this component; null when the component shows nothing.
		internal virtual string Describe () {
			return null;
		}
	}

	public class Behaviour : Component {
	}

	public class MonoBehaviour : Behaviour {
	}
}

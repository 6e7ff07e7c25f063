// Stand-in for UnityEngine.Transform (Unity 4): position, rotation and scale of an object and its place in
// the hierarchy. The world position is the parent's world position plus the local one; setting the
// parent keeps the world position, as Unity does.
using System.Collections.Generic;

namespace UnityEngine {
	public class Transform : Component {
		internal Transform m_Parent;
		internal readonly List<Transform> m_Children = new List<Transform>();
		Vector3 m_LocalPosition = Vector3.zero;
		Vector3 m_LocalScale = new Vector3(1f, 1f, 1f);
		Quaternion m_LocalRotation = Quaternion.identity;

		public Vector3 localPosition {
			get { return m_LocalPosition; }
			set { m_LocalPosition = value; }
		}

		public Vector3 position {
			get { return m_Parent is null ? m_LocalPosition : m_Parent.position + m_LocalPosition; }
			set { m_LocalPosition = m_Parent is null ? value : value - m_Parent.position; }
		}

		public Vector3 localScale {
			get { return m_LocalScale; }
			set { m_LocalScale = value; }
		}

		internal Quaternion localRotation {
			get { return m_LocalRotation; }
			set { m_LocalRotation = value; }
		}

		public Quaternion rotation {
			get { return m_Parent is null ? m_LocalRotation : m_Parent.rotation * m_LocalRotation; }
			set { m_LocalRotation = m_Parent is null ? value : Quaternion.Inverse(m_Parent.rotation) * value; }
		}

		public Transform parent {
			get { return m_Parent; }
			set {
				if (ReferenceEquals(value, m_Parent))
					return;
				for (Transform t = value; t is not null; t = t.m_Parent) {
					if (ReferenceEquals(t, this))
						return;
				}
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				if (m_Parent is not null)
					m_Parent.m_Children.Remove(this);
				m_Parent = value;
				if (value is not null)
					value.m_Children.Add(this);
				position = worldPosition;
				rotation = worldRotation;
			}
		}

		// Unity 4's name for Find: a child by name, or a path of names separated by '/'. A placeholder makes
		// a blank placeholder child for a name it lacks.
		public Transform FindChild (string name) {
			Transform current = this;
			foreach (string part in name.Split('/')) {
				Transform next = null;
				foreach (Transform child in current.m_Children) {
					if (!child.m_Destroyed && child.name == part) {
						next = child;
						break;
					}
				}
				if (next is null && current.gameObject.m_Placeholder) {
					next = GameObject.CreatePlaceholder(part).transform;
					next.m_Parent = current;
					current.m_Children.Add(next);
				}
				if (next is null)
					return null;
				current = next;
			}
			return current;
		}

		public void Rotate (float xAngle, float yAngle, float zAngle) {
			m_LocalRotation = m_LocalRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		}
	}
}

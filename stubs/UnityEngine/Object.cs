// Stand-in for UnityEngine.Object (Unity 4): the base of every engine object. Keeps the name, makes a
// destroyed object compare equal to null, and holds Destroy, DontDestroyOnLoad, Instantiate and
// FindSceneObjectsOfType.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		string m_Name;
		internal bool m_Destroyed;

		public string name {
			get { return GetName(); }
			set { SetName(value); }
		}

		internal virtual string GetName () { return m_Name; }
		internal virtual void SetName (string value) { m_Name = value; }

		internal static bool IsDead (Object o) {
			return o is null || o.m_Destroyed;
		}

		public static bool operator == (Object a, Object b) {
			bool aDead = IsDead(a);
			bool bDead = IsDead(b);
			if (aDead || bDead)
				return aDead && bDead;
			return ReferenceEquals(a, b);
		}

		public static bool operator != (Object a, Object b) {
			return !(a == b);
		}

		public static implicit operator bool (Object o) {
			return !IsDead(o);
		}

		public override bool Equals (object other) {
			if (other is null)
				return IsDead(this);
			Object o = other as Object;
			return o is not null && this == o;
		}

		public override int GetHashCode () {
			return base.GetHashCode();
		}

		/// <summary>
		/// Gives the short type name, as in "Player (GameObject)", while Unity prints the full one,
		/// as in "Player (UnityEngine.GameObject)".
		/// </summary>
		public override string ToString () {
			return name + " (" + GetType().Name + ")";
		}

		public static void Destroy (Object obj) {
			Destroy(obj, 0f);
		}

		public static void Destroy (Object obj, float t) {
			if (IsDead(obj))
				return;
			Host.ScheduleDestroy(obj, Time.time + t);
		}

		public static void DontDestroyOnLoad (Object target) {
			if (IsDead(target))
				return;
			GameObject go = target as GameObject;
			if (go is null && target is Component)
				go = ((Component)target).gameObject;
			if (go is not null)
				go.m_KeepOnLoad = true;
		}

		public static Object Instantiate (Object original) {
			if (IsDead(original))
				throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject go = original as GameObject;
			if (go is not null)
				return Host.CloneObject(go);
			Component comp = original as Component;
			if (comp is not null) {
				GameObject clone = Host.CloneObject(comp.gameObject);
				int index = comp.gameObject.m_Components.IndexOf(comp);
				return clone.m_Components[index];
			}
			Object copy = (Object)original.MemberwiseClone();
			copy.m_Name = original.name + "(Clone)";
			return copy;
		}

		// Every live object or component of the type in the scene, in creation order.
		public static Object[] FindSceneObjectsOfType (Type type) {
			List<Object> found = new List<Object>();
			foreach (GameObject go in Host.AllObjects) {
				if (type.IsInstanceOfType(go)) {
					found.Add(go);
					continue;
				}
				foreach (Component c in go.m_Components) {
					if (!c.m_Destroyed && type.IsInstanceOfType(c))
						found.Add(c);
				}
			}
			return found.ToArray();
		}
	}
}

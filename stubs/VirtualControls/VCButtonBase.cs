// Stand-in for the Virtual Controls on-screen button (VCButtonBase): found by the name of its object
// through GetInstance. Stand-in only: the host presses and releases it with SetPressed.
using UnityEngine;

public class VCButtonBase : MonoBehaviour {
	bool m_Pressed;

	public bool Pressed {
		get { return m_Pressed; }
	}

	// Stand-in only: holds the button down (true) or lets it go (false).
	public void SetPressed (bool pressed) {
		m_Pressed = pressed;
	}

	public static VCButtonBase GetInstance (string name) {
		return Named<VCButtonBase>(name);
	}

	// The first live T on an active object of that name, or null (the stick's GetInstance too).
	internal static T Named<T> (string name) where T : Component {
		return System.Array.Find(Object.FindSceneObjectsOfType(typeof(T)), found => ((T)found).gameObject.name == name) as T;
	}
}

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
		foreach (VCButtonBase button in Object.FindSceneObjectsOfType(typeof(VCButtonBase))) {
			if (button != null && button.gameObject.name == name)
				return button;
		}
		return null;
	}
}

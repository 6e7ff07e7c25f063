// Stand-in for the Virtual Controls on-screen analog stick (VCAnalogJoystickBase): found by the name
// of its object through GetInstance. Stand-in only: the host moves the stick with SetAxes.
using UnityEngine;

public class VCAnalogJoystickBase : MonoBehaviour {
	float m_AxisX;
	float m_AxisY;

	public float AxisX {
		get { return m_AxisX; }
	}

	public float AxisY {
		get { return m_AxisY; }
	}

	// Direction of the stick in degrees, counter-clockwise from the right (0 = right, 90 = up).
	public float AngleDegrees {
		get { return Mathf.Atan2(m_AxisY, m_AxisX) * 180f / Mathf.PI; }
	}

	// Stand-in only: pushes the stick to (x, y), each in -1..1 with y up.
	public void SetAxes (float x, float y) {
		m_AxisX = x;
		m_AxisY = y;
	}

	public static VCAnalogJoystickBase GetInstance (string name) {
		return VCButtonBase.Named<VCAnalogJoystickBase>(name);
	}
}

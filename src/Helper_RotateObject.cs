using UnityEngine;

/// <summary>
/// Spins its object around z every frame (the thrown stun grenade) until StopRotating is called.
/// </summary>
public class Helper_RotateObject : MonoBehaviour {
	// Degrees per second; negative turns clockwise.
	public float RotationSpeed = -720.0f;

	private bool m_Rotating = true;

	public void StopRotating () {
		m_Rotating = false;
	}

	private void Update () {
		if (m_Rotating) {
			transform.Rotate(0.0f, 0.0f, RotationSpeed * Time.deltaTime);
		}
	}
}

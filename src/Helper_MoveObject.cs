using UnityEngine;

/// <summary>
/// After StartMoving, slides its object by MoveOffset (local position) at Speed units per second
/// and stops there. Used once: the skip-round button waits below the screen and slides up into
/// view.
/// </summary>
public class Helper_MoveObject : MonoBehaviour {
	public Vector3 MoveOffset = new Vector3(0.0f, 120.0f, 0.0f);
	public float Speed = 240.0f;

	private bool m_Started;
	private bool m_Moving;
	private Vector3 m_Target;

	public void StartMoving () {
		// A second call would push the object past its place, so only the first one counts.
		if (m_Started) {
			return;
		}
		m_Started = true;
		m_Moving = true;
		m_Target = transform.localPosition + MoveOffset;
	}

	private void Update () {
		if (m_Moving) {
			transform.localPosition = Vector3.MoveTowards(transform.localPosition, m_Target, Speed * Time.deltaTime);
			if (transform.localPosition == m_Target) {
				transform.localPosition = m_Target;
				m_Moving = false;
			}
		}
	}
}

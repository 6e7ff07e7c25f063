using UnityEngine;

/// <summary>
/// Sits on a tk2d sprite that acts as a button. A click or tap on the object is latched and
/// WasButtonHit reports it once. The latch outlives the frame of the click by one frame, so a
/// caller polling from FixedUpdate does not miss it, but a click on a button nobody polls is not
/// reported much later.
/// </summary>
public class ClickableTK2DSpriteButton : MonoBehaviour {
	private bool m_WasHit;
	private int m_HitFrame;

	private void OnMouseUpAsButton () {
		m_WasHit = true;
		m_HitFrame = Time.frameCount;
	}

	public bool WasButtonHit () {
		bool hit = m_WasHit && Time.frameCount - m_HitFrame <= 1;
		m_WasHit = false;
		return hit;
	}
}

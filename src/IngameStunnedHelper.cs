/*
 * Fades the "Weapon_Stunned_Sprite" child out over one second once StartFadeOut is called, then
 * destroys its own GameObject.
 */
using UnityEngine;

public class IngameStunnedHelper : MonoBehaviour {
	private const float FADE_OUT_TIME = 1.0f;

	private float m_StartFadeOutTime;
	private tk2dSprite m_Sprite;

	private bool m_FadingOut;

	private void Start () {
		m_FadingOut = false;
		m_Sprite = gameObject.transform.FindChild ("Weapon_Stunned_Sprite").GetComponent<tk2dSprite>();
	}

	public void StartFadeOut () {
		m_StartFadeOutTime = Time.time;
		m_FadingOut = true;
	}

	private void Update () {
		if (m_FadingOut) {
			if (Time.time - m_StartFadeOutTime < FADE_OUT_TIME) {
				// Alpha falls linearly, for example to 0.75 a quarter second after the start.
				float fadeProgress = (Time.time-m_StartFadeOutTime) / FADE_OUT_TIME;
				m_Sprite.color = new Color(1.0f,1.0f,1.0f,1.0f-fadeProgress);
			} else {
				m_FadingOut = false;
				Destroy(this.gameObject);
			}
		}
	}
}

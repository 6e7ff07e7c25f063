/*
 * Plays the stun grenade's visual sequence on its own clock. For 0.9 seconds after Start, the same
 * length as the grenade flight in IngameBullet, the child rotation keeps running. After that, once
 * only, rotation stops, the grenade sprite turns transparent, and the explosion is shown and
 * played. When the animation ends, its sprite is hidden as well.
 */
using UnityEngine;

public class IngameGrenadeHelper : MonoBehaviour
{
    float m_StartTime;
    Helper_RotateObject m_Rotater;
    /// <summary>
    /// Set once 0.9 s has passed, so the switch to the explosion happens only a single time.
    /// </summary>
    bool m_Finished;
    tk2dSpriteAnimator m_Anim;


	void Start ()
    {
        m_StartTime = Time.time;
        m_Rotater = gameObject.GetComponentInChildren<Helper_RotateObject>();
        m_Finished = false;

        // Explosion animator taken from a named child; Start throws if that child is missing.
        m_Anim = transform.FindChild("IngameItem_StunGrenade_Explode").GetComponent<tk2dSpriteAnimator>();
	}
	
	void Update ()
    {
        if (!m_Finished)
        {
            float timer = Time.time - m_StartTime;
            if (timer < 0.9f)
            {
                float relativeTimer = timer / 0.9f;
                if (relativeTimer > 0.8f)
                {
                }
            }
            else
            {
                m_Finished = true;
                m_Rotater.StopRotating();
                transform.FindChild("IngameItem_StunGrenade_Sprite").GetComponent<tk2dSprite>().color = new Color(0f, 0f, 0f, 0f);

                m_Anim.Sprite.color = new Color(1f, 1f, 1f, 1f);
                m_Anim.Play();
            }
        }
        else
        {
            // After playback stops, the explosion sprite is hidden by zero alpha, and this repeats
            // on every later frame.
            if (!m_Anim.Playing)
            {
                m_Anim.Sprite.color = new Color(0f, 0f, 0f, 0f);
            }
        }
	}
}

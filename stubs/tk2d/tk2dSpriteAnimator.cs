// Stand-in for 2D Toolkit's tk2dSpriteAnimator: plays clips on the tk2dSprite of its object. A clip
// played runs for a fixed stand-in length of one second of Time.time, then Playing turns false.
// Host.Show describes it as `anim=<clip>` while a clip plays.
using UnityEngine;

public class tk2dSpriteAnimator : MonoBehaviour {
	// Stand-in length of every clip, in seconds.
	internal const float ClipLength = 1f;

	[SerializeField]
	tk2dSpriteAnimation m_Library;
	tk2dSpriteAnimationClip m_Clip;
	bool m_Playing;
	float m_EndTime;

	public tk2dSpriteAnimation Library {
		get { return m_Library; }
		set { m_Library = value; }
	}

	public tk2dBaseSprite Sprite {
		get {
			tk2dSprite sprite = gameObject.GetComponent<tk2dSprite>();
			if (sprite == null)
				sprite = gameObject.AddComponent<tk2dSprite>();
			return sprite;
		}
	}

	public bool Playing {
		get { return m_Playing && Time.time < m_EndTime; }
	}

	public tk2dSpriteAnimationClip GetClipByName (string name) {
		return new tk2dSpriteAnimationClip(name);
	}

	public void Play () {
		Play(m_Clip);
	}

	public void Play (tk2dSpriteAnimationClip clip) {
		m_Clip = clip;
		m_Playing = true;
		m_EndTime = Time.time + ClipLength;
	}

	public void Stop () {
		m_Playing = false;
	}

	internal override string Describe () {
		if (!Playing)
			return null;
		return "anim=" + (m_Clip == null ? "?" : m_Clip.name);
	}
}

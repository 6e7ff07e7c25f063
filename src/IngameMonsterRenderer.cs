/*
 * Drives the monster's tk2d sprite animation from the direction reported by an IngameMonster.
 * FindMonsterSprite must run first: it finds the scene object named "IngameMonsterSprite" and
 * caches its animator, which LoadSettingMonster and RenderMonsterState both use.
 * LoadSettingMonster swaps in the animation library for a setting and remembers that setting,
 * which in turn picks the sprite offset in UpdateSpriteLocalPosition. RenderMonsterState is meant
 * for every frame and only changes clip, flip and offset when the direction differs from the
 * previous call.
 */
using UnityEngine;

public class IngameMonsterRenderer  {
	/// <summary>
	/// Direction codes as returned by m_Monster.GetDirection(). Values 0 to 5 count as one side and
	/// 6 to 8 (the left-leaning ones) as the other; both the flip check and the mansion offset
	/// split on DIRECTION_DOWN.
	/// </summary>
	private const int DIRECTION_NONE = 0;
	private const int DIRECTION_UP = 1;
	private const int DIRECTION_UPRIGHT = 2;
	private const int DIRECTION_RIGHT = 3;
	private const int DIRECTION_DOWNRIGHT = 4;
	private const int DIRECTION_DOWN = 5;
	private const int DIRECTION_DOWNLEFT = 6;
	private const int DIRECTION_LEFT = 7;
	private const int DIRECTION_UPLEFT = 8;

	private IngameMonster m_Monster;

	private GameObject m_MonsterSpriteGameObject;
	private tk2dSpriteAnimator m_MonsterAnimatedSprite;

	/// <summary>
	/// Direction seen on the previous RenderMonsterState call, so clips restart only when the
	/// direction actually changes.
	/// </summary>
	private int m_LastFrameDirection;

	private int m_MonsterType;

	public IngameMonsterRenderer (IngameMonster accMonster) {
		m_Monster = accMonster;
		m_MonsterAnimatedSprite = null;
		m_LastFrameDirection = DIRECTION_NONE;
		// Until LoadSettingMonster picks another setting, sprite offsets use the lab values.
		m_MonsterType = GlobalDefines.SETTING_LAB;
	}

	public void FindMonsterSprite () {
		m_MonsterSpriteGameObject = GameObject.Find ("IngameMonsterSprite");
		m_MonsterAnimatedSprite = m_MonsterSpriteGameObject.GetComponent<tk2dSpriteAnimator> ();

		// Seeding from the current direction means the first RenderMonsterState sees no change and
		// keeps whatever clip is playing.
		m_LastFrameDirection = m_Monster.GetDirection ();
	}

	/// <summary>
	/// An unknown setting leaves both the library and m_MonsterType as they were, but still plays
	/// "Monster_Down" from the current library.
	/// </summary>
	public void LoadSettingMonster (int setting) {
		switch (setting) {
		case GlobalDefines.SETTING_FOREST:
			m_MonsterAnimatedSprite.Library = (tk2dSpriteAnimation)Resources.Load ("ForestMonster_SpriteAnimation", typeof(tk2dSpriteAnimation));
			m_MonsterType = GlobalDefines.SETTING_FOREST;
			break;
		case GlobalDefines.SETTING_LAB:
			m_MonsterAnimatedSprite.Library = (tk2dSpriteAnimation)Resources.Load ("LabMonster_SpriteAnimation", typeof(tk2dSpriteAnimation));
			m_MonsterType = GlobalDefines.SETTING_LAB;
			break;
		case GlobalDefines.SETTING_MANSION:
			m_MonsterAnimatedSprite.Library = (tk2dSpriteAnimation)Resources.Load ("MansionMonster_SpriteAnimation", typeof(tk2dSpriteAnimation));
			m_MonsterType = GlobalDefines.SETTING_MANSION;
			break;
		}

		m_MonsterAnimatedSprite.Play (m_MonsterAnimatedSprite.GetClipByName ("Monster_Down"));

		UpdateSpriteLocalPosition ();
	}

	/// <summary>
	/// Left-facing directions reuse the right-facing clips (down-left plays "Monster_Downright",
	/// left plays "Monster_Right", up-left plays "Monster_Upright") and are mirrored by FlipX
	/// below. A direction outside 0 to 8 selects no clip but still runs the flip and offset steps.
	/// </summary>
	public void RenderMonsterState () {
		if (m_LastFrameDirection != m_Monster.GetDirection ()) {
			switch (m_Monster.GetDirection()) {
			case DIRECTION_NONE:
				m_MonsterAnimatedSprite.Play (m_MonsterAnimatedSprite.GetClipByName ("Monster_Down"));
				break;
			case DIRECTION_UP:
				m_MonsterAnimatedSprite.Play (m_MonsterAnimatedSprite.GetClipByName ("Monster_Up"));
				break;
			case DIRECTION_UPRIGHT:
				m_MonsterAnimatedSprite.Play (m_MonsterAnimatedSprite.GetClipByName ("Monster_Upright"));
				break;
			case DIRECTION_RIGHT:
				m_MonsterAnimatedSprite.Play (m_MonsterAnimatedSprite.GetClipByName ("Monster_Right"));
				break;
			case DIRECTION_DOWNRIGHT:
				m_MonsterAnimatedSprite.Play (m_MonsterAnimatedSprite.GetClipByName ("Monster_Downright"));
				break;
			case DIRECTION_DOWN:
				m_MonsterAnimatedSprite.Play (m_MonsterAnimatedSprite.GetClipByName ("Monster_Down"));
				break;
			case DIRECTION_DOWNLEFT:
				m_MonsterAnimatedSprite.Play (m_MonsterAnimatedSprite.GetClipByName ("Monster_Downright"));
				break;
			case DIRECTION_LEFT:
				m_MonsterAnimatedSprite.Play (m_MonsterAnimatedSprite.GetClipByName ("Monster_Right"));
				break;
			case DIRECTION_UPLEFT:
				m_MonsterAnimatedSprite.Play (m_MonsterAnimatedSprite.GetClipByName ("Monster_Upright"));
				break;
			}
			// FlipX is toggled, not set, so it stays right only while every side change passes
			// through here. Example: RIGHT (3) to LEFT (7) toggles once; LEFT to UPLEFT (8) stays
			// on the same side and does not toggle.
			if (DirectionsAreOppositeFlipped(m_LastFrameDirection, m_Monster.GetDirection())) {
				m_MonsterAnimatedSprite.Sprite.FlipX = !m_MonsterAnimatedSprite.Sprite.FlipX;
			}
			m_MonsterAnimatedSprite.Play ();

			UpdateSpriteLocalPosition ();
		}
		// Stored after the comparison so the next call compares against this call's direction.
		m_LastFrameDirection = m_Monster.GetDirection();
	}

	/// <summary>
	/// Forest and lab use a fixed upward offset. For the mansion the x offset follows the same side
	/// split as the flip: directions 0 to 5, including DIRECTION_NONE, sit at -64 and 6 to 8 at
	/// +64.
	/// </summary>
	private void UpdateSpriteLocalPosition () {
		switch (m_MonsterType) {
		case GlobalDefines.SETTING_FOREST:
			m_MonsterSpriteGameObject.transform.localPosition = new Vector3(0.0f, 56.0f,
			                                                                0.0f);
			break;
		case GlobalDefines.SETTING_LAB:
			m_MonsterSpriteGameObject.transform.localPosition = new Vector3(0.0f, 87.0f,
			                                                                0.0f);
			break;
		case GlobalDefines.SETTING_MANSION:
			if (m_Monster.GetDirection () <= DIRECTION_DOWN) {
				m_MonsterSpriteGameObject.transform.localPosition = new Vector3(-64.0f, 
				                                                                46.0f,
				                                                                0.0f);
			} else {
				m_MonsterSpriteGameObject.transform.localPosition = new Vector3(64.0f, 
				                                                                46.0f,
				                                                                0.0f);
			}
			break;
		}
	}

	/// <summary>
	/// True when the two directions fall on different sides of DIRECTION_DOWN. Example: oldDir 5,
	/// newDir 6 gives true; oldDir 0, newDir 3 gives false.
	/// </summary>
	private bool DirectionsAreOppositeFlipped (int oldDir, int newDir) {
		if (oldDir <= DIRECTION_DOWN) {
			if (newDir > DIRECTION_DOWN) {
				return true;
			}
		} else {
			if (newDir <= DIRECTION_DOWN) {
				return true;
			}
		}
		return false;
	}
}

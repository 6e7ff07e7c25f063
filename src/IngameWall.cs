/*
 * Models one of four walls that close in on the arena, backed by a GameObject given through
 * SetAccordingGameObjects, which must come before any method touching the object.
 * ResetToStartPositionAndHold places the wall at its start and clears its move flags, StartMoving
 * arms end detection, and each Move call shifts the wall inward until UpdateMoveStatus sees it has
 * travelled past INGAME_WALL_MOVEMENT from the start. As an ICollidable it exposes a rectangle
 * around its position, and PushDirection gives the way it pushes.
 */
using UnityEngine;

public class IngameWall : ICollidable {
	/// <summary>
	/// The 1, 3, 5 and 7 codes match the cardinal directions used by the other direction constants
	/// in the game.
	/// </summary>
	private const int DIRECTION_UP = 1;
	private const int DIRECTION_RIGHT = 3;
	private const int DIRECTION_DOWN = 5;
	private const int DIRECTION_LEFT = 7;

	public const int TYPE_WALL_TOP = GlobalDefines.WALL_TYPE_UP;
	public const int TYPE_WALL_RIGHT = GlobalDefines.WALL_TYPE_RIGHT;
	public const int TYPE_WALL_BOTTOM = GlobalDefines.WALL_TYPE_DOWN;
	public const int TYPE_WALL_LEFT = GlobalDefines.WALL_TYPE_LEFT;

	private GameObject m_GameObject;
	private int m_WallType;

	private bool m_StartedMoving;
	private bool m_FinishedMoving;

	public IngameWall (int newWalltype) {
		m_WallType = newWalltype;
		m_GameObject = null;

		m_StartedMoving = false;
		m_FinishedMoving = false;
	}

	public int GetWallType () {
		return m_WallType;
	}

	public void SetAccordingGameObjects (GameObject accGameObject) {
		m_GameObject = accGameObject;
	}

	public GameObject GetAccordingGameObject () {
		return m_GameObject;
	}

	/// <summary>
	/// Besides choosing the sprite, the mansion and forest settings destroy up to four objects
	/// named "IngameWall_&lt;i&gt;_Animations"; the lab setting keeps them.
	/// </summary>
	public void SetGraphicsAccordingToSetting () {
		tk2dSprite wallSprite = m_GameObject.GetComponent<tk2dSprite> ();
		switch (IngameLogic.Instance.GetCurrentSetting()) {
		case GlobalDefines.SETTING_LAB:
			wallSprite.spriteId = wallSprite.GetSpriteIdByName("lab_wall");
			break;
		case GlobalDefines.SETTING_MANSION:
			wallSprite.spriteId = wallSprite.GetSpriteIdByName("mansion_wall");

			// delete the fire
			for(int i=0; i < 4; i++) {
				if (GameObject.Find("IngameWall_" + i + "_Animations") != null) {
					// destroy all inbetween stuff
					Object.Destroy (GameObject.Find ("IngameWall_" + i + "_Animations"));
				}
			}
			break;
		case GlobalDefines.SETTING_FOREST:
			wallSprite.spriteId = wallSprite.GetSpriteIdByName("forest_wall");

			// delete the animation
			for(int i=0; i < 4; i++) {
				if (GameObject.Find("IngameWall_" + i + "_Animations") != null) {
					// destroy all inbetween stuff
					Object.Destroy (GameObject.Find ("IngameWall_" + i + "_Animations"));
				}
			}
			break;
		}
	}

	/// <summary>
	/// An unknown wall type keeps its position but still has both flags cleared.
	/// </summary>
	public void ResetToStartPositionAndHold () {
		switch (m_WallType) {
		case GlobalDefines.WALL_TYPE_UP:
			m_GameObject.transform.position = GlobalDefines.INGAME_WALL_POSITION_UP;
			break;
		case GlobalDefines.WALL_TYPE_RIGHT:
			m_GameObject.transform.position = GlobalDefines.INGAME_WALL_POSITION_RIGHT;
			break;
		case GlobalDefines.WALL_TYPE_DOWN:
			m_GameObject.transform.position = GlobalDefines.INGAME_WALL_POSITION_DOWN;
			break;
		case GlobalDefines.WALL_TYPE_LEFT:
			m_GameObject.transform.position = GlobalDefines.INGAME_WALL_POSITION_LEFT;
			break;
		}
		m_StartedMoving = false;
		m_FinishedMoving = false;
	}

	public void StartMoving () {
		m_StartedMoving = true;
	}

	/// <summary>
	/// Once set, m_FinishedMoving stays set until ResetToStartPositionAndHold. The test is strict,
	/// so the wall halts only after passing the limit. Example: the top wall finishes once y drops
	/// below its start y minus INGAME_WALL_MOVEMENT_Y.
	/// </summary>
	public void UpdateMoveStatus () {
		if (m_StartedMoving && !m_FinishedMoving) {
			switch (m_WallType) {
			case GlobalDefines.WALL_TYPE_UP:
				if (m_GameObject.transform.position.y < (GlobalDefines.INGAME_WALL_POSITION_UP.y-GlobalDefines.INGAME_WALL_MOVEMENT_Y)) {
					m_FinishedMoving = true;
				}
				break;
			case GlobalDefines.WALL_TYPE_RIGHT:
				if (m_GameObject.transform.position.x < (GlobalDefines.INGAME_WALL_POSITION_RIGHT.x-GlobalDefines.INGAME_WALL_MOVEMENT_X)) {
					m_FinishedMoving = true;
				}
				break;
			case GlobalDefines.WALL_TYPE_DOWN:
				if (m_GameObject.transform.position.y > (GlobalDefines.INGAME_WALL_POSITION_DOWN.y+GlobalDefines.INGAME_WALL_MOVEMENT_Y)) {
					m_FinishedMoving = true;
				}
				break;
			case GlobalDefines.WALL_TYPE_LEFT:
				if (m_GameObject.transform.position.x > (GlobalDefines.INGAME_WALL_POSITION_LEFT.x+GlobalDefines.INGAME_WALL_MOVEMENT_X)) {
					m_FinishedMoving = true;
				}
				break;
			}
		}
	}

	/// <summary>
	/// Each wall pushes toward the arena centre; an unknown type gives 0.
	/// </summary>
	public int PushDirection () {
		switch (m_WallType) {
		case GlobalDefines.WALL_TYPE_UP:
			return DIRECTION_DOWN;
		case GlobalDefines.WALL_TYPE_RIGHT:
			return DIRECTION_LEFT;
		case GlobalDefines.WALL_TYPE_DOWN:
			return DIRECTION_UP;
		case GlobalDefines.WALL_TYPE_LEFT:
			return DIRECTION_RIGHT;
		}
		return 0;
	}

	/// <summary>
	/// m_StartedMoving is only checked inside UpdateMoveStatus, so Move shifts the wall even before
	/// StartMoving, but the end is only detected after it. Returns true when the wall moved on this
	/// call. Speed is 5 per unit of timeDelta vertically and 6 horizontally.
	/// </summary>
	public bool Move (float timeDelta) {
		UpdateMoveStatus ();
		if (!m_FinishedMoving) {
			float newX = 0.0f;
			float newY = 0.0f;
			switch (m_WallType) {
			case GlobalDefines.WALL_TYPE_UP:
				newY = m_GameObject.transform.position.y - 5.0f*timeDelta;
				m_GameObject.transform.position = new Vector3 (m_GameObject.transform.position.x,
			                                              newY, m_GameObject.transform.position.z);
				break;
			case GlobalDefines.WALL_TYPE_RIGHT:
				newX = m_GameObject.transform.position.x - 6.0f*timeDelta;
				m_GameObject.transform.position = new Vector3 (newX,
				                                               m_GameObject.transform.position.y, 
				                                               m_GameObject.transform.position.z);
				break;
			case GlobalDefines.WALL_TYPE_DOWN:
				newY = m_GameObject.transform.position.y + 5.0f*timeDelta;
				m_GameObject.transform.position = new Vector3 (m_GameObject.transform.position.x,
				                                               newY, m_GameObject.transform.position.z);
				break;
			case GlobalDefines.WALL_TYPE_LEFT:
				newX = m_GameObject.transform.position.x + 6.0f*timeDelta;
				m_GameObject.transform.position = new Vector3 (newX,
				                                               m_GameObject.transform.position.y, 
				                                               m_GameObject.transform.position.z);
				break;
			}
			return true;
		}
		return false;
	}

	/// <summary>
	/// A 336 by 1428 rectangle around the wall's position, lying along the wall; the top and bottom
	/// walls are also lowered by 16 and 20. Example: a right wall at x 1000 spans x 832 to 1168. An
	/// unknown type gets a 10 by 10 rectangle at the origin.
	/// </summary>
	public Rect CollisionRect {
		get {
			switch (m_WallType) {
			case GlobalDefines.WALL_TYPE_RIGHT:
			case GlobalDefines.WALL_TYPE_LEFT:
				return new Rect(m_GameObject.transform.position.x-168.0f,
				                m_GameObject.transform.position.y-714.0f,
				                336.0f,
				                1428.0f);
			case GlobalDefines.WALL_TYPE_UP:
				return new Rect(m_GameObject.transform.position.x-714.0f,
				                m_GameObject.transform.position.y-168.0f-16.0f,
				                1428.0f,
				                336.0f);
			case GlobalDefines.WALL_TYPE_DOWN:
				return new Rect(m_GameObject.transform.position.x-714.0f,
				                m_GameObject.transform.position.y-168.0f-20.0f,
				                1428.0f,
				                336.0f);
			}
			return new Rect (0.0f, 0.0f, 10.0f, 10.0f);
		}
	}
}

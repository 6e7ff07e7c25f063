/*
 * Moves one computer-driven monster around the arena. GetAIInput makes a new steering decision
 * only after a randomized time window has passed, and returns the last chosen direction on every
 * other call. The direction is either towards the nearest baited player within 550 units or a
 * random choice. MoveTowards and Push shift the attached GameObject and derive its z from its y,
 * and SaveCurrentPosition with RewindPosition let a caller undo a step. Both the constructor and
 * ResetForNextRound leave the GameObject null, so SetAccordingGameObject must run before any
 * method that touches the position.
 */
using System;
public class IngameMonster : ICollidable
{
	private UnityEngine.GameObject m_GameObject;
    private int m_Character;
    private UnityEngine.Vector3 m_SavedPosition;
    private int m_Direction;
	/// <summary>
	/// Time.time of the last steering decision; GetAIInput measures the current window from this
	/// value.
	/// </summary>
	private float m_AI_LastDirChange;
	/// <summary>
	/// Length in seconds of the current steering window. It starts at 1 and is then reseeded to
	/// 0.7–1.3 s, to 0.3–0.6 s while chasing bait, or to 1.5 s after a kill.
	/// </summary>
	private float m_AI_CurrentTimeToMoveInOneDirection;
    private IngameMonsterRenderer m_Renderer;
    public IngameMonster()
    {
        m_Character = -1;
        m_SavedPosition = UnityEngine.Vector2.zero;
        m_Direction = GameDefines.INPUT_DIR_NONE;
        m_AI_LastDirChange = 0;
        m_AI_CurrentTimeToMoveInOneDirection = 1;
        m_GameObject = null;
        m_Renderer = new IngameMonsterRenderer(this);
    }
    /// <summary>
    /// Restores the same values as the constructor and builds a new renderer, so a
    /// SetAccordingGameObject call has to follow.
    /// </summary>
    public void ResetForNextRound()
    {
        m_Character = -1;
        m_SavedPosition = UnityEngine.Vector2.zero;
        m_Direction = GameDefines.INPUT_DIR_NONE;
        m_AI_LastDirChange = 0;
        m_AI_CurrentTimeToMoveInOneDirection = 1;
        m_GameObject = null;
        m_Renderer = new IngameMonsterRenderer(this);
    }
    public void SetCharacter(int newCharacter)
    {
        m_Character = newCharacter;
    }
    public void SetAccordingGameObject(UnityEngine.GameObject accGameObject)
    {
        m_GameObject = accGameObject;
        m_Renderer.FindMonsterSprite();
    }
    public UnityEngine.GameObject GetAccordingGameObject()
    {
        return m_GameObject;
    }
    public void SetGraphicsAccordingToSetting()
    {
        m_Renderer.LoadSettingMonster(IngameLogic.Instance.GetCurrentSetting());
    }
    public int GetCharacter()
    {
        return m_Character;
    }
    /// <summary>
    /// Clears the direction and opens a 1.5 s window, so GetAIInput keeps the monster on
    /// INPUT_DIR_NONE until that window has passed.
    /// </summary>
    public void YouAreKillingOne()
    {
        m_AI_LastDirChange = UnityEngine.Time.time;
        m_AI_CurrentTimeToMoveInOneDirection = 1.5f;
        m_Direction = GameDefines.INPUT_DIR_NONE;
        
    }
	public IngameInputManager.InputPair GetAIInput()
	{
		IngameInputManager.InputPair inputs = new IngameInputManager.InputPair();
		
		// The comparison is strict: with a 1 s window and the last change at t=10, the next
		// decision comes on the first call after t=11.
		if ((UnityEngine.Time.time - m_AI_LastDirChange) > GetTimeToMoveInOneDirection())
		{
			// AI change
			m_AI_LastDirChange = UnityEngine.Time.time;
			// The normal window is drawn first, and the bait branch may replace it with a shorter
			// one so that a chasing monster re-aims more often.
			ReseedTimeToMoveInOneDirection();
			
			int baitedPlayer = SeeingBaitNearby();
			
			if (baitedPlayer != -1)
			{
				// The target direction comes from the two world positions, including z, and is
				// recomputed on each decision as the baited player moves.
				ReseedTimeToMoveInOneDirectionWhileCatchingBait();
				// see bait
				m_Direction = GlobalDefines.GetDirectionTowards (m_GameObject.transform.position, IngameLogic.Instance.GetPlayer(baitedPlayer).GetAccordingGameObject().transform.position);
			}
			else
			{
				// no bait
				
				// randomly change direction
				
				if (UnityEngine.Random.value > 0.45f)
				{
					// Overall, 45% of decisions keep the current direction, 13.75% (0.55 × 0.25)
					// take the opposite branch and 41.25% pick a random value; the int Range(0, 9)
					// excludes 9, so it yields 0 to 8.
					if (UnityEngine.Random.value > 0.75f)
					{
						// opposite
						m_Direction = GlobalDefines.GetOppositeDirection (m_Direction);
						if (m_Direction < GameDefines.INPUT_DIR_NORTH_WEST)
						{
							m_Direction += 1;
						}
						else
						{
							m_Direction = GameDefines.INPUT_DIR_NONE;
						}
					}
					else
					{
						// random
						m_Direction = UnityEngine.Random.Range (0, 9);
					}
					
				}
				
			}
			
		}
		
		
		// The field is returned even when no decision was made, so between decisions the monster
		// keeps heading the same way.
		inputs.Direction = m_Direction;
		
		return inputs;
	}
	
	/// <summary>
	/// Returns the index of the nearest baited player closer than 550 units in the x/y plane, or -1
	/// when nobody is baited or every baited player is farther away.
	/// </summary>
	private int SeeingBaitNearby()
	{
		if(IngameLogic.Instance.IsThereABaitedPlayer())
		{
			float distance = 550.0f;
			int baitedPlayer = -1;
			// Only player slots 0 to 3 are scanned.
			for (int i = 0; i < 4; i++)
			{
				if (IngameLogic.Instance.GetPlayer (i).IsBaited ())
				{
					float calcDistance = UnityEngine.Vector2.Distance ((UnityEngine.Vector2)m_GameObject.transform.position, (UnityEngine.Vector2)IngameLogic.Instance.GetPlayer (i).GetAccordingGameObject().transform.position);
					// Because the test is strict, a tie in distance keeps the lower index; a
					// player exactly 550 away is never chosen.
					if (distance > calcDistance)
					{
						distance = calcDistance;
						baitedPlayer = i;
					}
				}
			}
			return baitedPlayer;
		}
		
		return -1;
	}
    
    public void Update()
    {
        m_Renderer.RenderMonsterState();
    }
    private float GetTimeToMoveInOneDirection()
    {
        return m_AI_CurrentTimeToMoveInOneDirection;
    }
    private void ReseedTimeToMoveInOneDirection()
    {
        m_AI_CurrentTimeToMoveInOneDirection = UnityEngine.Random.Range(0.7f, 1.3f);
    }
	private void ReseedTimeToMoveInOneDirectionWhileCatchingBait()
	{
		m_AI_CurrentTimeToMoveInOneDirection = UnityEngine.Random.Range(0.3f, 0.6f);
		
	}
    public void SetDirection(int newDirection)
    {
        m_Direction = newDirection;
    }
    public int GetDirection()
    {
        return m_Direction;
    }
    /// <summary>
    /// Stores the full position, z included, so RewindPosition restores depth as well. Before any
    /// save, the stored value is the zero vector.
    /// </summary>
    public void SaveCurrentPosition()
    {
        m_SavedPosition = new UnityEngine.Vector3(m_GameObject.transform.position.x, m_GameObject.transform.position.y, m_GameObject.transform.position.z);
    }
    public void RewindPosition()
    {
        m_GameObject.transform.position = m_SavedPosition;
    }
    /// <summary>
    /// Speeds are 322 units/s vertically (70 × 2.3 × 2) and 384 horizontally; diagonals use 0.8 of
    /// each, 307.2 and 257.6. Any direction outside the eight cases leaves the position unchanged.
    /// </summary>
    public void MoveTowards(int direction, float timeDelta)
    {
        float xPos = 0;
        float yPos = 0;
        switch (direction)
        {
            // up
            case GameDefines.INPUT_DIR_NORTH:
                yPos = m_GameObject.transform.position.y + (70 * 2.3f * 2) * timeDelta;
                m_GameObject.transform.position = new UnityEngine.Vector3(m_GameObject.transform.position.x, yPos, GetZPosition(yPos));
                break;
            // up right
            case GameDefines.INPUT_DIR_NORTH_EAST:
                xPos = m_GameObject.transform.position.x + 307.2f * timeDelta;
                yPos = m_GameObject.transform.position.y + 257.6f * timeDelta;
                m_GameObject.transform.position = new UnityEngine.Vector3(xPos, yPos, GetZPosition(yPos));
                break;
            // right
            case GameDefines.INPUT_DIR_EAST:
                xPos = m_GameObject.transform.position.x + 384f * timeDelta;
                m_GameObject.transform.position = new UnityEngine.Vector3(xPos, m_GameObject.transform.position.y, GetZPosition(m_GameObject.transform.position.y));
                break;
            // down right
            case GameDefines.INPUT_DIR_SOUTH_EAST:
                xPos = m_GameObject.transform.position.x + 307.2f * timeDelta;
                yPos = m_GameObject.transform.position.y - 257.6f * timeDelta;
                m_GameObject.transform.position = new UnityEngine.Vector3(xPos, yPos, GetZPosition(yPos));
                break;
            // down
            case GameDefines.INPUT_DIR_SOUTH:
                yPos = m_GameObject.transform.position.y - (70 * 2.3f * 2) * timeDelta;
                m_GameObject.transform.position = new UnityEngine.Vector3(m_GameObject.transform.position.x, yPos, GetZPosition(yPos));
                break;
            // down left
            case GameDefines.INPUT_DIR_SOUTH_WEST:
                xPos = m_GameObject.transform.position.x - 307.2f * timeDelta;
                yPos = m_GameObject.transform.position.y - 257.6f * timeDelta;
                m_GameObject.transform.position = new UnityEngine.Vector3(xPos, yPos, GetZPosition(yPos));
                break;
            // left
            case GameDefines.INPUT_DIR_WEST:
                xPos = m_GameObject.transform.position.x - 384f * timeDelta;
                m_GameObject.transform.position = new UnityEngine.Vector3(xPos, m_GameObject.transform.position.y, GetZPosition(m_GameObject.transform.position.y));
                break;
            // up left
            case GameDefines.INPUT_DIR_NORTH_WEST:
                xPos = m_GameObject.transform.position.x - 307.2f * timeDelta;
                yPos = m_GameObject.transform.position.y + 257.6f * timeDelta;
                m_GameObject.transform.position = new UnityEngine.Vector3(xPos, yPos, GetZPosition(yPos));
                break;
        }
    }
    /// <summary>
    /// The push is applied at once, with no scaling by frame time, and z is recomputed from the new
    /// y.
    /// </summary>
    public void Push(UnityEngine.Vector2 pushVector)
    {
        float yPos = m_GameObject.transform.position.y + pushVector.y;
        m_GameObject.transform.position = new UnityEngine.Vector3(m_GameObject.transform.position.x + pushVector.x, yPos, GetZPosition(yPos));
    }
    /// <summary>
    /// Depth grows linearly with y: y = 360 gives z = 360 / 720 × 10 = 5. Any y at or below 0 gives
    /// 0.
    /// </summary>
    private float GetZPosition(float yPos)
    {
        if (yPos <= 0)
        {
            return 0;
        }
        return (yPos / (16 * 45)) * 10;
    }

    /// <summary>
    /// A 108 × 160 box centred on the object's position: 54 units either side horizontally and 80
    /// above and below.
    /// </summary>
    public UnityEngine.Rect CollisionRect
    {
        get
        {
            return new UnityEngine.Rect(m_GameObject.transform.position.x - 54, m_GameObject.transform.position.y - 80, 108, 80 * 2);
        }
    }
    
    
}

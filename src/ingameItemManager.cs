/// <summary>
/// Runs one collectible item through a timed cycle. It waits a random time hidden, then appears at
/// a free spot with a random type while fading in and rising. It stays until CollectItem is called,
/// then fades out and goes back to waiting with a shorter wait range. The constructor leaves the
/// state at NONE, which Update ignores. ResetForNextRound starts the cycle but clears the
/// GameObject reference, so SetAccordingGameObject must follow it before Update reaches the spawn
/// step. Push and CollisionRect let other code move the item and test overlaps against its 80 by 64
/// box.
/// </summary>
public class IngameItemManager : ICollidable
{
	/// <summary>
	/// The cycle runs NOT_SHOWN, FADING_IN, SHOWN, FADING_OUT, then back to NOT_SHOWN. NONE is only
	/// the state before the first reset.
	/// </summary>
	private const int ITEM_STATE_NONE			= 0;
	private const int ITEM_STATE_NOT_SHOWN 	    = 100;
	private const int ITEM_STATE_FADING_IN  	= 200;
	private const int ITEM_STATE_SHOWN 	    	= 300;
	private const int ITEM_STATE_FADING_OUT 	= 400;
	
	/// <summary>
	/// Fade durations in seconds, compared against UnityEngine.Time.time differences.
	/// </summary>
	private const float TIME_TO_FADE_IN_ITEMS  = 0.6f;
	private const float TIME_TO_FADE_OUT_ITEMS = 0.15f;

	/// <summary>
	/// Random wait ranges in seconds: 4 to 7 before the round's first item, and 2 to 6 before each
	/// later one.
	/// </summary>
	private const float MINIMUM_WAITING_TIME_FIRST_ITEM		= 4f;
	private const float MAXIMUM_WAITING_TIME_FIRST_ITEM		= 7f;
	private const float MINIMUM_WAITING_TIME_UPCOMING_ITEMS	= 2f;
	private const float MAXIMUM_WAITING_TIME_UPCOMING_ITEMS	= 6f;
	
	private UnityEngine.GameObject m_GameObject;	
	private tk2dSprite m_ItemSprite;
	private tk2dSpriteAnimator m_BorderAnimSprite;
	private int m_ItemType;
	
	private UnityEngine.Vector3 m_ItemSpriteLocalStartPos;
	/// <summary>
	/// How far the icon rises above its per-type start position over the fade-in.
	/// </summary>
	private float m_ItemSpriteYMovement;
	
	private float m_TimestampLastStateChange;
	/// <summary>
	/// The hidden wait drawn by GetNewTimeSpan, measured from m_TimestampLastStateChange.
	/// </summary>
	private float m_CurrentTimeSpanWithoutItem;
	
	/// <summary>
	/// Counts items that finished fading out this round; 0 selects the first-item wait range.
	/// </summary>
	private int m_NumberOfUsedItems;
	
	/// <summary>
	/// Set when poison fog is chosen, so GetRandomNewItemType offers it at most once per round.
	/// </summary>
	private bool m_ThereIsAMonster;
	
	private int m_ItemState;
	
	public IngameItemManager()
	{
		m_ItemType = 0;
		m_GameObject = null;
		m_TimestampLastStateChange = 0f;
		m_CurrentTimeSpanWithoutItem = 0f;
		m_NumberOfUsedItems = 0;
		
		m_ItemState = ITEM_STATE_NONE;
		
		m_ItemSprite = null;
		
		m_ItemSpriteLocalStartPos = UnityEngine.Vector3.zero;
		m_ItemSpriteYMovement = 0f;
		
		m_BorderAnimSprite = null;
		
		m_ThereIsAMonster = false;
	}
	
	
	public void ResetForNextRound()
	{
		m_ItemType = 0;
		m_GameObject = null;
		m_ItemSprite = null;
		m_BorderAnimSprite = null;
		m_TimestampLastStateChange = UnityEngine.Time.time;
		m_NumberOfUsedItems = 0;
		m_ItemState = ITEM_STATE_NOT_SHOWN;
		
		m_ItemSpriteLocalStartPos = UnityEngine.Vector3.zero;
		m_ItemSpriteYMovement = 0f;
		
		// m_NumberOfUsedItems is 0 here, so the first wait is drawn from 4 to 7 seconds.
		m_CurrentTimeSpanWithoutItem = GetNewTimeSpan(m_NumberOfUsedItems);
		
		m_ThereIsAMonster = false;
	}
	
	
	public void SetAccordingGameObject(UnityEngine.GameObject accGameObject)
	{
		m_GameObject = accGameObject;
		
		// Expects children named "IngameItem_Item" and "IngameItem_Border"; if either is missing,
		// the GetComponent call throws.
		m_ItemSprite = m_GameObject.transform.FindChild("IngameItem_Item").GetComponent<tk2dSprite>();
		
		m_BorderAnimSprite = m_GameObject.transform.FindChild("IngameItem_Border").GetComponent<tk2dSpriteAnimator>();
		
		// Parks the item far off-screen at (-1000, -1000) and makes it fully transparent until the
		// wait ends.
		m_GameObject.transform.position = new UnityEngine.Vector3(-1000f, -1000f, 0f);
		SetItemShowState(0f, false);
	}
	
	
	public UnityEngine.GameObject GetAccordingGameObject()
	{
		return m_GameObject;
	}
	
	
	public int GetItemType()
	{
		return m_ItemType;
	}
	
	
	public void Update()
	{
		switch(m_ItemState)
		{
			case ITEM_STATE_NOT_SHOWN:
				
				// For example, with a 5.2 second span the item spawns on the first Update more
				// than 5.2 seconds after the last state change.
				if(UnityEngine.Time.time - m_TimestampLastStateChange > m_CurrentTimeSpanWithoutItem)
				{
					// get item type
					m_ItemType = GetRandomNewItemType();
					
					// get position
					UnityEngine.Vector2 vecNewPos = GetFreePosition();
					// The z value comes from the y value through GetZPosition, so an item placed
					// higher gets a larger z.
					m_GameObject.transform.position = new UnityEngine.Vector3(vecNewPos.x, vecNewPos.y, GetZPosition(vecNewPos.y));
					
					// set item image and state
					LoadCurrentItem();
					SetItemShowState(0f, false);
					
					m_ItemState = ITEM_STATE_FADING_IN;
					m_TimestampLastStateChange = UnityEngine.Time.time;
				}
				break;
				
			case ITEM_STATE_FADING_IN:
				
				if(UnityEngine.Time.time - m_TimestampLastStateChange > TIME_TO_FADE_IN_ITEMS)
				{
					SetItemShowState(1f, true);
					
					m_ItemState = ITEM_STATE_SHOWN;
					m_TimestampLastStateChange = UnityEngine.Time.time;
				}
				else
				{
					// The fraction drives both alpha and rise. At 0.3 seconds into the 0.6 second
					// fade, alpha is 0.5, and a bait icon (movement 16) sits 8 units above its
					// start.
					SetItemShowState((UnityEngine.Time.time - m_TimestampLastStateChange) / TIME_TO_FADE_IN_ITEMS, true);
				}
				break;
				
			case ITEM_STATE_SHOWN:
				
				break;
			
			case ITEM_STATE_FADING_OUT:
				
				if(UnityEngine.Time.time - m_TimestampLastStateChange > TIME_TO_FADE_OUT_ITEMS)
				{
					SetItemShowState(0f, false);
					m_GameObject.transform.position = new UnityEngine.Vector3(-1000f, -1000f, 0f);
					
					m_ItemState = ITEM_STATE_NOT_SHOWN;
					m_TimestampLastStateChange = UnityEngine.Time.time;
					// The pre-increment counts this item before drawing, so every wait after the
					// first uses the 2 to 6 second range.
					m_CurrentTimeSpanWithoutItem = GetNewTimeSpan(++m_NumberOfUsedItems);
				}
				else
				{
					// Alpha falls from 1 toward 0 over 0.15 seconds; with fadingIn false the icon
					// stays at its fully raised height.
					SetItemShowState(1f - (UnityEngine.Time.time - m_TimestampLastStateChange) / TIME_TO_FADE_OUT_ITEMS, false);
				}
				
				break;
		}
	}
	
	
	/// <summary>
	/// Succeeds only while fully shown. During fade-in it returns false even though IsOnMap already
	/// reports true.
	/// </summary>
	public bool CollectItem()
	{
		if(m_ItemState == ITEM_STATE_SHOWN)
		{
			m_ItemState = ITEM_STATE_FADING_OUT;
			m_TimestampLastStateChange = UnityEngine.Time.time;
			
			return true;
		}
		
		return false;
	}
	
	
	public bool IsOnMap()
	{
		return (m_ItemState == ITEM_STATE_SHOWN || m_ItemState == ITEM_STATE_FADING_IN);
	}
	
	
	// Private functions
	private float GetNewTimeSpan(int itemNumber)
	{
		if(itemNumber == 0)
			return UnityEngine.Random.Range(MINIMUM_WAITING_TIME_FIRST_ITEM, MAXIMUM_WAITING_TIME_FIRST_ITEM);
	
		return UnityEngine.Random.Range(MINIMUM_WAITING_TIME_UPCOMING_ITEMS, MAXIMUM_WAITING_TIME_UPCOMING_ITEMS);
	}
	
	
	/// <summary>
	/// Draws types until one is acceptable; integer Random.Range excludes the upper bound, so
	/// PROPERTY_MAX is never drawn. Poison fog is accepted once per round. Grenade and eagle eye
	/// are accepted only with exactly one local player, so with more players they are never
	/// returned. The loop ends only when an acceptable type is drawn.
	/// </summary>
	private int GetRandomNewItemType()
	{
		bool itemFound = false;
		int returnValue = 0;
		
		while(!itemFound)
		{
			returnValue = UnityEngine.Random.Range(GameDefines.ING_ITEM_TYPE_PROPERTY_GRENADE, GameDefines.ING_ITEM_TYPE_PROPERTY_MAX);
			
			switch(returnValue)
			{
				case GameDefines.ING_ITEM_TYPE_PROPERTY_POISON_FOG:
					if(m_ThereIsAMonster == false)
					{
						m_ThereIsAMonster = true;
						itemFound = true;
					}
					else
					{
						returnValue = GameDefines.ING_ITEM_TYPE_PROPERTY_GRENADE;
						continue;
					}
					break;
					
				case GameDefines.ING_ITEM_TYPE_PROPERTY_GRENADE:
				case GameDefines.ING_ITEM_TYPE_PROPERTY_EAGLE_EYE:
					
					if(IngameLogic.Instance.GetNumberOfLocalPlayers() == 1)
						itemFound = true;
					else
					{
						returnValue = GameDefines.ING_ITEM_TYPE_PROPERTY_GRENADE;
						continue;
					}
					break;
					
				default:
					
					itemFound = true;
					break;
			}
		}
		return returnValue;
	}
	
	
	private UnityEngine.Vector2 GetFreePosition()
	{
		return IngameLogic.Instance.GetFreePosition();
	}
	
	
	private void LoadCurrentItem()
	{
		switch(m_ItemType)
		{
			case GameDefines.ING_ITEM_TYPE_PROPERTY_BAIT:
				m_ItemSprite.spriteId = m_ItemSprite.GetSpriteIdByName("Powerup BAIT ICON");
				m_ItemSprite.transform.localPosition = new UnityEngine.Vector3(0f, 26f, -0.1f);
				m_ItemSpriteYMovement = 16f;
				// Each border tint keeps the sprite's current alpha so the fade level set by
				// SetItemShowState is not disturbed.
				m_BorderAnimSprite.Sprite.color = new UnityEngine.Color(1f, 0.55f, 0.29f, m_BorderAnimSprite.Sprite.color.a);
				break;
				
			case GameDefines.ING_ITEM_TYPE_PROPERTY_ICE_CANNON:
				m_ItemSprite.spriteId = m_ItemSprite.GetSpriteIdByName("Powerup ICE CANNON ICON");
				m_ItemSprite.transform.localPosition = new UnityEngine.Vector3(-1f, 20f, -0.1f);
				m_ItemSpriteYMovement = 17f;
				m_BorderAnimSprite.Sprite.color = new UnityEngine.Color(.4870f, .57f, 1f, m_BorderAnimSprite.Sprite.color.a);
				break;
				
			case GameDefines.ING_ITEM_TYPE_PROPERTY_MONSTER_SPAWN:
				m_ItemSprite.spriteId = m_ItemSprite.GetSpriteIdByName("Powerup CROSSHAIR ICON");
				m_ItemSprite.transform.localPosition = new UnityEngine.Vector3(0f, 20f, -0.1f);
				m_ItemSpriteYMovement = 14f;
				m_BorderAnimSprite.Sprite.color = new UnityEngine.Color(.92f, .38f, .44f, m_BorderAnimSprite.Sprite.color.a);
				break;
				
			case GameDefines.ING_ITEM_TYPE_PROPERTY_POISON_FOG:
				m_ItemSprite.spriteId = m_ItemSprite.GetSpriteIdByName("Powerup POTION SPRITER");
				m_ItemSprite.transform.localPosition = new UnityEngine.Vector3(0f, 29f, -0.1f);
				m_ItemSpriteYMovement = 19f;
				m_BorderAnimSprite.Sprite.color = new UnityEngine.Color(.325f, .651f, .31f, m_BorderAnimSprite.Sprite.color.a);
				break;
				
			case GameDefines.ING_ITEM_TYPE_PROPERTY_GRENADE:
				m_ItemSprite.spriteId = m_ItemSprite.GetSpriteIdByName("Powerup stun grenade icon");
				m_ItemSprite.transform.localPosition = new UnityEngine.Vector3(3f, 17f, -0.1f);
				m_ItemSpriteYMovement = 19f;
				m_BorderAnimSprite.Sprite.color = new UnityEngine.Color(.333f, 0f, .4f, m_BorderAnimSprite.Sprite.color.a);
				break;
				
			case GameDefines.ING_ITEM_TYPE_PROPERTY_GRAVE_DIGGER:
				m_ItemSprite.spriteId = m_ItemSprite.GetSpriteIdByName("Powerup FIST ICON");
				m_ItemSprite.transform.localPosition = new UnityEngine.Vector3(-2f, 13f, -0.1f);
				m_ItemSpriteYMovement = 16f;
				m_BorderAnimSprite.Sprite.color = new UnityEngine.Color(.65f, .121f, .121f, m_BorderAnimSprite.Sprite.color.a);
				break;
				
			case GameDefines.ING_ITEM_TYPE_PROPERTY_EAGLE_EYE:
				m_ItemSprite.spriteId = m_ItemSprite.GetSpriteIdByName("Powerup TORCH ICON");
				m_ItemSprite.transform.localPosition = new UnityEngine.Vector3(0f, 25f, -0.1f);
				m_ItemSpriteYMovement = 18f;
				m_BorderAnimSprite.Sprite.color = new UnityEngine.Color(.86f, .68f, .18f, m_BorderAnimSprite.Sprite.color.a);
				break;
		}
		
		// Captured after the per-type offset so that SetItemShowState raises the icon from this
		// type's own base position.
		m_ItemSpriteLocalStartPos = m_ItemSprite.transform.localPosition;
	}
	
	
	/// <summary>
	/// Uses percentageDone (0 to 1) directly as the alpha of every tk2dSprite and animator sprite
	/// under the item. While fading in, the icon is raised by percentageDone times
	/// m_ItemSpriteYMovement. Otherwise it is held at the full rise.
	/// </summary>
	private void SetItemShowState(float percentageDone, bool fadingIn)
	{
		tk2dSprite[] spritesToAlter = m_GameObject.GetComponentsInChildren<tk2dSprite>();
		
		foreach(tk2dSprite singleSprite in spritesToAlter)
		{
			singleSprite.color = new UnityEngine.Color(singleSprite.color.r, singleSprite.color.g, singleSprite.color.b, percentageDone);
		}
		
		tk2dSpriteAnimator[] animSpritesToAlter = m_GameObject.GetComponentsInChildren<tk2dSpriteAnimator>();
		
		foreach(tk2dSpriteAnimator singleAnimSprite in animSpritesToAlter)
		{
			singleAnimSprite.Sprite.color = new UnityEngine.Color(singleAnimSprite.Sprite.color.r, singleAnimSprite.Sprite.color.g, singleAnimSprite.Sprite.color.b, percentageDone);
		}
		
		if(fadingIn)
		{
			m_ItemSprite.transform.localPosition = new UnityEngine.Vector3(m_ItemSpriteLocalStartPos.x, m_ItemSpriteLocalStartPos.y + percentageDone * m_ItemSpriteYMovement, m_ItemSpriteLocalStartPos.z);
		}
		else
		{
			m_ItemSprite.transform.localPosition = new UnityEngine.Vector3(m_ItemSpriteLocalStartPos.x, m_ItemSpriteLocalStartPos.y + m_ItemSpriteYMovement, m_ItemSpriteLocalStartPos.z);
		}
	}
	
	
	/// <summary>
	/// Shifts the item by the vector and recomputes z from the new y, so its z ordering follows the
	/// move.
	/// </summary>
	public void Push(UnityEngine.Vector2 pushVector)
	{	
		float itemYPos = m_GameObject.transform.position.y + pushVector.y;
		
		m_GameObject.transform.position = new UnityEngine.Vector3(m_GameObject.transform.position.x + pushVector.x, itemYPos, GetZPosition(itemYPos));
	}
	
	private float GetZPosition(float yPos)
	{
		if(yPos <= 0f)
			return 0f;
		
		// Linear in y: y 720 gives z 10 and y 360 gives z 5; anything at or below 0 gives 0.
		return yPos / 720f * 10f;
	}
	
	public UnityEngine.Rect CollisionRect
	{
		// The 80 by 64 box is centred on the item's position: its corner is 40 units left of and
		// 32 units below that point.
		get { return new UnityEngine.Rect(m_GameObject.transform.position.x - 40f, m_GameObject.transform.position.y - 32f, 80f, 64f); }
	}
}

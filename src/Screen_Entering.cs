/*
 * Shows the level intro screen. Start picks the music and background sprite from the current level
 * setting, removes the leaderboard and moves the player panel when feature 5000 is off, and fills
 * name bubbles for local players. Update then waits until more than 3 seconds have passed and the
 * game reports itself initialized before loading the in-game scene.
 */
using UnityEngine;

public class Screen_Entering : MonoBehaviour
{
	tk2dSprite m_Background;
	
	/// <summary>
	/// Time.time at Start; Update measures the minimum 3-second display from it.
	/// </summary>
	float m_ScreenStartTime;

    public void Start()
	{			
		m_ScreenStartTime = Time.time;
			
		m_Background = GameObject.Find("EnteringSceneBackground").GetComponent<tk2dSprite>();
		
        // Settings other than LAB, MANSION and FOREST start no new music.
        switch( IngameLogic.Instance.GetCurrentSetting() )
        {
            case (int) LevelSetting.LAB:
                SoundManager.Instance.PlayMusic("Lab");
            break;

            case (int) LevelSetting.MANSION:
                SoundManager.Instance.PlayMusic("Mansion");
            break;
            
            case (int) LevelSetting.FOREST:
                SoundManager.Instance.PlayMusic("Forest");
            break;
            
            default: break;
        }		
        
        if( !GameManager.Instance.IsFeatureEnabledOnCurrentPlatform(5000) )
        {
            Destroy( GameObject.Find("Leaderboard") );
            GameObject.Find("EnteringScenePlayers").transform.position = new Vector3(788f,244f,0f);
        }
        
		GameManager.Instance.ChangeFontsIfJapanese(false);		
		
		RefreshTexts();
		RefreshGraphics();
    }

    public void Update()
	{
        // Both conditions must hold, so a slow initialization keeps the screen up past 3 seconds;
        // the return skips any further work this frame.
        if( ( Time.time - m_ScreenStartTime) > 3f && IngameLogic.Instance.IsGameInitialized() )
		{			
			GameManager.Instance.LoadNextScene((int)Constants.GAMESTATE.INGAME);
			return;
		}			
	}
		
	void OnGUI()
	{	
	}

    public void ActivateControllerMenu(bool activated)
    {
        Debug.Log("Nothing to do here");
    }
    
	void RefreshTexts()
	{
	}
	
	/// <summary>
	/// Settings other than the three listed keep whatever sprite the background already has.
	/// </summary>
	void RefreshGraphics()
	{	
        switch( IngameLogic.Instance.GetCurrentSetting() )
        {
        case (int) LevelSetting.LAB:
        m_Background.spriteId = m_Background.GetSpriteIdByName("GlassworkLab_Loading_bg");
        break;
                        
        case (int) LevelSetting.MANSION:
        m_Background.spriteId = m_Background.GetSpriteIdByName("MartianMansion_Loading_bg");
        break;
        
        case (int) LevelSetting.FOREST:
        m_Background.spriteId = m_Background.GetSpriteIdByName("ToxicForest_Loading_bg");
        break;
        
        default: break;
        }
        
        // Hide all four bubbles first. Only local players' bubbles are shown again, and in the
        // network mode none are.
        for(int i=0;i<4;++i)
        {
            GameObject.Find("EnteringScenePlayer"+(i+1)+"_Bubble").renderer.enabled = false;
            GameObject.Find("EnteringScenePlayer"+(i+1)+"_BubbleText").renderer.enabled = false;
        }
        if( IngameLogic.Instance.GetCurrentGameMode() != IngameConstants.GAMEMODE_WIFI_MULTIPLAYER )
        {
            // Bubbles are found by character, not by player slot: a local player 0 with character
            // 2 uses EnteringScenePlayer3_Bubble and shows that player's name.
            for( int i=0;i<IngameLogic.Instance.GetNumberOfLocalPlayers();++i )
            {
                GameObject.Find("EnteringScenePlayer"+(IngameLogic.Instance.GetPlayer(i).GetCharacter()+1)+"_Bubble").renderer.enabled = true;
                GameObject.Find("EnteringScenePlayer"+(IngameLogic.Instance.GetPlayer(i).GetCharacter()+1)+"_BubbleText").renderer.enabled = true;
                
                tk2dTextMesh bubbleTextMesh = GameObject.Find("EnteringScenePlayer"+(IngameLogic.Instance.GetPlayer(i).GetCharacter()+1)+"_BubbleText").GetComponent<tk2dTextMesh>();
                bubbleTextMesh.text = IngameLogic.Instance.GetNameFromPlayer(i);
                // Commit rebuilds the text mesh so the new name is displayed.
                bubbleTextMesh.Commit();
            }
        }
	}
}

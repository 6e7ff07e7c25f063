/*
 * Runs a rules screen that explains the controls before a match. Start finds its scene objects by
 * name, starts a network connection when in WiFi multiplayer, restyles the buttons when menus use
 * controller input, and then fills texts, the control-scheme image and the checkboxes through the
 * three Refresh methods. Each frame, Update waits for the room to fill in WiFi multiplayer, then
 * reads controller keys or the touch checkboxes. Continue stores player one's input type and loads
 * the weapons scene, and back loads the main menu. m_ChosenFirstWay carries the checkbox choice
 * from the click handlers to RefreshMenuBulletpoints and the continue handler.
 */
using UnityEngine;

public class Screen_Rules : MonoBehaviour 
{
	/// <summary>
	/// Found by name in Start. Update polls WasButtonHit on both every frame, so Start must have
	/// run before the first Update.
	/// </summary>
	private ClickableTK2DSpriteButton 	m_ContinueButton;
	private ClickableTK2DSpriteButton 	m_BackButton;
	
	/// <summary>
	/// RefreshMenuTexts fills these with localized strings and commits each one after setting its
	/// text.
	/// </summary>
	private tk2dTextMesh				m_Bullet01Text;
	private tk2dTextMesh				m_Bullet02Text;
	private tk2dTextMesh				m_Bullet03Text;
	private tk2dTextMesh				m_Bullet04Text;
	private tk2dTextMesh				m_HeaderText;
	private tk2dTextMesh				m_ContinueButtonText;
	private tk2dTextMesh				m_BackButtonText;
	
	/// <summary>
	/// RefreshMenuGraphics picks this sprite's image by build platform. It is hidden in the mobile
	/// single-player case.
	/// </summary>
	private tk2dSprite					m_ControlScheme;
	
	/// <summary>
	/// True selects touch input and false selects the virtual controller. Start and
	/// ActivateControllerMenu reset it to true. RefreshMenuBulletpoints and the continue handler
	/// read it.
	/// </summary>
	private bool 						m_ChosenFirstWay;
	/// <summary>
	/// These and the four button fields below are assigned only when ShowMobileSelection is true,
	/// so on other setups they stay null.
	/// </summary>
	private tk2dSprite					m_FirstButtonSprite;
	private tk2dSprite					m_SecondButtonSprite;
	
	private ClickableTK2DSpriteButton	m_MobileFirstButtonBox;
	private ClickableTK2DSpriteButton 	m_MobileSecondButtonBox;
	
	private ClickableTK2DSpriteButton	m_MobileFirstButton;
	private ClickableTK2DSpriteButton 	m_MobileSecondButton;
	
	
	/// <summary>
	/// Unity calls this once, before the first Update.
	/// </summary>
	public void Start () 
	{
		
		
		// A connection starts only in WiFi multiplayer while disconnected, so an existing
		// connection is kept.
		if ( IngameLogic.Instance.GetCurrentGameMode() == IngameConstants.GAMEMODE_WIFI_MULTIPLAYER && PhotonNetwork.connectionState == ConnectionState.Disconnected )
		{
			Debug.Log("Instantiate Random Connector");
			PhotonNetwork.ConnectUsingSettings("1");
			GameObject.Find("PhotonGameObject").GetComponent<PhotonMessageHelper>().Connect();
		}
		
		
		
		// GameObject.Find returns null for missing or inactive objects. Each of these names must
		// therefore be an active object in the scene, or the GetComponent call throws a
		// NullReferenceException.
		m_ContinueButton 	= GameObject.Find("RulesMenu_ContinueButtonSprite").GetComponent<ClickableTK2DSpriteButton>();
		m_BackButton		= GameObject.Find("RulesMenu_BackButtonSprite").GetComponent<ClickableTK2DSpriteButton>();
		m_Bullet01Text		= GameObject.Find("Bullet01Text").GetComponent<tk2dTextMesh>();
		m_Bullet02Text		= GameObject.Find("Bullet02Text").GetComponent<tk2dTextMesh>();
		m_Bullet03Text		= GameObject.Find("Bullet03Text").GetComponent<tk2dTextMesh>();
		m_Bullet04Text		= GameObject.Find("Bullet04Text").GetComponent<tk2dTextMesh>();
		
		m_HeaderText		= GameObject.Find("Rules_Header").GetComponent<tk2dTextMesh>();
		m_ContinueButtonText= GameObject.Find("RulesMenu_ContinueButton").GetComponent<tk2dTextMesh>();
		m_BackButtonText	= GameObject.Find("RulesMenu_BackButton").GetComponent<tk2dTextMesh>();
		
		
		m_ControlScheme 	= GameObject.Find("RulesControlScheme").GetComponent<tk2dSprite>();
		
		
		// With controller input, a button-glyph prefab is parented under each label at local x
		// -40, to the left of the text. The label is then anchored MiddleLeft and halved in scale.
		// On OUYA the prefab keeps its own sprite. Tolex gets its own sprite enlarged 1.8 times,
		// and every other platform gets the generic sprite.
		if ( GameManager.Instance.UseMenuControllerInput() )
		{
			// The cast assumes the prefab reference holds a GameObject.
			GameObject BackButton = (GameObject)Instantiate( GameManager.Instance.OUYA_BackBtn );
		    BackButton.transform.parent 			= m_BackButtonText.transform;
			BackButton.transform.localPosition 		= new Vector3( -40,0,-0.1f );
			if ( GameManager.Instance.CURRENT_BUILDPLATFORM != GlobalDefines.OUYA )
			{
				if ( GameManager.Instance.CURRENT_BUILDPLATFORM == GlobalDefines.TOLEX )
				{
					BackButton.GetComponent<tk2dSprite>().spriteId 		= BackButton.GetComponent<tk2dSprite>().GetSpriteIdByName("Tolex_CTRL_Back");
					// The sprite's current scale is multiplied, so a scale of (1,1,1) becomes
					// (1.8,1.8,1.8).
					BackButton.GetComponent<tk2dSprite>().scale = BackButton.GetComponent<tk2dSprite>().scale * 1.8f;
				}
				else 
				{
					BackButton.GetComponent<tk2dSprite>().spriteId 		= BackButton.GetComponent<tk2dSprite>().GetSpriteIdByName("Generic_CTRL_Back");
				}
			}
			m_BackButtonText.anchor 				= TextAnchor.MiddleLeft;
			m_BackButtonText.scale 					= new Vector3(0.5f,0.5f,1f);
			
			m_BackButton.transform.localPosition 	= new Vector3(34,0,1);
			m_BackButtonText.transform.localPosition= new Vector3(-1032,4,0);
			
			GameObject NextButton = (GameObject)Instantiate( GameManager.Instance.OUYA_ConfirmBtn );
		    NextButton.transform.parent 			= m_ContinueButtonText.transform;
			NextButton.transform.localPosition 		= new Vector3( -40,0,-0.1f );
			if ( GameManager.Instance.CURRENT_BUILDPLATFORM != GlobalDefines.OUYA )
			{
				if ( GameManager.Instance.CURRENT_BUILDPLATFORM == GlobalDefines.TOLEX )
				{
					NextButton.GetComponent<tk2dSprite>().spriteId 		= NextButton.GetComponent<tk2dSprite>().GetSpriteIdByName("Tolex_CTRL_OK");
					NextButton.GetComponent<tk2dSprite>().scale = NextButton.GetComponent<tk2dSprite>().scale * 1.8f;
				}
				else 
				{
					NextButton.GetComponent<tk2dSprite>().spriteId 		= NextButton.GetComponent<tk2dSprite>().GetSpriteIdByName("Generic_CTRL_OK");
				}
			}
			m_ContinueButtonText.anchor 			= TextAnchor.MiddleLeft;
			m_ContinueButtonText.scale 				= new Vector3(0.5f,0.5f,1f);
			
			m_ContinueButton.transform.localPosition= new Vector3(36,0,1);
			m_ContinueButtonText.transform.localPosition= new Vector3(-32,4,0);
		}
		
		// Touch is preselected before RefreshMenuBulletpoints draws the checkboxes, so the touch
		// entry starts as the full one.
		m_ChosenFirstWay = true;
		GameManager.Instance.ChangeFontsIfJapanese(false);
		// RefreshMenuGraphics runs before RefreshMenuBulletpoints and the lookups below.
		// ShowMobileSelection is true in exactly the case where RefreshMenuGraphics instantiates
		// MobileInputSelectGUI: a mobile platform, no controller menu input and not local
		// multiplayer.
		RefreshMenuTexts();
		RefreshMenuGraphics();
		RefreshMenuBulletpoints();
		
		// These lookups use Find, so the chooser's checkbox and label objects must exist by name
		// at this point.
		if ( ShowMobileSelection() )
		{
			m_FirstButtonSprite 	= GameObject.Find("RulesMobileChoose_Touch_Checkbox").GetComponent<tk2dSprite>();
			m_SecondButtonSprite 	= GameObject.Find("RulesMobileChoose_VC_Checkbox").GetComponent<tk2dSprite>();
			
			m_MobileFirstButtonBox 	= GameObject.Find("RulesMobileChoose_Touch_Checkbox").GetComponent<ClickableTK2DSpriteButton>();
			m_MobileSecondButtonBox 	= GameObject.Find("RulesMobileChoose_VC_Checkbox").GetComponent<ClickableTK2DSpriteButton>();
			
			m_MobileFirstButton 	= GameObject.Find("RulesMobileChoose_Touch").GetComponent<ClickableTK2DSpriteButton>();
			m_MobileSecondButton	= GameObject.Find("RulesMobileChoose_VC").GetComponent<ClickableTK2DSpriteButton>();
		}
	}
	
	
	/// <summary>
	/// Repeats Start's setup without the network connect and the font change. It first removes any
	/// existing chooser clone found by name.
	/// </summary>
	public void ActivateControllerMenu( bool activated )
	{
		Debug.Log("ACTIVATIING CONROLLER MENU");
		
		// Destroy is deferred until the end of the frame. The old clone's child objects can
		// therefore still be found by name during the rest of this call.
		if ( GameObject.Find("RulesMobileChoose(Clone)") != null )
		{
			Destroy( GameObject.Find("RulesMobileChoose(Clone)") );
		}
		
		
		
		if ( GameManager.Instance.UseMenuControllerInput() )
		{
			GameObject BackButton = (GameObject)Instantiate( GameManager.Instance.OUYA_BackBtn );
		    BackButton.transform.parent 			= m_BackButtonText.transform;
			BackButton.transform.localPosition 		= new Vector3( -40,0,-0.1f );
			
			if ( GameManager.Instance.CURRENT_BUILDPLATFORM != GlobalDefines.OUYA )
			{
				if ( GameManager.Instance.CURRENT_BUILDPLATFORM == GlobalDefines.TOLEX )
				{
					BackButton.GetComponent<tk2dSprite>().spriteId 		= BackButton.GetComponent<tk2dSprite>().GetSpriteIdByName("Tolex_CTRL_Back");
					BackButton.GetComponent<tk2dSprite>().scale = BackButton.GetComponent<tk2dSprite>().scale * 1.8f;
				}
				else 
				{
					BackButton.GetComponent<tk2dSprite>().spriteId 		= BackButton.GetComponent<tk2dSprite>().GetSpriteIdByName("Generic_CTRL_Back");
				}
			}
			m_BackButtonText.anchor 				= TextAnchor.MiddleLeft;
			m_BackButtonText.scale 					= new Vector3(0.5f,0.5f,1f);
			
			m_BackButton.transform.localPosition 	= new Vector3(34,0,1);
			m_BackButtonText.transform.localPosition= new Vector3(-1032,4,0);
			
			GameObject NextButton = (GameObject)Instantiate( GameManager.Instance.OUYA_ConfirmBtn );
		    NextButton.transform.parent 			= m_ContinueButtonText.transform;
			NextButton.transform.localPosition 		= new Vector3( -40,0,-0.1f );
			if ( GameManager.Instance.CURRENT_BUILDPLATFORM != GlobalDefines.OUYA )
			{
				if ( GameManager.Instance.CURRENT_BUILDPLATFORM == GlobalDefines.TOLEX )
				{
					NextButton.GetComponent<tk2dSprite>().spriteId 		= NextButton.GetComponent<tk2dSprite>().GetSpriteIdByName("Tolex_CTRL_OK");
					NextButton.GetComponent<tk2dSprite>().scale = NextButton.GetComponent<tk2dSprite>().scale * 1.8f;
				}
				else 
				{
					NextButton.GetComponent<tk2dSprite>().spriteId 		= NextButton.GetComponent<tk2dSprite>().GetSpriteIdByName("Generic_CTRL_OK");
				}
			}
			m_ContinueButtonText.anchor 			= TextAnchor.MiddleLeft;
			m_ContinueButtonText.scale 				= new Vector3(0.5f,0.5f,1f);
			
			m_ContinueButton.transform.localPosition= new Vector3(36,0,1);
			m_ContinueButtonText.transform.localPosition= new Vector3(-32,4,0);
		}
		
		// Resets the choice to touch before the checkboxes are redrawn.
		m_ChosenFirstWay = true;
		
		RefreshMenuTexts();
		RefreshMenuGraphics();
		RefreshMenuBulletpoints();
		
		if ( ShowMobileSelection() )
		{
			m_FirstButtonSprite 	= GameObject.Find("RulesMobileChoose_Touch_Checkbox").GetComponent<tk2dSprite>();
			m_SecondButtonSprite 	= GameObject.Find("RulesMobileChoose_VC_Checkbox").GetComponent<tk2dSprite>();
			
			m_MobileFirstButtonBox 	= GameObject.Find("RulesMobileChoose_Touch_Checkbox").GetComponent<ClickableTK2DSpriteButton>();
			m_MobileSecondButtonBox 	= GameObject.Find("RulesMobileChoose_VC_Checkbox").GetComponent<ClickableTK2DSpriteButton>();
			
			m_MobileFirstButton 	= GameObject.Find("RulesMobileChoose_Touch").GetComponent<ClickableTK2DSpriteButton>();
			m_MobileSecondButton	= GameObject.Find("RulesMobileChoose_VC").GetComponent<ClickableTK2DSpriteButton>();
		}
		
	}
	
	
	
	
	/// <summary>
	/// Returns true only for the Android and iOS free and full builds, and only when the game is
	/// not in local multiplayer and menus do not use controller input. The two early checks win
	/// over the platform, so an iOS_FULL build with controller input returns false.
	/// </summary>
	public bool ShowMobileSelection()
	{
		if ( IngameLogic.Instance.GetCurrentGameMode() == IngameConstants.GAMEMODE_LOCAL_MULTIPLAYER )
		{
			return false;
		}
		if ( GameManager.Instance.UseMenuControllerInput() )
		{
			return false;
		}
		
		// In the mobile versions, we need to make the user decide which control scheme he wants to have
		return 	( GameManager.Instance.CURRENT_BUILDPLATFORM == (int)Constants.BUILD_PLATFORM.ANDROID_FREE ) ||
				( GameManager.Instance.CURRENT_BUILDPLATFORM == (int)Constants.BUILD_PLATFORM.ANDROID_FULL ) ||
				( GameManager.Instance.CURRENT_BUILDPLATFORM == (int)Constants.BUILD_PLATFORM.iOS_FREE ) ||
				( GameManager.Instance.CURRENT_BUILDPLATFORM == (int)Constants.BUILD_PLATFORM.iOS_FULL );
	}
	
	
	
	// Update is called once per frame
	public void Update () 
	{
		// When INCLUDE_PHOTON is false, this whole block is skipped and input is handled at once,
		// even in WiFi mode.
		if ( GameManager.Instance.INCLUDE_PHOTON && IngameLogic.Instance.GetCurrentGameMode() == IngameConstants.GAMEMODE_WIFI_MULTIPLAYER )
		{
			// Nothing below runs until the room has been joined, so neither continue nor back
			// responds while connecting. Other modes start no connection here and do not wait.
			if (PhotonNetwork.connectionStateDetailed != PeerState.Joined)
			{
				Debug.Log("Waiting for Connection");
				return;
			}
	
			// After the room is joined, these logs run on every frame.
			Debug.Log(PhotonNetwork.playerList.Length + " players in this room.");
			
			Debug.Log("The players are:");
			
			foreach (PhotonPlayer p in PhotonNetwork.otherPlayers)
			{
				Debug.Log(p.ID.ToString());
			}
			
			
			
			// If there is only 1 player, we are waiting for at least 2 players!
			if ( PhotonNetwork.playerList.Length < 2 )
			{
				Debug.Log("Waiting for Players");
				return;
			}
			
		}
		
		// These flags record controller and keyboard presses so that they share the continue and
		// back handling with the on-screen buttons below.
		bool buttonClick = false;
		bool backClick = false;
		if ( GameManager.Instance.UseMenuControllerInput() )
		{
			// Only controller 0 is read. Return and Escape count only when menus use controller
			// input.
			if ( InputHelper.Instance.ControllerButtonAccept(0) || Input.GetKeyDown(KeyCode.Return) )
			{
				buttonClick = true;
			}
			if ( InputHelper.Instance.ControllerButtonBack(0) || Input.GetKeyDown(KeyCode.Escape) )
			{
				backClick = true;
			}
		}
		else
		{
			// Both the checkbox and its label are clickable. The touch check runs first, so if
			// touch and VC are both hit in the same frame, VC ends up selected because it is
			// checked last.
			if ( ShowMobileSelection() )
			{
				if ( GameObject.Find("RulesMobileChoose_Touch_Checkbox").GetComponent<ClickableTK2DSpriteButton>().WasButtonHit() 
					|| GameObject.Find("RulesMobileChoose_Touch").GetComponent<ClickableTK2DSpriteButton>().WasButtonHit() )
				{
					m_ChosenFirstWay = true;
					RefreshMenuBulletpoints();
				}
				if ( GameObject.Find("RulesMobileChoose_VC_Checkbox").GetComponent<ClickableTK2DSpriteButton>().WasButtonHit() 
					|| GameObject.Find("RulesMobileChoose_VC").GetComponent<ClickableTK2DSpriteButton>().WasButtonHit() )
				{
					m_ChosenFirstWay = false;
					RefreshMenuBulletpoints();
				}
			}
		}
		// Continue and back are checked separately. If both fire in one frame, LoadNextScene runs
		// for the weapons scene and then for the main menu.
		if ( m_ContinueButton.WasButtonHit() || buttonClick)
		{
			// The input type is set only when the chooser is shown. On other setups, player one's
			// input type is left unchanged.
			if ( ShowMobileSelection() )
			{
				if ( m_ChosenFirstWay )
				{
					IngameLogic.Instance.SetPlayerOneInputtype( GameDefines.INPUT_TYPE_TOUCH );
				}
				else
				{
					IngameLogic.Instance.SetPlayerOneInputtype( GameDefines.INPUT_TYPE_VIRTUAL_CONTROLLER_01 );
				}
			}
			
			GameManager.Instance.LoadNextScene( (int)Constants.GAMESTATE.WEAPONS );
		}
		
		if ( m_BackButton.WasButtonHit() || backClick )
		{
			GameManager.Instance.LoadNextScene( (int)Constants.GAMESTATE.MAINMENU );
		}
		
	}
	
	
	
	void OnGUI()
	{
		// Unity's immediate-mode GUI is redrawn every frame. Until the room is joined, it shows
		// only the detailed connection state. After that, it lists the players, and while fewer
		// than two are in the room it shows the waiting message. In mode 2200 this matches the gate
		// in Update.
		if ( GameManager.Instance.INCLUDE_PHOTON )
		{
			if (PhotonNetwork.connectionStateDetailed != PeerState.Joined)
			{
				// The area is 10 pixels from the top-left corner, a quarter of the screen wide and
				// 100 pixels shorter than the screen. A 1920x1080 screen gives a 480x980 area.
				GUILayout.BeginArea(new Rect(10, 10, Screen.width / 4, Screen.height - 100));
				
				// contentColor applies to the GUI controls drawn after it in this call, so the
				// labels are drawn in black.
				GUI.contentColor = Color.black;
				GUILayout.Label( PhotonNetwork.connectionStateDetailed.ToString() );
				
				GUILayout.EndArea();
				return;
			}
			
			// Start building the GUI
			
			GUILayout.BeginArea(new Rect(10, 10, Screen.width / 4, Screen.height - 100));
			
			GUI.contentColor = Color.black;
				
			GUILayout.Label("Your (random) name: " + PhotonNetwork.playerName);

			// playerList includes the local player, while otherPlayers below lists only the
			// others.
			GUILayout.Label(PhotonNetwork.playerList.Length + " players in this room.");
			
			GUILayout.Label("The others are:");
			foreach (PhotonPlayer p in PhotonNetwork.otherPlayers)
			{
				GUILayout.Label(p.ID.ToString());
			}

			if (PhotonNetwork.playerList.Length < 2)
			{
				GUILayout.Label("Waiting for another player to let you start the game");
			}
			
			GUILayout.EndArea();
		}
	}
	
	/// <summary>
	/// Each assignment is followed by Commit, so the text mesh is rebuilt with the new localized
	/// string.
	/// </summary>
	void RefreshMenuTexts()
	{
		m_Bullet01Text.text	= GameManager.Instance.GetLokaElement("DescriptionLine01");
		m_Bullet01Text.Commit();
		
		m_Bullet02Text.text = GameManager.Instance.GetLokaElement("DescriptionLine02");
		m_Bullet02Text.Commit();
		
		m_Bullet03Text.text = GameManager.Instance.GetLokaElement("DescriptionLine03");
		m_Bullet03Text.Commit();
		
		m_Bullet04Text.text = GameManager.Instance.GetLokaElement("DescriptionLine04");
		m_Bullet04Text.Commit();
		
		m_HeaderText.text 	= GameManager.Instance.GetLokaElement("ResultsHowTo");
		m_HeaderText.Commit();
		
		m_ContinueButtonText.text 	= GameManager.Instance.GetLokaElement("DescriptionContinue");
		m_ContinueButtonText.Commit();
		
		m_BackButtonText.text 	= GameManager.Instance.GetLokaElement("DescriptionBack");
		m_BackButtonText.Commit();
		
		// The action and move labels are looked up in both branches, so they must exist on every
		// platform. On Tolex they get localized text, and both move labels share the same key.
		// Elsewhere they are set to an empty string.
		if ( GameManager.Instance.CURRENT_BUILDPLATFORM == GlobalDefines.TOLEX )
		{
			GameObject.Find("RulesAction_Text").GetComponent<tk2dTextMesh>().text 	= GameManager.Instance.GetLokaElement("DescriptionSingleAction");
			GameObject.Find("RulesAction_Text").GetComponent<tk2dTextMesh>().Commit();
			
			GameObject.Find("RulesMove_Text_01").GetComponent<tk2dTextMesh>().text 	= GameManager.Instance.GetLokaElement("DescriptionSingleWalk");
			GameObject.Find("RulesMove_Text_01").GetComponent<tk2dTextMesh>().Commit();
			
			GameObject.Find("RulesMove_Text_02").GetComponent<tk2dTextMesh>().text 	= GameManager.Instance.GetLokaElement("DescriptionSingleWalk");
			GameObject.Find("RulesMove_Text_02").GetComponent<tk2dTextMesh>().Commit();
		}
		else
		{
			GameObject.Find("RulesAction_Text").GetComponent<tk2dTextMesh>().text 	= string.Empty;
			GameObject.Find("RulesAction_Text").GetComponent<tk2dTextMesh>().Commit();
			
			GameObject.Find("RulesMove_Text_01").GetComponent<tk2dTextMesh>().text 	= string.Empty;
			GameObject.Find("RulesMove_Text_01").GetComponent<tk2dTextMesh>().Commit();
			
			GameObject.Find("RulesMove_Text_02").GetComponent<tk2dTextMesh>().text 	= string.Empty;
			GameObject.Find("RulesMove_Text_02").GetComponent<tk2dTextMesh>().Commit();
		}
	}
	

	/// <summary>
	/// Does nothing unless the chooser is shown. Otherwise the selected entry gets the full
	/// checkbox and the other the empty one, so exactly one of the two is full.
	/// </summary>
	void RefreshMenuBulletpoints()
	{
		if ( ShowMobileSelection() )
		{
			if ( m_ChosenFirstWay )
			{
				GameObject.Find("RulesMobileChoose_Touch_Checkbox").GetComponent<tk2dSprite>().spriteId 
					= GameObject.Find("RulesMobileChoose_Touch_Checkbox").GetComponent<tk2dSprite>().GetSpriteIdByName("Checkbox_full");
				GameObject.Find("RulesMobileChoose_VC_Checkbox").GetComponent<tk2dSprite>().spriteId 
					= GameObject.Find("RulesMobileChoose_VC_Checkbox").GetComponent<tk2dSprite>().GetSpriteIdByName("Checkbox_empty");
			}
			else
			{
				GameObject.Find("RulesMobileChoose_Touch_Checkbox").GetComponent<tk2dSprite>().spriteId 
					= GameObject.Find("RulesMobileChoose_Touch_Checkbox").GetComponent<tk2dSprite>().GetSpriteIdByName("Checkbox_empty");
				GameObject.Find("RulesMobileChoose_VC_Checkbox").GetComponent<tk2dSprite>().spriteId 
					= GameObject.Find("RulesMobileChoose_VC_Checkbox").GetComponent<tk2dSprite>().GetSpriteIdByName("Checkbox_full");
			}
		}
	}
	
	/// <summary>
	/// The renderer is enabled first, so a sprite hidden by an earlier call comes back before the
	/// platform decides. Platforms not listed in the switch keep the sprite's current image.
	/// </summary>
	void RefreshMenuGraphics()
	{
		m_ControlScheme.gameObject.renderer.enabled = true;
		switch( GameManager.Instance.CURRENT_BUILDPLATFORM )
		{
			case (int)Constants.BUILD_PLATFORM.ANDROID_FREE:
			case (int)Constants.BUILD_PLATFORM.ANDROID_FULL:
			case (int)Constants.BUILD_PLATFORM.iOS_FREE:
			case (int)Constants.BUILD_PLATFORM.iOS_FULL:
				// Mobile builds using controller input show the OUYA image.
				if ( GameManager.Instance.UseMenuControllerInput() )
				{
					Debug.LogWarning("TODO: ADD GENERIC CONROLLER IMAGE HERE!");
					m_ControlScheme.spriteId = m_ControlScheme.GetSpriteIdByName("HowToControl_OUYA");
					Debug.LogWarning("ALSO CHECK IF SINGLE PLAYER OR MULTIPLAYER, AND IF MORE THAN 1 CONTROLLER ATTACHED!");
				}
				else
				{
					// Local multiplayer on mobile shows the multiplayer image. Any other mode
					// hides the image and instantiates the mobile input chooser prefab.
					if ( IngameLogic.Instance.GetCurrentGameMode() == IngameConstants.GAMEMODE_LOCAL_MULTIPLAYER )
					{
						m_ControlScheme.spriteId = m_ControlScheme.GetSpriteIdByName("HowToControl_Mobile_Multi");
					}
					else
					{
						m_ControlScheme.gameObject.renderer.enabled = false;
						Instantiate( GameManager.Instance.MobileInputSelectGUI );
					}
				}
			break;
			case (int)Constants.BUILD_PLATFORM.OUYA:
				m_ControlScheme.spriteId = m_ControlScheme.GetSpriteIdByName("HowToControl_OUYA");
			break;
			case (int)Constants.BUILD_PLATFORM.GAMESTICK:
				m_ControlScheme.spriteId = m_ControlScheme.GetSpriteIdByName("HowToControl_GameStick");
			break;
			case (int)Constants.BUILD_PLATFORM.AMAZON_CONSOLE:
				m_ControlScheme.spriteId = m_ControlScheme.GetSpriteIdByName("HowToControl_Amazon");
			break;
			case (int)Constants.BUILD_PLATFORM.PC_ONE:
			case (int)Constants.BUILD_PLATFORM.PC_TWO:
				// PC builds pick the multiplayer or single-player image from the game mode.
				if ( IngameLogic.Instance.GetCurrentGameMode() == IngameConstants.GAMEMODE_LOCAL_MULTIPLAYER )
				{
					m_ControlScheme.spriteId = m_ControlScheme.GetSpriteIdByName("HowToControl_PC_Multi");
				}
				else
				{
					m_ControlScheme.spriteId = m_ControlScheme.GetSpriteIdByName("HowToControl_PC_Single");
				}
			break;
			case (int)Constants.BUILD_PLATFORM.PS3:
				m_ControlScheme.spriteId = m_ControlScheme.GetSpriteIdByName("HowToControl_PS3");
			break;
		}
	}
	
}

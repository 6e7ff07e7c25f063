/*
 * Drives a main menu scene. Start looks up buttons, text meshes, overlays and the settings popup
 * by scene object name. It fills their texts from the localization lookup and sets visibility from
 * the build platform and the enabled features. Each frame, Update reads mouse hits on the sprite
 * buttons and, in controller mode, the result of UpdateControllerInput, which moves a menu cursor
 * (0–2) or a popup cursor (0–1) and reports an accept press. Single player and local multiplayer
 * open a settings popup for rounds to win and local player count; confirming it stores them in
 * IngameLogic and loads the rules state, while the network entry loads that state directly. The
 * m_PopUpIngameSettingsShown flag splits all input handling between the menu and the popup.
 */
using UnityEngine;



public class Screen_MainMenu : MonoBehaviour
{
    //TK2D Sprites which are shown in the scene
    private ClickableTK2DSpriteButton m_StartSinglePlayerButton;
    private ClickableTK2DSpriteButton m_StartLocalMultiplayerButton;
    private ClickableTK2DSpriteButton m_StartWiFiMultiplayerButton;
    private ClickableTK2DSpriteButton m_DonationButton;
    /// <summary>
    /// Popup buttons: back closes the popup and confirm starts the game. The first arrow pair edits
    /// the selected row in controller mode but always the rounds row in mouse mode. The second pair
    /// edits the player count and is used only in mouse mode.
    /// </summary>
    private ClickableTK2DSpriteButton m_PopUpBackButton;
    private ClickableTK2DSpriteButton m_PopUpConfirmButton;
    private ClickableTK2DSpriteButton m_PopUpLeftArrowButton;
    private ClickableTK2DSpriteButton m_PopUpRightArrowButton;
    /// <summary>
    /// Second arrow pair. It is hidden in controller mode, because there the first pair and the
    /// d-pad act on whichever popup row is selected.
    /// </summary>
    private ClickableTK2DSpriteButton m_PopUpLeftArrow2Button;
    private ClickableTK2DSpriteButton m_PopUpRightArrow2Button;

    //TextMeshes
    private tk2dTextMesh m_StartSinglePlayerText;
    /// <summary>
    /// Main menu labels, localized in RefreshMenuTexts. The single player and local multiplayer
    /// labels are also measured by UpdateControllerInputGraphics to place the right cursor.
    /// </summary>
    private tk2dTextMesh m_StartLocalMultiplayerText;
    private tk2dTextMesh m_StartWiFiMultiplayerText;

    /// <summary>
    /// Number texts of the popup. Any path that changes m_PopUpIngameSettingsRoundToWin or
    /// m_PopUpIngameSettingsNumberOfPlayers must rewrite and Commit these. RefreshMenuTexts,
    /// ShowIngameSettingsPopUp, RefreshSettingsPopUp and UpdateControllerInputGraphics all do so.
    /// </summary>
    private tk2dTextMesh m_PopUpRoundsNumberText;
    private tk2dTextMesh m_PopUpPlayersNumberText;
    private tk2dTextMesh m_PopUpHeaderText;
    private tk2dTextMesh m_PopUpRoundsText;
    private tk2dTextMesh m_PopUpPlayersText;
    private tk2dTextMesh m_ContinueButtonText;
    private tk2dTextMesh m_BackButtonText;

    //Controller Graphics
    private GameObject m_CtrlNavigatorL;
    /// <summary>
    /// Cursor sprites drawn left and right of the selected main menu entry.
    /// UpdateControllerInputGraphics positions them, and RefreshMenuGraphics shows them only in
    /// controller mode.
    /// </summary>
    private GameObject m_CtrlNavigatorR;

    //Menu Navigation
    private int m_CurrentChosenMenuPoint;
    /// <summary>
    /// Selected popup row: 0 is rounds to win, 1 is number of players; it is reset to 0 whenever
    /// the popup opens or closes. The main menu cursor runs 0 single player, 1 local multiplayer,
    /// and 2 network multiplayer or, when that feature is off, the language switch.
    /// </summary>
    private int m_CurrentChosenPopUpMenuPoint;


    //some dsplay overlays
    private GameObject m_LocalMultiplayerOverlay;
    /// <summary>
    /// Overlays that cover the multiplayer entries when their feature is disabled on the current
    /// platform.
    /// </summary>
    private GameObject m_WiFiMultiplayerOverlay;

    //Ingame Settings Variables
    private GameObject m_IngameSettingsPopUp;
    /// <summary>
    /// True while the settings popup is open. Update and UpdateControllerInput branch on it, so
    /// menu entries cannot be chosen while the popup is up.
    /// </summary>
    private bool m_PopUpIngameSettingsShown;
    /// <summary>
    /// Chosen when the popup opens: true for local multiplayer. That mode shows the players row,
    /// sets the popup header, and passes the player count to IngameLogic on confirm.
    /// </summary>
    private bool m_PopUpIngameSettingsMultiplayerMode;
    /// <summary>
    /// Rounds to win, kept between 1 and 10 by every decrement and increment; reset to 5 each time
    /// the popup opens.
    /// </summary>
    private int m_PopUpIngameSettingsRoundToWin;
    /// <summary>
    /// Local player count, kept between 2 and GlobalDefines.MAX_NUMBER_OF_PLAYERS. It is reset to 2
    /// each time the popup opens and only sent to IngameLogic in multiplayer mode.
    /// </summary>
    private int m_PopUpIngameSettingsNumberOfPlayers;
    /**
     * Intialize the screen, grab all menu buttons
     */
	// Use this for initialization
	public void Start()
	{
        //Grab all buttons in the scene
        m_StartSinglePlayerButton = GameObject.Find("MainMenu_SinglePlayerButtonSprite").GetComponent < ClickableTK2DSpriteButton>();
        // Each lookup needs an active scene object of exactly that name. GameObject.Find returns
        // null otherwise, and the chained GetComponent call would then throw before the rest of
        // Start runs.
        m_StartLocalMultiplayerButton = GameObject.Find("MainMenu_LocalMultiplayerButtonSprite").GetComponent <ClickableTK2DSpriteButton>();
        m_StartWiFiMultiplayerButton = GameObject.Find("MainMenu_WiFiMultiplayerButtonSprite").GetComponent <ClickableTK2DSpriteButton>();

        //grab the popup buttons
        m_PopUpBackButton = GameObject.Find("IngameSettingsPopUp_BackButton").GetComponent < ClickableTK2DSpriteButton>();
        m_PopUpConfirmButton = GameObject.Find("IngameSettingsPopUp_OkButton").GetComponent <ClickableTK2DSpriteButton>();
        m_PopUpLeftArrowButton = GameObject.Find("IngameSettingsPopUp_Arrow_L").GetComponent <ClickableTK2DSpriteButton>();
        m_PopUpRightArrowButton = GameObject.Find("IngameSettingsPopUp_Arrow_R").GetComponent <ClickableTK2DSpriteButton>();
        m_PopUpLeftArrow2Button = GameObject.Find("IngameSettingsPopUp_Arrow2_L").GetComponent <ClickableTK2DSpriteButton>();
        m_PopUpRightArrow2Button = GameObject.Find("IngameSettingsPopUp_Arrow2_R").GetComponent <ClickableTK2DSpriteButton>();

        // The donation button is looked up on every platform, though Update reads it only when
        // GlobalDefines.DonationEnabled() is true.
        m_DonationButton = GameObject.Find("MainMenuDonationSprite").GetComponent < ClickableTK2DSpriteButton>();

        //Grab the texmeshes in the scene
        m_StartSinglePlayerText = GameObject.Find("MainMenu_SinglePlayerButton").GetComponent < tk2dTextMesh>();
        m_StartLocalMultiplayerText = GameObject.Find("MainMenu_LocalMultiplayerButton").GetComponent < tk2dTextMesh>();
        m_StartWiFiMultiplayerText = GameObject.Find("MainMenu_WiFiMultiplayerButton").GetComponent <tk2dTextMesh>();

        m_PopUpHeaderText = GameObject.Find("IngameSettingsPopUp_HeaderText").GetComponent < tk2dTextMesh>();
        m_PopUpRoundsNumberText = GameObject.Find("IngameSettingsPopUp_RoundsNumber").GetComponent <tk2dTextMesh>();
        m_PopUpRoundsText = GameObject.Find("IngameSettingsPopUp_RoundsText").GetComponent < tk2dTextMesh>();
        m_PopUpPlayersNumberText = GameObject.Find("IngameSettingsPopUp_LocalPlayersNumber").GetComponent < tk2dTextMesh>();
        m_PopUpPlayersText = GameObject.Find("IngameSettingsPopUp_LocalPlayersText").GetComponent <tk2dTextMesh>();

        //get the overlays
        m_LocalMultiplayerOverlay = GameObject.Find("MainMenu_LocalMultiplayerButtonOverlay");
        m_WiFiMultiplayerOverlay = GameObject.Find("MainMenu_WiFiMultiplayerButtonOverlay");

        //get the controller graphics
        m_CtrlNavigatorL = GameObject.Find("MainMenu_CtrlIndicator_L");
        m_CtrlNavigatorR = GameObject.Find("MainMenu_CtrlIndicator_R");

        //save reference of the ingame settings popup
        m_IngameSettingsPopUp = GameObject.Find("MainMenuIngameSettingsPopUp");

        //find the texts of the continue and back buttons
        m_ContinueButtonText = GameObject.Find("IngameSettingsPopUp_OkText").GetComponent <tk2dTextMesh>();
        m_BackButtonText = GameObject.Find("IngameSettingsPopUp_BackText").GetComponent <tk2dTextMesh>();


        //some initial settings
        m_CurrentChosenMenuPoint = 0;
        // Both cursors start on their first entry: single player in the menu, rounds to win in the
        // popup.
        m_CurrentChosenPopUpMenuPoint = 0;

        m_PopUpIngameSettingsShown = false;
        m_PopUpIngameSettingsMultiplayerMode = false;
        // Same defaults that ShowIngameSettingsPopUp restores, so the number texts written by
        // RefreshMenuTexts below match what the popup first shows.
        m_PopUpIngameSettingsRoundToWin = 5;
        m_PopUpIngameSettingsNumberOfPlayers = 2;


        //OUYA specific tweaks
        if (GameManager.Instance.CURRENT_BUILDPLATFORM != GlobalDefines.OUYA)
        {
            //destroy the objects which are used for the donation being active for OUYA
            GameObject.Destroy(GameObject.Find("MainMenuDonationPopUp"));

            // In controller mode the back and confirm icons are shown and switched by sprite name
            // to a platform-specific image. The popup's back and continue labels then move to sit
            // beside them. Otherwise the icons are hidden and the labels take their mouse-mode
            // positions.
            if (GameManager.Instance.UseMenuControllerInput())
            {
                GameObject.Find("OUYA_Btn_Back").renderer.enabled = true;
                if (GameManager.Instance.CURRENT_BUILDPLATFORM != GlobalDefines.OUYA)
                {
                    if (GameManager.Instance.CURRENT_BUILDPLATFORM == GlobalDefines.TOLEX)
                    {
                        GameObject.Find("OUYA_Btn_Back").GetComponent<tk2dSprite>().spriteId = GameObject.Find("OUYA_Btn_Back").GetComponent<tk2dSprite>().GetSpriteIdByName("Tolex_CTRL_Back");
                        // The scale is multiplied once here; ActivateControllerMenu assigns the
                        // same 1.8, so a later switch does not compound it.
                        GameObject.Find("OUYA_Btn_Back").GetComponent<tk2dSprite>().scale *= 1.8f;
                    }
                    else
                    {
                        GameObject.Find("OUYA_Btn_Back").GetComponent<tk2dSprite>().spriteId = GameObject.Find("OUYA_Btn_Back").GetComponent<tk2dSprite>().GetSpriteIdByName("Generic_CTRL_Back");

                    }
                }

                GameObject.Find("OUYA_Btn_Confirm").renderer.enabled = true;
                if (GameManager.Instance.CURRENT_BUILDPLATFORM != GlobalDefines.OUYA)
                {
                    if (GameManager.Instance.CURRENT_BUILDPLATFORM == GlobalDefines.TOLEX)
                    {
                        GameObject.Find("OUYA_Btn_Confirm").GetComponent<tk2dSprite>().spriteId = GameObject.Find("OUYA_Btn_Confirm").GetComponent<tk2dSprite>().GetSpriteIdByName("Tolex_CTRL_OK");
                        GameObject.Find("OUYA_Btn_Confirm").GetComponent<tk2dSprite>().scale *= 1.8f;
                    }
                    else
                    {
                        GameObject.Find("OUYA_Btn_Confirm").GetComponent<tk2dSprite>().spriteId = GameObject.Find("OUYA_Btn_Confirm").GetComponent<tk2dSprite>().GetSpriteIdByName("Generic_CTRL_OK");
                    }
                }

                // Controller-mode label positions: back at x -70 and continue at x 116, against
                // -98 and 96 without a controller, leaving room for the icons.
                // ActivateControllerMenu repeats these exact values.
                GameObject.Find("IngameSettingsPopUp_BackText").transform.localPosition = new Vector3(-70, -140, -0.2f);
                GameObject.Find("IngameSettingsPopUp_OkText").transform.localPosition = new Vector3(116, -140, -0.2f);
            }
            else
            {
                GameObject.Find("OUYA_Btn_Back").renderer.enabled = false;
                GameObject.Find("OUYA_Btn_Confirm").renderer.enabled = false;

                GameObject.Find("IngameSettingsPopUp_BackText").transform.localPosition = new Vector3(-98, -140, -0.2f);
                GameObject.Find("IngameSettingsPopUp_OkText").transform.localPosition = new Vector3(96f, -140, -0.2f);
            }
        }

        //refresh the texts
        RefreshMenuTexts();

        //refresh specific graphics of the menu
        RefreshMenuGraphics();

        //Start calm theme
        SoundManager.Instance.PlayMusic(GlobalDefines.MAINMENU_THEME);
	}
	
    /**
     * Update function
     * checks if the user has clicked one of the menu buttons
     */
	// Update is called once per frame
	public void Update()
	{
        // Accept from the controller or the Return key is read only in controller mode, so in
        // mouse mode entries and the popup confirm react to clicks only. The popup branch is the
        // else of the menu branch, so an accept that opens the popup this frame is not also taken
        // as a confirm.
        bool w_InputPressed = false;
        if (GameManager.Instance.UseMenuControllerInput())
        {
            w_InputPressed = UpdateControllerInput();
        }

        //only allow changing the menu choices if the popup is not active
        if (!m_PopUpIngameSettingsShown)
        {
            // Each entry is guarded by its platform feature flag, so a disabled entry ignores both
            // clicks and accept presses.
            if (GameManager.Instance.IsFeatureEnabledOnCurrentPlatform(GlobalDefines.Features.SINGLEPLAYER))
            {
                // Entry 0 opens the popup in single player mode, where the players row stays
                // hidden.
                if (m_StartSinglePlayerButton.WasButtonHit() ||
                   (w_InputPressed && m_CurrentChosenMenuPoint == 0))
                {
                    //show the ingame settings popup
                    ShowIngameSettingsPopUp(false);

                    //play the SFX
                    SoundManager.Instance.FireSound(GlobalDefines.MENU_SELECT_SFX);
                }
            }

            if (GameManager.Instance.IsFeatureEnabledOnCurrentPlatform(GlobalDefines.Features.LOCAL_MULTITPLAYER))
            {
                // Entry 1 opens the popup in local multiplayer mode, which can show the players
                // row.
                if (m_StartLocalMultiplayerButton.WasButtonHit() ||
                   (w_InputPressed && m_CurrentChosenMenuPoint == 1))
                {

                    //show the ingame settings popup
                    ShowIngameSettingsPopUp(true);

                    //play the SFX
                    SoundManager.Instance.FireSound(GlobalDefines.MENU_SELECT_SFX);
                }
            }
            
            // With network multiplayer enabled, entry 2 skips the popup and loads the rules state
            // directly with the WiFi game mode.
            if (GameManager.Instance.IsFeatureEnabledOnCurrentPlatform(GlobalDefines.Features.NETWORK_MULTIPLAYER))
            {
                if (m_StartWiFiMultiplayerButton.WasButtonHit() ||
                   (w_InputPressed && m_CurrentChosenMenuPoint == 2))
                {
                    //play the SFX
                    SoundManager.Instance.FireSound(GlobalDefines.MENU_SELECT_SFX);
                    //Load the Level Scene
                    GameManager.Instance.LoadNextScene((int)Constants.GAMESTATE.RULES, IngameConstants.GAMEMODE_WIFI_MULTIPLAYER);
                    
                }
            }
            else
            {
                // With the network feature off, cursor position 2 cycles the language instead.
                // Only a controller accept reaches this, since no click is checked in this branch.
                if (w_InputPressed && m_CurrentChosenMenuPoint == 2)
                {
                    SoundManager.Instance.FireSound(GlobalDefines.MENU_SELECT_SFX);

                    //go to the next language
                    SwitchToNextLanguage();
                }
            }
            //Check if the donation is enabled in the build
            if (GlobalDefines.DonationEnabled())
            {
                // The controller skip button also opens the donation screen, whatever entry the
                // menu cursor is on.
                if (m_DonationButton.WasButtonHit() || InputHelper.Instance.ControllerButtonSkip())
                {
                    //play the SFX
                    SoundManager.Instance.FireSound(GlobalDefines.MENU_SELECT_SFX);
                    //Load the Level Scene
                    GameManager.Instance.LoadNextScene(GameManager.SCREENID_DONATION);
                }
            }
        }
        else
        {
            //in controller menu  change the values with the arrow buttons
            if (GameManager.Instance.UseMenuControllerInput())
            {
                // Controller mode: a click on the single arrow pair changes whichever row
                // m_CurrentChosenPopUpMenuPoint selects. The limits are the same as in the d-pad
                // handling of UpdateControllerInput, and RefreshMenuTexts then rewrites the number
                // text.
                if (m_PopUpLeftArrowButton.WasButtonHit())
                {
                    if (m_CurrentChosenPopUpMenuPoint == 0)
                    {
                        // Example: at 1 round a left click keeps 1; at 5 it becomes 4.
                        if (m_PopUpIngameSettingsRoundToWin > 1)
                            m_PopUpIngameSettingsRoundToWin--;
                    }
                    else if (m_CurrentChosenPopUpMenuPoint == 1)
                    {
                        if (m_PopUpIngameSettingsNumberOfPlayers > 2)
                            m_PopUpIngameSettingsNumberOfPlayers--;
                    }
                    RefreshMenuTexts();
                    
                }
                else if (m_PopUpRightArrowButton.WasButtonHit())
                {
                    if (m_CurrentChosenPopUpMenuPoint == 0)
                    {
                        if (m_PopUpIngameSettingsRoundToWin < 10)
                            m_PopUpIngameSettingsRoundToWin++;
                    }
                    else if (m_CurrentChosenPopUpMenuPoint == 1)
                    {
                        // The upper bound for players comes from
                        // GlobalDefines.MAX_NUMBER_OF_PLAYERS; rounds stop at 10.
                        if (m_PopUpIngameSettingsNumberOfPlayers < GlobalDefines.MAX_NUMBER_OF_PLAYERS)
                            m_PopUpIngameSettingsNumberOfPlayers++;
                    }
                    RefreshMenuTexts();
                    
                }
            }
            else
            {
                // Mouse mode: the first arrow pair always edits rounds and the second pair always
                // edits players, whatever the popup cursor says. Because of the else-if chain,
                // only one arrow is handled per frame.
                if (m_PopUpLeftArrowButton.WasButtonHit())
                {
                    if (m_PopUpIngameSettingsRoundToWin > 1)
                        m_PopUpIngameSettingsRoundToWin--;

                    RefreshMenuTexts();
                    
                }
                else if (m_PopUpRightArrowButton.WasButtonHit())
                {
                    // Example: at 10 rounds a right click keeps 10; at 9 it becomes 10.
                    if (m_PopUpIngameSettingsRoundToWin < 10)
                        m_PopUpIngameSettingsRoundToWin++;

                    RefreshMenuTexts();
                    
                }
                else if (m_PopUpLeftArrow2Button.WasButtonHit())
                {
                    if (m_PopUpIngameSettingsNumberOfPlayers > 2)
                        m_PopUpIngameSettingsNumberOfPlayers--;

                    RefreshMenuTexts();
                        
                }
                else if (m_PopUpRightArrow2Button.WasButtonHit())
                {
                    // Players rise one per click until GlobalDefines.MAX_NUMBER_OF_PLAYERS is
                    // reached.
                    if (m_PopUpIngameSettingsNumberOfPlayers < GlobalDefines.MAX_NUMBER_OF_PLAYERS)
                        m_PopUpIngameSettingsNumberOfPlayers++;

                    RefreshMenuTexts();
                   
                }
            }

            //check if the back button was pressed
            if (m_PopUpBackButton.WasButtonHit() ||
                InputHelper.Instance.ControllerButtonBack(1) || Input.GetKeyDown(KeyCode.Escape))
            {
                // Closing does not reset rounds or players; ShowIngameSettingsPopUp resets them on
                // the next opening.
                HideIngameSettingsPopUp();
            }
            // In controller mode the accept press confirms; in mouse mode only a click on the
            // confirm button does.
            if (m_PopUpConfirmButton.WasButtonHit() || w_InputPressed)
            {
                
                if (m_PopUpIngameSettingsMultiplayerMode)
                {
                    // Player count and rounds are stored in IngameLogic first; then the scene
                    // change is requested with the local multiplayer game mode.
                    IngameLogic.Instance.SetNumberOfLocalPlayers(m_PopUpIngameSettingsNumberOfPlayers);
                    IngameLogic.Instance.SetNumberOfRoundsToWin(m_PopUpIngameSettingsRoundToWin);

                    //Load the Level Scene
                    GameManager.Instance.LoadNextScene((int)Constants.GAMESTATE.RULES, IngameConstants.GAMEMODE_LOCAL_MULTIPLAYER);
                   
                }
                else
                {
                    // Single player stores only rounds to win; the player count field is not
                    // passed on.
                    IngameLogic.Instance.SetNumberOfRoundsToWin(m_PopUpIngameSettingsRoundToWin);

                    //Load the Level Scene
                    GameManager.Instance.LoadNextScene((int)Constants.GAMESTATE.RULES, IngameConstants.GAMEMODE_LOCAL_SINGLEPLAYER);
                }
            }

           
        }

	}


    /**
     * Controller Menu Update
     */
    private bool UpdateControllerInput()
    {
        //check the default menu
        if (!m_PopUpIngameSettingsShown)
        {
            //check nav up
            if (InputHelper.Instance.ControllerButtonDirUp() || Input.GetKeyDown(KeyCode.UpArrow))
            {
                // Menu cursor: up and down move within 0 to 2 and clamp rather than wrap, so up at
                // 0 stays 0. Only one direction is handled per frame, with up checked first.
                m_CurrentChosenMenuPoint--;
                if (m_CurrentChosenMenuPoint < 0)
                {
                    m_CurrentChosenMenuPoint = 0;
                }
                //show the controls
                UpdateControllerInputGraphics();
            }
            //check nav down
            else if (InputHelper.Instance.ControllerButtonDirDown() || Input.GetKeyDown(KeyCode.DownArrow))
            {
                m_CurrentChosenMenuPoint++;
                if (m_CurrentChosenMenuPoint > 2)
                {
                    m_CurrentChosenMenuPoint = 2;
                }
                //show the controls
                UpdateControllerInputGraphics();
            }
            //check nav left
            else if (InputHelper.Instance.ControllerButtonDirLeft() || Input.GetKeyDown(KeyCode.LeftArrow))
            {
                // Left only leaves entry 2, returning to entry 1. From 0 or 1 it changes nothing,
                // but the cursor is still redrawn.
                if (m_CurrentChosenMenuPoint == 2)
                {
                    m_CurrentChosenMenuPoint = 1;
                }
                //show the controls
                UpdateControllerInputGraphics();
            }
            //check nav right
            else if (InputHelper.Instance.ControllerButtonDirRight() || Input.GetKeyDown(KeyCode.RightArrow))
            {
                // Right jumps to entry 2 from any row, for example from 0 straight to 2 without
                // passing 1.
                m_CurrentChosenMenuPoint = 2;
                //show the controls
                UpdateControllerInputGraphics();
            }

            
        }
        else
        {
            //check nav up
            if (InputHelper.Instance.ControllerButtonDirUp() || Input.GetKeyDown(KeyCode.UpArrow))
            {
                // Popup cursor: up clamps at row 0, the rounds row.
                m_CurrentChosenPopUpMenuPoint--;
                if (m_CurrentChosenPopUpMenuPoint < 0)
                {
                    m_CurrentChosenPopUpMenuPoint = 0;
                }
                //show the controls
                UpdateControllerInputGraphics();
            }
            //check nav down
            else if (InputHelper.Instance.ControllerButtonDirDown() || Input.GetKeyDown(KeyCode.DownArrow))
            {
                // Down reaches row 1 only in multiplayer mode with the 2-4 player feature enabled,
                // the same condition that shows the players row. In single player mode nothing
                // changes and the graphics are not redrawn.
                if (m_PopUpIngameSettingsMultiplayerMode)
                {
                     if(GameManager.Instance.IsFeatureEnabledOnCurrentPlatform(GlobalDefines.Features.LOCALMUTLIPLAYER_2_4_PLAYERS))
                    {
                        //only let the player chose the number of rounds in multiplayer mode
                        m_CurrentChosenPopUpMenuPoint++;
                        // Clamped at 1, so down on the players row stays there.
                        if (m_CurrentChosenPopUpMenuPoint > 1)
                        {
                            m_CurrentChosenPopUpMenuPoint = 1;
                        }
                    }

                    //show the controls
                    UpdateControllerInputGraphics();
                }
            }
            //check nav left
            else if (InputHelper.Instance.ControllerButtonDirLeft() || Input.GetKeyDown(KeyCode.LeftArrow))
            {
                    
                    // Left and right change the selected row's value directly. The new number
                    // reaches its text through UpdateControllerInputGraphics, not
                    // RefreshMenuTexts.
                    if (m_CurrentChosenPopUpMenuPoint == 0)
                    {
                        if (m_PopUpIngameSettingsRoundToWin > 1)
                            m_PopUpIngameSettingsRoundToWin--;
                    }
                    else if (m_CurrentChosenPopUpMenuPoint == 1)
                    {
                        if (m_PopUpIngameSettingsNumberOfPlayers > 2)
                            m_PopUpIngameSettingsNumberOfPlayers--;
                    }
                 //show the controls
                UpdateControllerInputGraphics();
            }
            //check nav right
            else if (InputHelper.Instance.ControllerButtonDirRight() || Input.GetKeyDown(KeyCode.RightArrow))
            {
                
                    // Example: with row 0 selected and 5 rounds, right gives 6; with row 1
                    // selected, right raises the player count instead.
                    if (m_CurrentChosenPopUpMenuPoint == 0)
                    {
                        if (m_PopUpIngameSettingsRoundToWin < 10)
                            m_PopUpIngameSettingsRoundToWin++;
                    }
                    else if (m_CurrentChosenPopUpMenuPoint == 1)
                    {
                        if (m_PopUpIngameSettingsNumberOfPlayers < GlobalDefines.MAX_NUMBER_OF_PLAYERS)
                            m_PopUpIngameSettingsNumberOfPlayers++;
                    }
                    //show the controls
                UpdateControllerInputGraphics();
            }
        }

        //check ok button
        if (InputHelper.Instance.ControllerButtonAccept() || Input.GetKeyDown(KeyCode.Return))
        {
            // Accept is checked after navigation in both states, so the returned flag means an
            // accept was pressed this frame, whatever the cursor did.
            return true;
        }
        return false;
    }

    /**
     * Switch the language
     */
    private void SwitchToNextLanguage()
    {
        // Cycles English, German, French, Dutch, Russian, Japanese and back to English through
        // GameManager.ChangeLoka. A language outside these six matches no case and stays as it is,
        // though the sprite and texts are still refreshed.
        switch (GameManager.Instance.GetLanguage())
        {
            case GlobalDefines.ENGLISH:
                {
                    GameManager.Instance.ChangeLoka(GlobalDefines.GERMAN);
                    break;
                }
            case GlobalDefines.GERMAN:
                {
                    GameManager.Instance.ChangeLoka(GlobalDefines.FRENCH);
                    break;
                }
            case GlobalDefines.FRENCH:
                {
                    GameManager.Instance.ChangeLoka(GlobalDefines.DUTCH);
                    break;
                }
            case GlobalDefines.DUTCH:
                {
                    GameManager.Instance.ChangeLoka(GlobalDefines.RUSSIAN);
                    break;
                }
            case GlobalDefines.RUSSIAN:
            {
                GameManager.Instance.ChangeLoka(GlobalDefines.JAPANESE);
                break;
            }
            case GlobalDefines.JAPANESE:
            {
               GameManager.Instance.ChangeLoka(GlobalDefines.ENGLISH);
                break;
            }
        }

        //change the sprite
        UpdateLanguageSprite();

        //refresh the menu texts
        RefreshMenuTexts();
        
    }

    /**
     * Update Language Sprite
     */
    private void UpdateLanguageSprite()
    {
        // Selects the MainMenuLanguage sprite by name for the current language; an unlisted
        // language leaves the previous sprite in place.
        switch (GameManager.Instance.GetLanguage())
        {
            case GlobalDefines.ENGLISH:
                {
                    GameObject.Find("MainMenuLanguage").GetComponent<tk2dSprite>().spriteId = GameObject.Find("MainMenuLanguage").GetComponent<tk2dSprite>().GetSpriteIdByName("MainMenu_GUI_Language_ENG");
                    break;
                }
            case GlobalDefines.GERMAN:
                {
                    GameObject.Find("MainMenuLanguage").GetComponent<tk2dSprite>().spriteId = GameObject.Find("MainMenuLanguage").GetComponent<tk2dSprite>().GetSpriteIdByName("MainMenu_GUI_Language_GER");
                    break;
                }
            case GlobalDefines.FRENCH:
                {
                    GameObject.Find("MainMenuLanguage").GetComponent<tk2dSprite>().spriteId = GameObject.Find("MainMenuLanguage").GetComponent<tk2dSprite>().GetSpriteIdByName("MainMenu_GUI_Language_FRE");
                    break;
                }
            case GlobalDefines.DUTCH:
                {
                    GameObject.Find("MainMenuLanguage").GetComponent<tk2dSprite>().spriteId = GameObject.Find("MainMenuLanguage").GetComponent<tk2dSprite>().GetSpriteIdByName("MainMenu_GUI_Language_DUT");

                    break;
                }
            case GlobalDefines.RUSSIAN:
            {
                GameObject.Find("MainMenuLanguage").GetComponent<tk2dSprite>().spriteId = GameObject.Find("MainMenuLanguage").GetComponent<tk2dSprite>().GetSpriteIdByName("MainMenu_GUI_Language_RUS");
                break;
            }
            case GlobalDefines.JAPANESE:
            {
                GameObject.Find("MainMenuLanguage").GetComponent<tk2dSprite>().spriteId = GameObject.Find("MainMenuLanguage").GetComponent<tk2dSprite>().GetSpriteIdByName("MainMenu_GUI_Language_JAP");
                break;
            }
        }
    }

    /// <summary>
    /// Rewrites every localized label and both popup numbers from the current state; each
    /// tk2dTextMesh change takes effect after its Commit call. Font setup runs before any text is
    /// assigned, so the committed meshes use the fonts that match the current language.
    /// </summary>
    private void RefreshMenuTexts()
    {
        //set the original fonts, in case the language changed back to an non-japanese
        GameManager.Instance.ChangeFontsIfJapanese(true);

        //change the texts to the loka texts
        m_StartSinglePlayerText.text = GameManager.Instance.GetLokaElement("MainMenuStartGame");
        m_StartSinglePlayerText.Commit();

        m_StartWiFiMultiplayerText.text = GameManager.Instance.GetLokaElement("MainMenuWiFiMultiplayer");
        m_StartWiFiMultiplayerText.Commit();

        m_StartLocalMultiplayerText.text = GameManager.Instance.GetLokaElement("MainMenuLocalMultiplayer");
        m_StartLocalMultiplayerText.Commit();

        // The header follows the popup's mode, as in ShowIngameSettingsPopUp and RefreshSettingsPopUp.
        m_PopUpHeaderText.text = GameManager.Instance.GetLokaElement(m_PopUpIngameSettingsMultiplayerMode ? "MainMenuLocalMultiplayer" : "MainMenuStartGame");
        m_PopUpHeaderText.Commit();

        m_PopUpPlayersText.text = GameManager.Instance.GetLokaElement("MainMenuNumberOfPlayer");
        m_PopUpPlayersText.Commit();

        m_PopUpRoundsText.text = GameManager.Instance.GetLokaElement("MainMenuRoundsToWin");
        m_PopUpRoundsText.Commit();

        m_ContinueButtonText.text = GameManager.Instance.GetLokaElement("DescriptionContinue");
        m_ContinueButtonText.Commit();

        m_BackButtonText.text = GameManager.Instance.GetLokaElement("DescriptionBack");
        m_BackButtonText.Commit();


        // Numbers are written from the fields, so any change to rounds or players becomes visible
        // after this call.
        m_PopUpPlayersNumberText.text = m_PopUpIngameSettingsNumberOfPlayers.ToString();
        m_PopUpPlayersNumberText.Commit();

        m_PopUpRoundsNumberText.text = m_PopUpIngameSettingsRoundToWin.ToString();
        m_PopUpRoundsNumberText.Commit();
    }

    /**
     * Refresh the menu graphics depending on the enabled features and the input mode
     */
    private void RefreshMenuGraphics()
    {
        // Called after RefreshMenuTexts in Start and ActivateControllerMenu, so the cursor
        // placement below measures strings that are already localized.
        bool w_LocalMultiplayerEnabled = GameManager.Instance.IsFeatureEnabledOnCurrentPlatform(GlobalDefines.Features.LOCAL_MULTITPLAYER);
        bool w_NetworkMultiplayerEnabled = GameManager.Instance.IsFeatureEnabledOnCurrentPlatform(GlobalDefines.Features.NETWORK_MULTIPLAYER);

        //disable it if not enabled on the current build
        m_LocalMultiplayerOverlay.renderer.enabled = !w_LocalMultiplayerEnabled;
        if (!w_LocalMultiplayerEnabled)
        {
            // A disabled entry keeps its color but drops to 0.3 alpha. Its overlay shows a sprite
            // picked by build platform.
            m_StartLocalMultiplayerText.color = new Color(m_StartLocalMultiplayerText.color.r, m_StartLocalMultiplayerText.color.g, m_StartLocalMultiplayerText.color.b, 0.3f);
            m_StartLocalMultiplayerText.Commit();
            if (GameManager.Instance.CURRENT_BUILDPLATFORM == GlobalDefines.GPLAY)
            {
                m_LocalMultiplayerOverlay.GetComponent<tk2dSprite>().spriteId = m_LocalMultiplayerOverlay.GetComponent<tk2dSprite>().GetSpriteIdByName("Full Only");
            }
            else
            {
                m_LocalMultiplayerOverlay.GetComponent<tk2dSprite>().spriteId = m_LocalMultiplayerOverlay.GetComponent<tk2dSprite>().GetSpriteIdByName("Buy Now");

            }
        }
            

        m_WiFiMultiplayerOverlay.renderer.enabled = !w_NetworkMultiplayerEnabled;
        if (!w_NetworkMultiplayerEnabled)
        {
            // The network label is faded the same way before the platform decides whether to hide
            // it entirely.
            m_StartWiFiMultiplayerText.color = new Color(m_StartWiFiMultiplayerText.color.r, m_StartWiFiMultiplayerText.color.g, m_StartWiFiMultiplayerText.color.b, 0.3f);
            m_StartWiFiMultiplayerText.Commit();

            if (GameManager.Instance.CURRENT_BUILDPLATFORM == GlobalDefines.GPLAY)
            {
                m_WiFiMultiplayerOverlay.GetComponent<tk2dSprite>().spriteId = m_WiFiMultiplayerOverlay.GetComponent<tk2dSprite>().GetSpriteIdByName("Buy Now");
            }
            else
            {
                // Off GPLAY, a disabled network entry is hidden fully: its label renderer and its
                // overlay, overriding the assignment above.
                GameObject.Find("MainMenu_WiFiMultiplayerButton").renderer.enabled = false;
                m_WiFiMultiplayerOverlay.renderer.enabled = false;
            }
        }

        //disable the controller graphics in non controller mode
        if(!GameManager.Instance.UseMenuControllerInput())
        {
            // Mouse mode hides the cursors and shows the second popup arrow pair.
            // ShowIngameSettingsPopUp and RefreshSettingsPopUp hide that pair again when the
            // players row is not shown.
            m_CtrlNavigatorL.renderer.enabled = false;
            m_CtrlNavigatorR.renderer.enabled = false;
            m_PopUpLeftArrow2Button.gameObject.renderer.enabled = true;
            m_PopUpRightArrow2Button.gameObject.renderer.enabled = true;
        }
        //otherwise active them
        else
        {
            m_CtrlNavigatorL.renderer.enabled = true;
            m_CtrlNavigatorR.renderer.enabled = true;
            // Controller mode hides the second pair because the first pair follows the selected
            // row. The cursors are then placed on the current entry.
            m_PopUpLeftArrow2Button.gameObject.renderer.enabled = false;
            m_PopUpRightArrow2Button.gameObject.renderer.enabled = false;

            UpdateControllerInputGraphics();
        }

        UpdateLanguageSprite();

    }

    /**
     * Refresh the ingame settings popup
     * i.e. the setting which are done before starting the game (such as number of players, rounds to win, etc.)
     */
    private void RefreshSettingsPopUp()
    {
        //change the text of the popup depending on the game mode
        if (m_PopUpIngameSettingsMultiplayerMode)
        {
            // Same layout steps as ShowIngameSettingsPopUp, but without resetting the cursor or
            // values. ActivateControllerMenu uses it to redo visibility for a new input mode while
            // keeping the user's choices.
            GameObject.Find("IngameSettingsPopUp_HeaderText").GetComponent<tk2dTextMesh>().text = GameManager.Instance.GetLokaElement("MainMenuLocalMultiplayer");
            GameObject.Find("IngameSettingsPopUp_HeaderText").GetComponent<tk2dTextMesh>().Commit();
        }
        else
        {
            GameObject.Find("IngameSettingsPopUp_HeaderText").GetComponent<tk2dTextMesh>().text = GameManager.Instance.GetLokaElement("MainMenuStartGame");
            GameObject.Find("IngameSettingsPopUp_HeaderText").GetComponent<tk2dTextMesh>().Commit();
        }


        //show / hide the number of players context
        if (GameManager.Instance.IsFeatureEnabledOnCurrentPlatform(GlobalDefines.Features.LOCALMUTLIPLAYER_2_4_PLAYERS) && m_PopUpIngameSettingsMultiplayerMode)
        {
            // The players row's sprite, label and number are visible only for local multiplayer
            // with the 2-4 player feature. Its arrows are set only in mouse mode, since
            // RefreshMenuGraphics keeps them hidden in controller mode.
            GameObject.Find("IngameSettingsPopUp_LocalPlayersSprite").renderer.enabled = true;
            GameObject.Find("IngameSettingsPopUp_LocalPlayersText").renderer.enabled = true;

            if (!GameManager.Instance.UseMenuControllerInput())
            {
                m_PopUpLeftArrow2Button.gameObject.renderer.enabled = true;
                m_PopUpRightArrow2Button.gameObject.renderer.enabled = true;
            }
            m_PopUpPlayersNumberText.gameObject.renderer.enabled = true;
        }
        else
        {
            GameObject.Find("IngameSettingsPopUp_LocalPlayersSprite").renderer.enabled = false;
            GameObject.Find("IngameSettingsPopUp_LocalPlayersText").renderer.enabled = false;

            if (!GameManager.Instance.UseMenuControllerInput())
            {
                m_PopUpLeftArrow2Button.gameObject.renderer.enabled = false;
                m_PopUpRightArrow2Button.gameObject.renderer.enabled = false;
            }
            m_PopUpPlayersNumberText.gameObject.renderer.enabled = false;
        }


        // Placing the popup at z -5 shows it; HideIngameSettingsPopUp moves it to z 100 with the
        // same x and y.
        m_IngameSettingsPopUp.transform.position = new Vector3(612, 300, -5);

        m_PopUpPlayersNumberText.text = m_PopUpIngameSettingsNumberOfPlayers.ToString();
        m_PopUpPlayersNumberText.Commit();
        m_PopUpRoundsNumberText.text = m_PopUpIngameSettingsRoundToWin.ToString();
        m_PopUpRoundsNumberText.Commit();

    }

    /**
     * Show the ingame settings popup
     * i.e. the setting which are done before starting the game (such as number of players, rounds to win, etc.)
     */
    private void ShowIngameSettingsPopUp(bool localMultiplayerMode)
    {
        // Every opening resets the popup cursor to rounds and the values to 5 rounds and 2
        // players, so earlier choices are discarded.
        m_CurrentChosenPopUpMenuPoint = 0;
        m_PopUpIngameSettingsShown = true;
        // Set before the header and players row are chosen below, since both read this field.
        m_PopUpIngameSettingsMultiplayerMode = localMultiplayerMode;
        m_PopUpIngameSettingsRoundToWin = 5;
        m_PopUpIngameSettingsNumberOfPlayers = 2;

        //change the text of the popup depending on the game mode
        if (m_PopUpIngameSettingsMultiplayerMode)
        {
            GameObject.Find("IngameSettingsPopUp_HeaderText").GetComponent<tk2dTextMesh>().text = GameManager.Instance.GetLokaElement("MainMenuLocalMultiplayer");
            GameObject.Find("IngameSettingsPopUp_HeaderText").GetComponent<tk2dTextMesh>().Commit();

          
        }
        else
        {
            GameObject.Find("IngameSettingsPopUp_HeaderText").GetComponent<tk2dTextMesh>().text = GameManager.Instance.GetLokaElement("MainMenuStartGame");
            GameObject.Find("IngameSettingsPopUp_HeaderText").GetComponent<tk2dTextMesh>().Commit();
        }

        //show / hide the number of players context
        
        if (GameManager.Instance.IsFeatureEnabledOnCurrentPlatform(GlobalDefines.Features.LOCALMUTLIPLAYER_2_4_PLAYERS) && m_PopUpIngameSettingsMultiplayerMode)
        {
            // Same visibility rule as RefreshSettingsPopUp: the players row appears only for local
            // multiplayer with the 2-4 player feature enabled.
            GameObject.Find("IngameSettingsPopUp_LocalPlayersSprite").renderer.enabled = true;
            GameObject.Find("IngameSettingsPopUp_LocalPlayersText").renderer.enabled = true;

            if (!GameManager.Instance.UseMenuControllerInput())
            {
                m_PopUpLeftArrow2Button.gameObject.renderer.enabled = true;
                m_PopUpRightArrow2Button.gameObject.renderer.enabled = true;
            }
            m_PopUpPlayersNumberText.gameObject.renderer.enabled = true;
        }
        else
        {
            GameObject.Find("IngameSettingsPopUp_LocalPlayersSprite").renderer.enabled = false;
            GameObject.Find("IngameSettingsPopUp_LocalPlayersText").renderer.enabled = false;

            if (!GameManager.Instance.UseMenuControllerInput())
            {
                m_PopUpLeftArrow2Button.gameObject.renderer.enabled = false;
                m_PopUpRightArrow2Button.gameObject.renderer.enabled = false;
            }
            m_PopUpPlayersNumberText.gameObject.renderer.enabled = false;
        }

 
        // Moves the popup forward to z -5. It stays active throughout and is shown or hidden only
        // by this z position.
        m_IngameSettingsPopUp.transform.position = new Vector3(612, 300, -5);

        m_PopUpPlayersNumberText.text = m_PopUpIngameSettingsNumberOfPlayers.ToString();
        m_PopUpPlayersNumberText.Commit();
        m_PopUpRoundsNumberText.text = m_PopUpIngameSettingsRoundToWin.ToString();
        m_PopUpRoundsNumberText.Commit();
        
    }

    /**
     * De-/active controller functionality
     */
    public void ActivateControllerMenu(bool activated)
    {
        // Rebuilds texts, graphics and the button icon setup from
        // GameManager.Instance.UseMenuControllerInput(), repeating the block in Start. It then
        // re-lays out the popup if that is open.
        RefreshMenuTexts();
        RefreshMenuGraphics();

        //OUYA specific tweaks
        if (GameManager.Instance.CURRENT_BUILDPLATFORM != GlobalDefines.OUYA)
        {
            //destroy the objects which are used for the donation being active for OUYA
            GameObject.Destroy(GameObject.Find("MainMenuDonationPopUp"));

            if (GameManager.Instance.UseMenuControllerInput())
            {
                // Controller icons are shown and given their platform sprite again, as in Start.
                GameObject.Find("OUYA_Btn_Back").renderer.enabled = true;
                if (GameManager.Instance.CURRENT_BUILDPLATFORM != GlobalDefines.OUYA)
                {
                    if (GameManager.Instance.CURRENT_BUILDPLATFORM == GlobalDefines.TOLEX)
                    {
                        GameObject.Find("OUYA_Btn_Back").GetComponent<tk2dSprite>().spriteId = GameObject.Find("OUYA_Btn_Back").GetComponent<tk2dSprite>().GetSpriteIdByName("Tolex_CTRL_Back");
                        GameObject.Find("OUYA_Btn_Back").GetComponent<tk2dSprite>().scale = new Vector3(1.8f, 1.8f, 1.8f);
                    }
                    else
                    {
                        GameObject.Find("OUYA_Btn_Back").GetComponent<tk2dSprite>().spriteId = GameObject.Find("OUYA_Btn_Back").GetComponent<tk2dSprite>().GetSpriteIdByName("Generic_CTRL_Back");

                    }
                }

                GameObject.Find("OUYA_Btn_Confirm").renderer.enabled = true;
                if (GameManager.Instance.CURRENT_BUILDPLATFORM != GlobalDefines.OUYA)
                {
                    if (GameManager.Instance.CURRENT_BUILDPLATFORM == GlobalDefines.TOLEX)
                    {
                        GameObject.Find("OUYA_Btn_Confirm").GetComponent<tk2dSprite>().spriteId = GameObject.Find("OUYA_Btn_Confirm").GetComponent<tk2dSprite>().GetSpriteIdByName("Tolex_CTRL_OK");
                        GameObject.Find("OUYA_Btn_Confirm").GetComponent<tk2dSprite>().scale = new Vector3(1.8f, 1.8f, 1.8f);
                    }
                    else
                    {
                        GameObject.Find("OUYA_Btn_Confirm").GetComponent<tk2dSprite>().spriteId = GameObject.Find("OUYA_Btn_Confirm").GetComponent<tk2dSprite>().GetSpriteIdByName("Generic_CTRL_OK");
                    }
                }

                GameObject.Find("IngameSettingsPopUp_BackText").transform.localPosition = new Vector3(-70, -140, -0.2f);
                GameObject.Find("IngameSettingsPopUp_OkText").transform.localPosition = new Vector3(116, -140, -0.2f);
            }
            else
            {
                // Without controller input the icons are hidden and the labels return to their
                // mouse-mode x positions.
                GameObject.Find("OUYA_Btn_Back").renderer.enabled = false;
                GameObject.Find("OUYA_Btn_Confirm").renderer.enabled = false;

                GameObject.Find("IngameSettingsPopUp_BackText").transform.localPosition = new Vector3(-98, -140, -0.2f);
                GameObject.Find("IngameSettingsPopUp_OkText").transform.localPosition = new Vector3(96f, -140, -0.2f);
            }
        }

        // An open popup keeps its values and cursor; only its row visibility and arrows are redone
        // for the new input mode.
        if (m_PopUpIngameSettingsShown)
        {
            RefreshSettingsPopUp();
        }
    }


    /**
     * Hide the Ingame Settings popup
     */
    private void HideIngameSettingsPopUp()
    {
        //change the sprites of the navigator arrows to the default position
        GameObject.Find("IngameSettingsPopUp_Arrow_L").transform.localPosition = new Vector3(-146, 53, -0.25f);
        // Arrows go back to the rounds row, at the same coordinates UpdateControllerInputGraphics
        // uses for row 0. This matches the cursor reset to 0 below.
        GameObject.Find("IngameSettingsPopUp_Arrow_R").transform.localPosition = new Vector3(146, 58, -0.25f);
        m_PopUpIngameSettingsShown = false;
        m_CurrentChosenPopUpMenuPoint = 0;
        // Moving the popup to z 100 hides it while leaving the object active.
        m_IngameSettingsPopUp.transform.position = new Vector3(612, 300, 100);
    }


    /**
     * Show the controller input sprites at the current position
     */
    private void UpdateControllerInputGraphics()
    {
        // Places the main menu cursors around the selected entry. For entries 0 and 1, the left
        // cursor sits 20 units before the label and the right one 20 units past its measured
        // width; for example, a label 240 wide puts the right cursor at x 260. The two rows are 52
        // units apart.
        switch(m_CurrentChosenMenuPoint)
        {
            case 0:
            {
                m_CtrlNavigatorL.gameObject.transform.localPosition = new Vector3(-20, 0, 0);
                m_CtrlNavigatorR.gameObject.transform.localPosition = new Vector3(m_StartSinglePlayerText.GetMeshDimensionsForString(m_StartSinglePlayerText.text).x + 20, 0, 0);

                    break;
            }
            case 1:
            {
                m_CtrlNavigatorL.gameObject.transform.localPosition = new Vector3(-20, -52, 0);
                m_CtrlNavigatorR.gameObject.transform.localPosition = new Vector3(m_StartLocalMultiplayerText.GetMeshDimensionsForString(m_StartLocalMultiplayerText.text).x + 20, -52, 0);
                break;
            }
            case 2:
            {
                // Entry 2 uses fixed positions instead of a measured label.
                m_CtrlNavigatorL.gameObject.transform.localPosition = new Vector3(988, -564, 0);
                m_CtrlNavigatorR.gameObject.transform.localPosition = new Vector3(1145, -564, 0);
                break;
            }
        }

        // The popup arrows move only while the popup is open; row 1 sits 62 units below row 0, for
        // example y 53 to -9 on the left arrow.
        if (m_PopUpIngameSettingsShown)
        {
           

            switch (m_CurrentChosenPopUpMenuPoint)
            {
                case 0:
                    {
                        GameObject.Find("IngameSettingsPopUp_Arrow_L").transform.localPosition = new Vector3(-146, 53, -0.25f);
                        GameObject.Find("IngameSettingsPopUp_Arrow_R").transform.localPosition = new Vector3(146, 58, -0.25f);
                        break;
                    }
                case 1:
                    {
                        GameObject.Find("IngameSettingsPopUp_Arrow_L").transform.localPosition = new Vector3(-146, -9, -0.25f);
                        GameObject.Find("IngameSettingsPopUp_Arrow_R").transform.localPosition = new Vector3(146, -4, -0.25f);
                        break;
                    }
            }

            // Number texts are refreshed here because the d-pad left and right handlers in
            // UpdateControllerInput change the values without calling RefreshMenuTexts.
            m_PopUpPlayersNumberText.text = m_PopUpIngameSettingsNumberOfPlayers.ToString();
            m_PopUpPlayersNumberText.Commit();
            m_PopUpRoundsNumberText.text = m_PopUpIngameSettingsRoundToWin.ToString();
            m_PopUpRoundsNumberText.Commit();

        }
    }
}

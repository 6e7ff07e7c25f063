/*
 * Runs as the single long-lived game controller that survives scene loads and ties together scene
 * flow, save data, localized text, controller detection, achievements and the per-platform ad,
 * analytics and online services. Awake sets up the services that match CURRENT_BUILDPLATFORM,
 * loads the save game and the language file, and checks controllers. The first Update then loads
 * the main menu, and later Updates poll ad caching and joystick state on frame counters.
 * LoadNextScene moves between scenes by game-state number and drives IngameLogic through character
 * selection. AddAchievementProgress raises counters in SaveGame and, at fixed counts, calls
 * ReportAchievement, which records locally and forwards to Amazon services on some builds.
 */
using System;
using System.IO;

using UnityEngine;



/// <summary>
/// Other scripts reach this component through the static Instance property. It implements the OUYA
/// listener interfaces so that OuyaOnPause and OuyaOnResume are called once Awake registers it on
/// an OUYA build.
/// </summary>
public class GameManager : MonoBehaviour, OuyaSDK.IPauseListener, OuyaSDK.IResumeListener
{

    // game state passed to LoadNextScene
    public const int SCREENID_DONATION = (int)Constants.GAMESTATE.DONATEMENU;

    // build platform
    public const int BUILD_IOS = (int)Constants.BUILD_PLATFORM.iOS_FREE;

    // player slots for IngameInputManager.GetInputType, the player types of IngameConstants
    public const int INPUTMAPPING_PLAYERONE = IngameConstants.PLAYERTYPE_LOCAL;
    public const int INPUTMAPPING_PLAYERTWO = IngameConstants.PLAYERTYPE_LOCAL2;
    public const int INPUTMAPPING_PLAYERTHREE = IngameConstants.PLAYERTYPE_LOCAL3;
    public const int INPUTMAPPING_PLAYERFOUR = IngameConstants.PLAYERTYPE_LOCAL4;
    public const int INPUTMAPPING_AI_ONE = IngameConstants.PLAYERTYPE_COMPUTER;
    public const int INPUTMAPPING_AI_TWO = IngameConstants.PLAYERTYPE_COMPUTER_2;
    public const int INPUTMAPPING_AI_THREE = IngameConstants.PLAYERTYPE_COMPUTER_3;
    /// <summary>
    /// The online slots are the literal numbers 100, 101 and 102, not IngameConstants values, so a
    /// new online slot needs its own literal.
    /// </summary>
    public const int INPUTMAPPING_ONLINE_PLAYERONE = 100;
    public const int INPUTMAPPING_ONLINE_PLAYERTWO = 101;
    public const int INPUTMAPPING_ONLINE_PLAYERTHREE = 102;

    public bool DEBUG_BUILD;
    public string m_DEBUG_CurrentInputString;

    /// <summary>
    /// Set per build in the inspector and compared against Constants.BUILD_PLATFORM cast to int by
    /// SDK setup, the feature table, controller policy and achievement forwarding. A value outside
    /// that enum gives "UNKNOWN PLATFORM" and false for every feature.
    /// </summary>
    public int CURRENT_BUILDPLATFORM = (int)Constants.BUILD_PLATFORM.PC_TWO;
    /// <summary>
    /// Chooses the Chartboost credentials on Android builds and gates every AGS achievement and
    /// leaderboard call in this class.
    /// </summary>
    public bool IS_AMAZON_BUILD = true;
    /// <summary>
    /// When false, Awake destroys the object named PhotonGameObject and m_PhotonView stays null, so
    /// GetPhotonObject returns null.
    /// </summary>
    public bool INCLUDE_PHOTON = false;

    public GameObject OUYA_ConfirmBtn;
    public GameObject OUYA_BackBtn;

    public GameObject MobileInputSelectGUI;

    public GameObject PhotonGameObject;

    /// <summary>
    /// Fonts swapped in by ChangeFontsIfJapanese; JapaneseFont is used for Russian as well as
    /// Japanese.
    /// </summary>
    public tk2dFont LatinFont;
    public tk2dFont JapaneseFont;

    /// <summary>
    /// Created and loaded in Awake; it holds the language, achievement flags and win counters, so
    /// every method that reads them needs Awake to have run first.
    /// </summary>
    private SaveGame m_SaveGame;

    /// <summary>
    /// Stays true until the first Update, which uses it to load the main menu exactly once.
    /// </summary>
    private bool firstFrame = true;
    /// <summary>
    /// Last state passed to LoadNextScene; only the RULES case reads it, to decide whether to start
    /// a new game mode.
    /// </summary>
    private int m_GamestateCurrent;
    /// <summary>
    /// Frames since the last joystick poll; once it passes 300, Update calls CheckControllers and
    /// resets it to 0.
    /// </summary>
    private int m_ControllerPlugInCounter;
    /// <summary>
    /// Whole text of the current language file; GetLokaElement parses it again on every lookup.
    /// </summary>
    private string m_CurrentLokaText;

    /// <summary>
    /// Turns true on console builds or when a first joystick shows up; nothing after Awake sets it
    /// back to false, so it stays on after the pad is unplugged.
    /// </summary>
    private bool m_ControllerEnabled;

    /// <summary>
    /// Frames left until Update next checks the Chartboost caches.
    /// </summary>
    private int m_ChartboostCacheIntervalCounter;

    /// <summary>
    /// Written only by the GameCircle ready and not-ready handlers.
    /// </summary>
    private bool m_GameCircleReady;

    //some special handling for simply reporting the win number once if player is already in main menu, since
    //otherwise the score-update wouldne be sent if player already is in main menu
    private bool reportAchievementScoreAtMainMenuStart; 

    //PHOTON MULTIPLAYER
    private PhotonView m_PhotonView;

    /// <summary>
    /// True only after LoadNextScene reloads the character menu; every LoadNextScene call clears it
    /// first.
    /// </summary>
    private bool m_IsInCharacterSelection;

    private static GameManager instance;
    
    /// <summary>
    /// Order matters: SaveGame must be loaded before LoadLoka, because the language file is chosen
    /// from the saved language.
    /// </summary>
    void Awake()
    {

        // Keeps this object and all of its fields alive across the Application.LoadLevel calls
        // made by Update and LoadNextScene.
        DontDestroyOnLoad(gameObject);



        if(CURRENT_BUILDPLATFORM == (int)Constants.BUILD_PLATFORM.ANDROID_FREE
            || CURRENT_BUILDPLATFORM == (int)Constants.BUILD_PLATFORM.ANDROID_FULL)
        {
            
            //init cb:
            if(!IS_AMAZON_BUILD)
            {
                ChartboostAndroid.init("CHARTBOOST_APP_ID_GOOGLE", "CHARTBOOST_APP_SIGNATURE_GOOGLE", true);
                
            }else
            {
                ChartboostAndroid.init("CHARTBOOST_APP_ID_AMAZON", "CHARTBOOST_APP_SIGNATURE_AMAZON", true);
              
            }
            
            // Both ad kinds are requested right after init; Update asks for them again later only
            // when a cache is empty.
            ChartboostAndroid.cacheMoreApps();
            ChartboostAndroid.cacheInterstitial(null);


            
            //init flurry:
            FlurryAndroid.onStartSession("FLURRY_API_KEY", false, false);
        }




        // Registering makes the OUYA SDK call OuyaOnPause and OuyaOnResume; OnDestroy unregisters
        // both listeners.
        if(CURRENT_BUILDPLATFORM == (int)Constants.BUILD_PLATFORM.OUYA)
        {
            //OUYA SETUP
            OuyaSDK.registerPauseListener(this);
            OuyaSDK.registerResumeListener(this);

        }


        if(CURRENT_BUILDPLATFORM == (int)Constants.BUILD_PLATFORM.AMAZON_CONSOLE)
        {
            m_GameCircleReady = false;
            // The handlers are subscribed before Init so that ready or not-ready events raised
            // during Init reach this object.
            if (!AGSClient.IsServiceReady())
            {
                AGSClient.ServiceReadyEvent += serviceReadyHandler;
                AGSClient.ServiceNotReadyEvent += serviceNotReadyHandler;


                bool enableLogging = true;
                bool enableLaunchGameCircleSignIn = true;
                bool enableLeaderboards = false;

                AGSClient.Init(enableLogging, enableLaunchGameCircleSignIn, enableLeaderboards);

        
            }
        }



        if(INCLUDE_PHOTON)
        {
            // The view is found by the object name PhotonGameObject, so renaming that object in
            // the scene breaks this lookup.
            m_PhotonView = PhotonView.Get(GameObject.Find("PhotonGameObject"));
        }else
        {
            Destroy(GameObject.Find("PhotonGameObject"));
        }

        m_DEBUG_CurrentInputString = String.Empty;

        m_CurrentLokaText = String.Empty;

        // Loaded before CheckControllers and LoadLoka, since later steps read the saved language
        // and achievement data.
        m_SaveGame = new SaveGame();
        m_SaveGame.LoadFromDisc();

        m_ControllerEnabled = false;

        // On console builds this sets m_ControllerEnabled at once; on other builds it does so only
        // if a first joystick is already connected.
        CheckControllers();

        m_ControllerPlugInCounter = 0;

        LoadLoka();

        // Starting in MAINMENU means the first move to RULES counts as coming from the main menu
        // and starts a game mode.
        m_GamestateCurrent = (int)Constants.GAMESTATE.MAINMENU; //initial


        m_IsInCharacterSelection = false;

        // Setting the static here spares the Instance getter its name lookup.
        instance = this;



        // The first Chartboost cache check comes 180 frames after the first frame.
        m_ChartboostCacheIntervalCounter = 180;

        reportAchievementScoreAtMainMenuStart = false;

    }


    /// <summary>
    /// Subscribed in Awake on Amazon console builds; it and serviceNotReadyHandler are the only
    /// writers of m_GameCircleReady after Awake.
    /// </summary>
    private void serviceReadyHandler()
    {
        m_GameCircleReady = true;
    }
    private void serviceNotReadyHandler(string error)
    {
        m_GameCircleReady = false;
    }

    public PhotonView GetPhotonObject()
    {
        return m_PhotonView;
    }

    /// <summary>
    /// Scans PhotonNetwork.playerList for a matching ID; with no match it logs an error and returns
    /// null, so callers must check the result.
    /// </summary>
    public PhotonPlayer GetPhotonPlayerFromId(int photonId)
    {
        foreach(PhotonPlayer player in PhotonNetwork.playerList)
        {
            if(player.ID == photonId)
            {
                return player;
            }
        }
        Debug.LogError ("ERROR: WRONG PLAYER ID: " + photonId);
        return null;
    }

    /// <summary>
    /// PhotonNetwork.otherPlayers lists every player in the room except the local one.
    /// </summary>
    public PhotonPlayer[] GetAllClientPhotonPlayers()
    {
        return PhotonNetwork.otherPlayers;
    }

	// Use this for initialization
	void Start () {
        firstFrame = true;
	}

    public void ServiceReadyHandler()
    {
        m_GameCircleReady = true;
    }
	
	// Update is called once per frame
    public void Update()
    {
        // First frame: it sets the controller counter to 290 and loads the main menu, and it skips
        // the Chartboost countdown that frame.
        if(firstFrame)
        {
            firstFrame = false;

            //check controllers shortly after the first frame
            m_ControllerPlugInCounter = 290;


            // Because this object was kept with DontDestroyOnLoad, it carries on into the main
            // menu scene.
            Application.LoadLevel(Constants.GLOBAL_MAIN_MENU);
        }else if(m_ChartboostCacheIntervalCounter == 0)
        {
            // Trace: the counter starts at 180, counts down on frames 2 to 181, hits 0 on frame
            // 182, and from then on the check runs every 91 frames (90 countdown frames plus the
            // check frame).
            m_ChartboostCacheIntervalCounter = 90;
            
            // A cache is requested only when it is empty, so a ready ad is not fetched again.
            if(!ChartboostAndroid.hasCachedInterstitial(null))
            {
                ChartboostAndroid.cacheInterstitial(null);
            }
            
            if(!ChartboostAndroid.hasCachedMoreApps())
            {
                ChartboostAndroid.cacheMoreApps();
            }
        }else
        {
            --m_ChartboostCacheIntervalCounter;
        }

        // Trace: the first frame sets 290 and this increment makes it 291; on the 11th frame it
        // reaches 301, CheckControllers runs, and after the reset the next check comes every 301
        // frames.
        ++m_ControllerPlugInCounter;
        if(m_ControllerPlugInCounter > 300)
        {

            //do every 5 seconds
            CheckControllers();
            m_ControllerPlugInCounter = 0;
        }
    }

    public void OnGUI()
    {
    }

    /// <summary>
    /// Unregisters the OUYA listeners that Awake registered on OUYA builds.
    /// </summary>
    void OnDestroy()
    {
        OuyaSDK.unregisterPauseListener(this);
        OuyaSDK.unregisterResumeListener(this);
    }

    #region OUYA_RESPONSE
    /// <summary>
    /// An OUYA pause only pauses music; game state is left as is.
    /// </summary>
    public void OuyaOnPause()
    {
        SoundManager.Instance.PauseMusic ();
    }

    public void OuyaOnResume()
    {
        SoundManager.Instance.ResumeMusic ();
    }
    #endregion

    void OnApplicationResume()
    {
        // The analytics session that the pause ended starts again, on the builds that started it.
        if(CURRENT_BUILDPLATFORM == (int)Constants.BUILD_PLATFORM.ANDROID_FREE
            || CURRENT_BUILDPLATFORM == (int)Constants.BUILD_PLATFORM.ANDROID_FULL)
        {
            FlurryAndroid.onStartSession("FLURRY_API_KEY", false, false);
        }
        SoundManager.Instance.ResumeMusic ();
    }
    /// <summary>
    /// A true status ends the Flurry session and pauses music; a false status goes to
    /// OnApplicationResume, which restarts the session on Android builds and resumes music.
    /// </summary>
    void OnApplicationPause(bool pauseStatus)
    {
        // Unity sends this message with false when the app comes back.
        if(!pauseStatus)
        {
            OnApplicationResume();
            return;
        }
        FlurryAndroid.onEndSession();
        
        SoundManager.Instance.PauseMusic ();
    }


    
    /// <summary>
    /// Maps each known build platform to a display name; any value outside the listed cases returns
    /// "UNKNOWN PLATFORM".
    /// </summary>
    public string GetCurrentPlatformAsString()
    {
    
        if(CURRENT_BUILDPLATFORM == (int)Constants.BUILD_PLATFORM.iOS_FREE)
        {
            return "iOS Free";
        }
        if(CURRENT_BUILDPLATFORM == (int)Constants.BUILD_PLATFORM.iOS_FULL)
        {
            return "iOS Full";
        }
        if(CURRENT_BUILDPLATFORM == (int)Constants.BUILD_PLATFORM.ANDROID_FREE)
        {
            return "Android Free";
        }
        if(CURRENT_BUILDPLATFORM == (int)Constants.BUILD_PLATFORM.ANDROID_FULL)
        {
            return "Android Full";
        }
        if(CURRENT_BUILDPLATFORM == (int)Constants.BUILD_PLATFORM.OUYA)
        {
            return "OUYA";
        }
        if(CURRENT_BUILDPLATFORM == (int)Constants.BUILD_PLATFORM.GAMESTICK)
        {
            return "GameStick";
        }
        if(CURRENT_BUILDPLATFORM == (int)Constants.BUILD_PLATFORM.AMAZON_CONSOLE)
        {
            return "Amazon Console";
        }
        if(CURRENT_BUILDPLATFORM == (int)Constants.BUILD_PLATFORM.PC_ONE)
        {
            return "PC v1";
        }
        if(CURRENT_BUILDPLATFORM == (int)Constants.BUILD_PLATFORM.PC_TWO)
        {
            return "PC v2";
        }
        if(CURRENT_BUILDPLATFORM == (int)Constants.BUILD_PLATFORM.PS3)
        {
            return "PlayStation3";
        }
        return "UNKNOWN PLATFORM";
    }

    /// <summary>
    /// True only between a LoadNextScene(MAINMENU, 666) call and the next LoadNextScene call, which
    /// clears it.
    /// </summary>
    public bool ReportAchievementScoreAtMainMenuStart()
    {
        return reportAchievementScoreAtMainMenuStart;
    }

    public void ReportAchievementScoreRoundsWonNow()
    {
        Debug.Log ("TODO: REPORT ACH SCORE ROUNDS WON NOW!");
    }

    /// <summary>
    /// Passes 0 as the extra information, so MAINMENU does not set the report flag, RULES starts
    /// game mode 0, and character selection moves forward.
    /// </summary>
    public void LoadNextScene(int gamestateToLoad)
    {
        this.LoadNextScene(gamestateToLoad, 0);
    }

    /// <summary>
    /// Sets m_GamestateCurrent and loads the scene for the given state; additionalInformation is
    /// read only for MAINMENU, RULES and LOAD_CHAR_SELECT.
    /// </summary>
    public void LoadNextScene(int gamestateToLoad, int additionalInformation)
    {
 

        // Runs on every call, before the new scene loads.
        Resources.UnloadUnusedAssets();

        // Both flags are cleared on every call, even for a state no case matches; such a state
        // changes nothing else and loads no scene.
        reportAchievementScoreAtMainMenuStart = false;
        m_IsInCharacterSelection = false;
     
        switch(gamestateToLoad)
        {
            case (int)Constants.GAMESTATE.MAINMENU:
         

                // Only this value sets the flag; the MAINMENU scene then loads again even when it
                // is already the current scene.
                if(additionalInformation == 666)
                {
                    //special handling for activating achievement progress at the start of the main menu (since otherwise, scene would not load a
                    //second time, since already in main menu :D
                    reportAchievementScoreAtMainMenuStart = true;
                }


                m_GamestateCurrent = gamestateToLoad;

                Application.LoadLevel(Constants.GLOBAL_MAIN_MENU);
                break;
            case (int)Constants.GAMESTATE.RULES:

                // Example: MAINMENU to RULES calls StartGameMode with additionalInformation as the
                // mode; WEAPONS back to RULES does not, so a running mode is not restarted.
                if(m_GamestateCurrent == (int)Constants.GAMESTATE.MAINMENU)
                {
                    Debug.Log ("LOADING NEXT SCENE AND STARTING GAMEMODE");
                    //first start new sp/mp game when coming from mainmenu
                    IngameLogic.Instance.StartGameMode(additionalInformation);
                }
                m_GamestateCurrent = gamestateToLoad;

                Application.LoadLevel(Constants.GLOBAL_RULES_MENU);
                break;
            case (int)Constants.GAMESTATE.WEAPONS:
                m_GamestateCurrent = gamestateToLoad;

                Application.LoadLevel(Constants.GLOBAL_WEAPONS_MENU);
                break;
            case (int)Constants.GAMESTATE.DONATEMENU:
                
                m_GamestateCurrent = gamestateToLoad;
                
                Application.LoadLevel(Constants.GLOBAL_DONATE_MENU);
                break;
            case (int)Constants.GAMESTATE.LOAD_CHAR_SELECT:


        
                // -1 steps back one player in character selection; any other value steps forward.
                if(additionalInformation == -1)
                {
                    //selecting prev char to select
                    if(IngameLogic.Instance.GetCurrentPlayerToChooseCharacter() == 1)
                    {
                        IngameLogic.Instance.ResetCharSelection();
                        m_GamestateCurrent = gamestateToLoad;
                        
                        Application.LoadLevel(Constants.GLOBAL_WEAPONS_MENU);
                    }else
                    {
                        IngameLogic.Instance.DecreaseCharSelection();

                        m_IsInCharacterSelection = true;
                        m_GamestateCurrent = gamestateToLoad;
                        
                        Application.LoadLevel(Constants.GLOBAL_CHARACTER_MENU);
                    }
                }else
                {
                    // When all players have chosen, a new game is set up and the load scene opens;
                    // otherwise the next player gets the character menu.
                    if(IngameLogic.Instance.FinishedCharacterSelection())
                    {
                        IngameLogic.Instance.InitializeNewGame();


                        m_GamestateCurrent = gamestateToLoad;

                        Application.LoadLevel(Constants.GLOBAL_LOADGAME_SCENE);
                    }else
                    {
                        IngameLogic.Instance.IncreaseCharSelection();

                        m_IsInCharacterSelection = true;
                        m_GamestateCurrent = gamestateToLoad;

                        Application.LoadLevel(Constants.GLOBAL_CHARACTER_MENU);
                    }
                }
                break;
            // Loads the same scene as a finished character selection but skips InitializeNewGame.
            case (int)Constants.GAMESTATE.LOAD_FIRST_ROUND:

                m_GamestateCurrent = gamestateToLoad;
                Application.LoadLevel(Constants.GLOBAL_LOADGAME_SCENE);
                break;
            case (int)Constants.GAMESTATE.INGAME:

                m_GamestateCurrent = gamestateToLoad;

                Application.LoadLevel(Constants.GLOBAL_MAIN_SCENE);
                break;
            case (int)Constants.GAMESTATE.RESULTS:


                m_GamestateCurrent = gamestateToLoad;
                Application.LoadLevel(Constants.GLOBAL_RESULT_SCENE);
                break;
        }
    }


    /// <summary>
    /// Each line after the first is read as key=value; the first match by exact key is returned
    /// with every double quote removed.
    /// </summary>
    public string GetLokaElement(string elementKey)
    {
        StringReader reader = new StringReader(m_CurrentLokaText);
        
        if (reader != null) 
        {
            String line = reader.ReadLine();
            //skip first line
            line = reader.ReadLine();
            
            while(line != null)
            {

                // The comparison is exact and case-sensitive, so spaces around '=' become part of
                // the key.
                if(line.Split (new char[]{'='})[0] == elementKey)
                {
                    // Only the text between the first and second '=' is kept. Example: TITLE="Sci
                    // Fighters" gives Sci Fighters; A=b=c gives b.
                    String toReturn = line.Split (new char[]{'='})[1];
                    toReturn = toReturn.Replace( "\"", string.Empty);
                    reader.Close();
                    return toReturn;
                }
                
                line = reader.ReadLine();
            }
        }
        
        reader.Close ();
        // Returned when no line matches, including when the language text is empty.
        return "NOT FOUND";
  
    }
    
    /// <summary>
    /// The language is saved to disc before the text is reloaded, so the choice persists; text
    /// already on screen is not redrawn here.
    /// </summary>
    public void ChangeLoka(int newLanguage)
    {
        m_SaveGame.SetLanguage(newLanguage);
        m_SaveGame.SaveToDisc();
        
        LoadLoka ();
    }
    
    public int GetLanguage()
    {
        return m_SaveGame.GetLanguage();
    }
    
    /// <summary>
    /// Loads the whole language file into m_CurrentLokaText by the saved language; GetLokaElement
    /// reads from it.
    /// </summary>
    private void LoadLoka()
    {
        TextAsset loka;
        switch(m_SaveGame.GetLanguage())
        {
            case Constants.LANG_ENGLISH:
                loka = ((TextAsset)Resources.Load ("Loka/SciFighters_English"));
                m_CurrentLokaText = loka.text;
                break;
            case Constants.LANG_GERMAN:
                loka = ((TextAsset)Resources.Load ("Loka/SciFighters_German"));
                m_CurrentLokaText = loka.text;
                break;
            case Constants.LANG_FRENCH:
                loka = ((TextAsset)Resources.Load ("Loka/SciFighters_French"));
                m_CurrentLokaText = loka.text;
                break;
            case Constants.LANG_DUTCH:
                loka = ((TextAsset)Resources.Load ("Loka/SciFighters_Dutch"));
                m_CurrentLokaText = loka.text;
                break;
            case Constants.LANG_RUSSIAN:
                loka = ((TextAsset)Resources.Load ("Loka/SciFighters_Russian"));
                m_CurrentLokaText = loka.text;
                break;
            case Constants.LANG_JAPANESE:
                loka = ((TextAsset)Resources.Load ("Loka/SciFighters_Japanese"));
                m_CurrentLokaText = loka.text;
                break;
            // Any language number without its own case falls back to the English file.
            default:
                loka = ((TextAsset)Resources.Load ("Loka/SciFighters_English"));
                m_CurrentLokaText = loka.text;
                break;
        }
    }

    
    /// <summary>
    /// For Japanese or Russian it switches most scene text meshes to JapaneseFont with tighter
    /// spacing and smaller scale; for other languages it changes fonts back only when
    /// alsoChangeIfNotJapanese is true.
    /// </summary>
    public void ChangeFontsIfJapanese(bool alsoChangeIfNotJapanese)
    {

        if(GameManager.Instance.GetLanguage () == Constants.LANG_JAPANESE || GameManager.Instance.GetLanguage () == Constants.LANG_RUSSIAN)
        {

            UnityEngine.Object[] allObjects = UnityEngine.Object.FindSceneObjectsOfType(typeof(tk2dTextMesh));
            

            foreach(tk2dTextMesh text in allObjects)
            {


                // Meshes named here keep their font, spacing and scale; only the meshes not listed
                // are changed and committed.
                if(text.name != "MainMenuCredits" && text.gameObject.name != "MainMenuCreditsSmallLines"
                   && text.gameObject.name != "CharacterDescription_NameText"
                   && text.name != "ResultScenePlayer1_Score" && text.name != "ResultScenePlayer2_Score" && text.name != "ResultScenePlayer3_Score" && text.name != "ResultScenePlayer4_Score"
                   && text.name != "IngameSettingsPopUp_RoundsNumber"
                   && text.name != "ResultSceneNumber1" && text.name != "ResultSceneNumber2" && text.name != "ResultSceneNumber3" && text.name != "ResultSceneNumber4"
                   && text.name != "ResultScenePlayer1_WinText" && text.name != "ResultScenePlayer2_WinText" && text.name != "ResultScenePlayer3_WinText" && text.name != "ResultScenePlayer4_WinText"
                   )
                {
                    
                        text.font = JapaneseFont.data;
       
                        // Russian gets spacing -22 and Japanese -9, both on JapaneseFont.
                        if (GameManager.Instance.GetLanguage () == Constants.LANG_RUSSIAN)
                         text.Spacing = -22f;
                        else
                        text.Spacing = -9f;
                    

                

                // Meshes in this second list keep their scale; IngameSettingsPopUp_RoundsText is
                // in it, and the branch below sets its scale directly instead.
                if(text.name != "MainMenu_LocalMultiplayerButton" && text.name != "MainMenu_SinglePlayerButton" && text.name != "MainMenu_WiFiMultiplayerButton"
                   //fat texts:
                   && text.name != "IngameSettingsPopUp_BackText" && text.name != "IngameSettingsPopUp_HeaderText" && text.name != "IngameSettingsPopUp_OkText" && text.name != "IngameSettingsPopUp_RoundsText"   
                   && text.name != "IngamePlayerGUI_01_Text" && text.name != "IngamePlayerGUI_01_AmmuText" && text.name != "IngamePlayerGUI_02_Text" && text.name != "IngamePlayerGUI_02_AmmuText" 
                   && text.name != "IngamePlayerGUI_03_Text" && text.name != "IngamePlayerGUI_03_AmmuText" && text.name != "IngamePlayerGUI_04_Text" && text.name != "IngamePlayerGUI_04_AmmuText"
                   )
                {
                    // The factors multiply the current scale, so each call shrinks the same meshes
                    // again: an x scale of 1 becomes 0.8, then 0.64.
                    text.scale = new Vector3(text.scale.x*0.8f, text.scale.y*0.85f, text.scale.z);
                    
                }else if(text.name == "IngameSettingsPopUp_RoundsText")
                {
                    // An absolute scale, so repeated calls give the same size; the Latin branch
                    // sets this mesh back to 0.35.
                    text.scale = new Vector3(0.28f, 0.28f, 1f);
                }

                // Commit rebuilds the mesh so the font, spacing and scale changes show.
                text.Commit ();
                }
            }
        }else
        {
            // Every text mesh gets LatinFont and spacing -1; scale is set only for the rounds
            // text.
            if(alsoChangeIfNotJapanese)
            {
                //change font back to normal fonts, if not yet the case
                
                UnityEngine.Object[] allObjects = UnityEngine.Object.FindSceneObjectsOfType(typeof(tk2dTextMesh));
                
                foreach(tk2dTextMesh text in allObjects)
                {
                    text.font = LatinFont.data;
                    text.Spacing = -1f;
                    
                    if(text.name == "IngameSettingsPopUp_RoundsText")
                    {
                        text.scale = new Vector3(0.35f, 0.35f, 1f);
                    }
                    
                    text.Commit ();
                }
            }
        }
    }
    
  
    /// <summary>
    /// Maps each known achievement ID to a SaveGame slot from 0 to 17 and records it only if that
    /// slot is not yet won.
    /// </summary>
    public void ReportAchievement(string achievementID)
    {
        bool isUnknownAchievement = false;

        switch(achievementID)
        {
            case "ACHID_SCIFI_WIN_NO_MOVE":
                if(!m_SaveGame.HasWonAchievement(0))
                {
                    m_SaveGame.ReportAchievement(0);
                }
                break;
            case "ACHID_SCIFI_EAT_ONE":
                if(!m_SaveGame.HasWonAchievement(1))
                {
                    m_SaveGame.ReportAchievement(1);
                }
                break;
            case "ACHID_SCIFI_EAT_ALL":
                if(!m_SaveGame.HasWonAchievement(2))
                {
                    m_SaveGame.ReportAchievement(2);
                }
                break;
            case "ACHID_SCIFI_WIN_5_3":
                if(!m_SaveGame.HasWonAchievement(3))
                {
                    m_SaveGame.ReportAchievement(3);
                }
                break;
            case "ACHID_SCIFI_WIN_5_0":
                if(!m_SaveGame.HasWonAchievement(4))
                {
                    m_SaveGame.ReportAchievement(4);
                }
                break;
            case "ACHID_SCIFI_WIN_3ROUNDS":
                if(!m_SaveGame.HasWonAchievement(5))
                {
                    m_SaveGame.ReportAchievement(5);
                }
                break;
            case "ACHID_SCIFI_WIN_15ROUNDS":
                if(!m_SaveGame.HasWonAchievement(6))
                {
                    m_SaveGame.ReportAchievement(6);
                }
                break;
            case "ACHID_SCIFI_WIN_25ROUNDS":
                if(!m_SaveGame.HasWonAchievement(7))
                {
                    m_SaveGame.ReportAchievement(7);
                }
                break;
            case "ACHID_SCIFI_WIN_50ROUNDS":
                if(!m_SaveGame.HasWonAchievement(8))
                {
                    m_SaveGame.ReportAchievement(8);
                }
                break;
            case "ACHID_SCIFI_WIN_100ROUNDS":
                if(!m_SaveGame.HasWonAchievement(9))
                {
                    m_SaveGame.ReportAchievement(9);
                }
                break;
                //win 1 match
            case "ACHID_SCIFI_WIN_1MATCH":
                if(!m_SaveGame.HasWonAchievement(10))
                {
                    m_SaveGame.ReportAchievement(10);
                }
                break;
                //win 5 matches
            case "ACHID_SCIFI_WIN_5MATCHES":
                if(!m_SaveGame.HasWonAchievement(11))
                {
                    m_SaveGame.ReportAchievement(11);
                }
                break;
                //win 20 matches
            case "ACHID_SCIFI_WIN_20MATCHES":
                if(!m_SaveGame.HasWonAchievement(12))
                {
                    m_SaveGame.ReportAchievement(12);
                }
                break;
                //win 50 matches
            case "ACHID_SCIFI_WIN_50MATCHES":
                if(!m_SaveGame.HasWonAchievement(13))
                {
                    m_SaveGame.ReportAchievement(13);
                }
                break;
                //1x multiplayer
            case "ACHID_SCIFI_WIFI_1":
                if(!m_SaveGame.HasWonAchievement(14))
                {
                    m_SaveGame.ReportAchievement(14);
                }
                break;
                //10x multiplayer
            case "ACHID_SCIFI_WIFI_10":
                if(!m_SaveGame.HasWonAchievement(15))
                {
                    m_SaveGame.ReportAchievement(15);
                }
                break;
                //50x multiplayer
            case "ACHID_SCIFI_WIFI_50":
                if(!m_SaveGame.HasWonAchievement(16))
                {
                    m_SaveGame.ReportAchievement(16);
                }
                break;
                //100x multiplayer
            case "ACHID_SCIFI_WIFI_100":
                if(!m_SaveGame.HasWonAchievement(17))
                {
                    m_SaveGame.ReportAchievement(17);
                }
                break;

            // Unknown IDs touch neither the save game nor the online service.
            default:
                //not an achievement of this game
                isUnknownAchievement = true;
                break;
        }

        // Forwarding depends only on the ID being known, so an achievement already won locally is
        // sent again.
        if(!isUnknownAchievement)
        {
            if(CURRENT_BUILDPLATFORM == (int)Constants.BUILD_PLATFORM.ANDROID_FREE
                || CURRENT_BUILDPLATFORM == (int)Constants.BUILD_PLATFORM.ANDROID_FULL
                || CURRENT_BUILDPLATFORM == (int)Constants.BUILD_PLATFORM.AMAZON_CONSOLE)
            {
                if(IS_AMAZON_BUILD)
                {
                    // Progress 100 marks the achievement complete on the Amazon service; this runs
                    // only on Android or Amazon console builds with IS_AMAZON_BUILD set.
                    AGSAchievementsClient.UpdateAchievementProgress(achievementID, 100);
                }
            }
        }
    }

    /// <summary>
    /// Fixed table of which features each build platform offers.
    /// </summary>
    public bool IsFeatureEnabledOnCurrentPlatform(int feature)
    {
     
        switch(CURRENT_BUILDPLATFORM)
        {
            case (int)Constants.BUILD_PLATFORM.iOS_FREE:
                switch(feature)
                {
                    case Constants.IAP_CHAR_FREE:
                    return true;
                    
                    case Constants.IAP_CHAR_PREMIUM:
                    // The free iOS build is the only case that asks HasPurchasedIAP; every other
                    // answer is fixed.
                    return HasPurchasedIAP(Constants.IAP_CHAR_PREMIUM);
                    
                    case Constants.IAP_CHAR_SPECIAL:
                    return false;
                    
                    case Constants.IAP_INAPP_NO_AD:
                    return false;
                    
                    case Constants.IAP_MULTIPLAYER_BLUETOOTH_WIFI:
                    return true;
                }
                // A feature missing from a platform's inner switch breaks out of it and ends at
                // the false below.
                break;
            case (int)Constants.BUILD_PLATFORM.iOS_FULL:
                switch(feature)
                {
                    case Constants.IAP_CHAR_FREE:
                    return true;
                    
                    
                    case Constants.IAP_CHAR_PREMIUM:
                    return true;
                    
                    case Constants.IAP_CHAR_SPECIAL:
                    return false;
                    
                    case Constants.IAP_INAPP_NO_AD:
                    return false;
                    
                    case Constants.IAP_MULTIPLAYER_BLUETOOTH_WIFI:
                    return true;
                }
                break;
            case (int)Constants.BUILD_PLATFORM.ANDROID_FREE:
                switch(feature)
                {
                    case Constants.IAP_CHAR_FREE:
                    return true;
                    
                    case Constants.IAP_CHAR_PREMIUM:
                    return false;
                    
                    case Constants.IAP_CHAR_SPECIAL:
                    return false;
                    
                    case Constants.IAP_INAPP_NO_AD:
                    return false;
                    
                    case Constants.IAP_MULTIPLAYER_BLUETOOTH_WIFI:
                    return false;
                }
                break;
            case (int)Constants.BUILD_PLATFORM.ANDROID_FULL:
                switch(feature)
                {
                    case Constants.IAP_CHAR_FREE:
                    return true;
                    
                    case Constants.IAP_CHAR_PREMIUM:
                    return true;
                    
                    case Constants.IAP_CHAR_SPECIAL:
                    return false;
                    
                    case Constants.IAP_INAPP_NO_AD:
                    return false;
                    
                    case Constants.IAP_MULTIPLAYER_BLUETOOTH_WIFI:
                    return false;
                }
                break;
            case (int)Constants.BUILD_PLATFORM.OUYA:
                switch(feature)
                {
                    case Constants.IAP_CHAR_FREE:
                    return true;
                    
                    case Constants.IAP_CHAR_PREMIUM:
                    return true;
                    
                    case Constants.IAP_CHAR_SPECIAL:
                    return true;
                    
                    case Constants.IAP_INAPP_NO_AD:
                    return false;
                    
                    case Constants.IAP_MULTIPLAYER_BLUETOOTH_WIFI:
                    return false;
                }
                break;
            case (int)Constants.BUILD_PLATFORM.GAMESTICK:
                switch(feature)
                {
                    case Constants.IAP_CHAR_FREE:
                    return true;
                    
                    case Constants.IAP_CHAR_PREMIUM:
                    return true;
                    
                    case Constants.IAP_CHAR_SPECIAL:
                    return true;
                    
                    case Constants.IAP_INAPP_NO_AD:
                    return false;
                    
                    case Constants.IAP_MULTIPLAYER_BLUETOOTH_WIFI:
                    return false;
                }
                break;
            case (int)Constants.BUILD_PLATFORM.AMAZON_CONSOLE:
                switch(feature)
                {
                    case Constants.IAP_CHAR_FREE:
                    return true;
                    
                    case Constants.IAP_CHAR_PREMIUM:
                    return true;
                    
                    case Constants.IAP_CHAR_SPECIAL:
                    return true;
                    
                    case Constants.IAP_INAPP_NO_AD:
                    return false;
                    
                    case Constants.IAP_MULTIPLAYER_BLUETOOTH_WIFI:
                    return false;
                }
                break;
            case (int)Constants.BUILD_PLATFORM.PC_ONE:
                switch(feature)
                {
                    case Constants.IAP_CHAR_FREE:
                    return true;
                    
                    case Constants.IAP_CHAR_PREMIUM:
                    return true;
                    
                    case Constants.IAP_CHAR_SPECIAL:
                    return false;
                    
                    case Constants.IAP_INAPP_NO_AD:
                    return false;
                    
                    case Constants.IAP_MULTIPLAYER_BLUETOOTH_WIFI:
                    return false;
                }
                break;
            case (int)Constants.BUILD_PLATFORM.PC_TWO:
                switch(feature)
                {
                    case Constants.IAP_CHAR_FREE:
                    return true;
                    
                    case Constants.IAP_CHAR_PREMIUM:
                    return true;
                    
                    case Constants.IAP_CHAR_SPECIAL:
                    return true;
                    
                    case Constants.IAP_INAPP_NO_AD:
                    return true;
                    
                    case Constants.IAP_MULTIPLAYER_BLUETOOTH_WIFI:
                    return false;
                }
                break;
            case (int)Constants.BUILD_PLATFORM.PS3:
                switch(feature)
                {
                    case Constants.IAP_CHAR_FREE:
                    return true;
                    
                    case Constants.IAP_CHAR_PREMIUM:
                    return true;
                    
                    case Constants.IAP_CHAR_SPECIAL:
                    return true;
                    
                    case Constants.IAP_INAPP_NO_AD:
                    return true;
                    
                    case Constants.IAP_MULTIPLAYER_BLUETOOTH_WIFI:
                    return false;
                }
                break;
        }
     
        // Reached for an unknown platform or a feature the platform's table does not list.
        return false;
    }
    


    /// <summary>
    /// The full and short names differ only for Captain Gritt; an unknown character number returns
    /// "XXX" in both modes.
    /// </summary>
    public string GetCharName(int charNr, bool fullName)
    {
        if(fullName)
        {
            switch(charNr)
            {
                case Constants.CHAR_CAPTAIN_GRITT:
                    return "CAPTAIN GRITT THRASHWOOD";
                case Constants.CHAR_POLLY_DEVEAUX:
                    return "POLLY DEVEAUX";
                case Constants.CHAR_P30:
                    return "P30";
                case Constants.CHAR_SKIP_SMALLMAN:
                    return "SKIP SMALLMAN";
            }
        }else
        {
            switch(charNr)
            {
                case Constants.CHAR_CAPTAIN_GRITT:
                    return "CAPTAIN GRITT";
                case Constants.CHAR_POLLY_DEVEAUX:
                    return "POLLY DEVEAUX";
                case Constants.CHAR_P30:
                    return "P30";
                case Constants.CHAR_SKIP_SMALLMAN:
                    return "SKIP SMALLMAN";
            }
        }

        return "XXX";

    }

    /// <summary>
    /// The popup is offered only on OUYA builds and only while the stored donation value is 0 or
    /// less.
    /// </summary>
    public bool ShowDonationPopUp()
    {
        if(Instance.CURRENT_BUILDPLATFORM != (int)Constants.BUILD_PLATFORM.OUYA)
        {
            return false;

        }

        // PlayerPrefs.GetInt returns 0 for a missing key, so a player with no record still sees
        // the popup.
        if(PlayerPrefs.GetInt("SCIFI_MADE_DONATE") > 0)
        {
            return false;
        }

        return true;
    }

    private bool HasPurchasedIAP(int feature)
    {
        return true;
    }

    /// <summary>
    /// Console builds always use controller menu input; other builds use it once CheckControllers
    /// has seen a first joystick.
    /// </summary>
    public bool UseMenuControllerInput()
    {
        if(CURRENT_BUILDPLATFORM == (int)Constants.BUILD_PLATFORM.OUYA
            || CURRENT_BUILDPLATFORM == (int)Constants.BUILD_PLATFORM.AMAZON_CONSOLE
           || CURRENT_BUILDPLATFORM == (int)Constants.BUILD_PLATFORM.PS3
           || CURRENT_BUILDPLATFORM == (int)Constants.BUILD_PLATFORM.GAMESTICK
                || m_ControllerEnabled)
        {
            return true;
        }

        return false;
    }


    /// <summary>
    /// Console builds set the flag and return at once; other builds look only at the first joystick
    /// slot.
    /// </summary>
    private void CheckControllers()
    {

        if(CURRENT_BUILDPLATFORM == (int)Constants.BUILD_PLATFORM.OUYA
            || CURRENT_BUILDPLATFORM == (int)Constants.BUILD_PLATFORM.AMAZON_CONSOLE
           || CURRENT_BUILDPLATFORM == (int)Constants.BUILD_PLATFORM.GAMESTICK
           || CURRENT_BUILDPLATFORM == (int)Constants.BUILD_PLATFORM.PS3)
        {
            //controller always enabled on those platforms
            m_ControllerEnabled = true;

            return;
        }

        if(ControllerOneEnabled())
        {
            Debug.Log("CONTR CONNECTED");
            // Menu controller navigation is switched on only at the moment the flag goes from
            // false to true, not on every poll.
            if(!m_ControllerEnabled)
            {
                Debug.Log ("Controller detected!");
                m_ControllerEnabled = true;
                
                ActivateControllerInputInMenu(true);

            }
        }

    }

    public bool IsInCharacterSelection()
    {
        return m_IsInCharacterSelection;
    }

    /// <summary>
    /// Finds the object named ScreenLogic and passes the flag to the first screen script present on
    /// it, in the order main menu, results, character selection, entering, rules, weapons, then the
    /// IngameLogic object.
    /// </summary>
    public void ActivateControllerInputInMenu(bool activateControllerNavigation)
    {
        Debug.Log ("Warning - this is kind of dirty...");
        // Without a ScreenLogic object the call does nothing, so scenes lacking one get no
        // controller navigation from here.
        if(GameObject.Find("ScreenLogic") == null)
            return;

        Screen_MainMenu mainMenuLogic = GameObject.Find("ScreenLogic").GetComponent<Screen_MainMenu>();
        Screen_Results resultsLogic = GameObject.Find("ScreenLogic").GetComponent<Screen_Results>();
        Screen_CharacterSelection charSelectionLogic = GameObject.Find("ScreenLogic").GetComponent<Screen_CharacterSelection>();
        Screen_Entering enteringLogic = GameObject.Find("ScreenLogic").GetComponent<Screen_Entering>();
        Screen_Rules rulesLogic = GameObject.Find("ScreenLogic").GetComponent<Screen_Rules>();
        Screen_Weapons weaponsLogic = GameObject.Find("ScreenLogic").GetComponent<Screen_Weapons>();

        // IngameLogic is looked up on its own object by name, and only if none of the screen
        // scripts is found.
        IngameLogic ingameLogic  = GameObject.Find("IngameLogic").GetComponent<IngameLogic>();

        if(mainMenuLogic != null)
        {
            mainMenuLogic.ActivateControllerMenu(activateControllerNavigation);
        }else if(resultsLogic != null)
        {
            resultsLogic.ActivateControllerMenu(activateControllerNavigation);
        }else if(charSelectionLogic != null)
        {
            Debug.Log ("CHAR MENU: TODO");
            charSelectionLogic.ActivateControllerMenu(activateControllerNavigation);
        }else if(enteringLogic != null)
        {
            enteringLogic.ActivateControllerMenu(activateControllerNavigation);
        }else if(rulesLogic != null)
        {
            rulesLogic.ActivateControllerMenu(activateControllerNavigation);
        }else if(weaponsLogic != null)
        {
            Debug.Log ("WEAPONS MENU: TODO");
            weaponsLogic.ActivateControllerMenu(activateControllerNavigation);
        }else if(ingameLogic != null)
        {
            ingameLogic.ActivateControllerMenu(activateControllerNavigation);
        }
    }

    public void OpenGameCircle()
    {
        if(CURRENT_BUILDPLATFORM == (int)Constants.BUILD_PLATFORM.ANDROID_FREE
            || CURRENT_BUILDPLATFORM == (int)Constants.BUILD_PLATFORM.ANDROID_FULL)
        {
            Debug.Log ("TODO!");
        }
    }

    /// <summary>
    /// The length check comes first so an empty array is not indexed; an empty name in slot 0
    /// counts as no controller.
    /// </summary>
    public bool ControllerOneEnabled()
    {

        return Input.GetJoystickNames().Length > 0 && !string.IsNullOrEmpty(Input.GetJoystickNames()[0]);
    }
    
    /// <summary>
    /// Same test as ControllerOneEnabled, for the second joystick slot.
    /// </summary>
    public bool ControllerTwoEnabled()
    {
        return Input.GetJoystickNames().Length > 1 && !string.IsNullOrEmpty(Input.GetJoystickNames()[1]);
    }

    /// <summary>
    /// Only the aliases WON_5_ROUND_MATCH and WON_ROUND are handled; any other alias does nothing.
    /// </summary>
    public void AddAchievementProgress(string achievementAlias)
    {
        if(achievementAlias == "WON_5_ROUND_MATCH")
        {
            // The counter is raised before the score is submitted and the thresholds are read, so
            // both use the new total.
            m_SaveGame.Report5RoundMatchWon();

            if(CURRENT_BUILDPLATFORM == (int)Constants.BUILD_PLATFORM.AMAZON_CONSOLE
               || CURRENT_BUILDPLATFORM == (int)Constants.BUILD_PLATFORM.ANDROID_FREE
               || CURRENT_BUILDPLATFORM == (int)Constants.BUILD_PLATFORM.ANDROID_FULL)
            {
                if(IS_AMAZON_BUILD)
                {
                    // Submits the whole running total, not the increment, on Android or Amazon
                    // console builds with IS_AMAZON_BUILD set.
                    AGSLeaderboardsClient.SubmitScore("LEADID_SCIFI_MATCHES_OFFLINE", m_SaveGame.GetNumberOf5RoundMatchesWon());
                }
            }


            //achievements: 1,5,20,50
            switch(m_SaveGame.GetNumberOf5RoundMatchesWon())
            {
                // Thresholds are matched exactly, so the achievement fires only on the call that
                // brings the count to 1, 5, 20 or 50.
                case 1:
                    ReportAchievement("ACHID_SCIFI_WIN_1MATCH");
                    break;
                case 5:
                    ReportAchievement("ACHID_SCIFI_WIN_5MATCHES");
                    break;
                case 20:
                    ReportAchievement("ACHID_SCIFI_WIN_20MATCHES");
                    break;
                case 50:
                    ReportAchievement("ACHID_SCIFI_WIN_50MATCHES");
                    break;
            }
        }else if(achievementAlias == "WON_ROUND")
        {
            m_SaveGame.ReportRoundWon();

            if(CURRENT_BUILDPLATFORM == (int)Constants.BUILD_PLATFORM.AMAZON_CONSOLE
               || CURRENT_BUILDPLATFORM == (int)Constants.BUILD_PLATFORM.ANDROID_FREE
               || CURRENT_BUILDPLATFORM == (int)Constants.BUILD_PLATFORM.ANDROID_FULL)
            {
                if(IS_AMAZON_BUILD)
                {
                    AGSLeaderboardsClient.SubmitScore("LEADID_SCIFI_ROUNDS_OFFLINE", m_SaveGame.GetNumberOfRoundsWon());
                }
            }

            // Example: the call that brings rounds won to 15 reports ACHID_SCIFI_WIN_15ROUNDS; the
            // one that brings it to 16 reports nothing.
            switch(m_SaveGame.GetNumberOfRoundsWon())
            {
                case 3:
                    ReportAchievement("ACHID_SCIFI_WIN_3ROUNDS");
                    break;
                case 15:
                    ReportAchievement("ACHID_SCIFI_WIN_15ROUNDS");
                    break;
                case 25:
                    ReportAchievement("ACHID_SCIFI_WIN_25ROUNDS");
                    break;
                case 50:
                    ReportAchievement("ACHID_SCIFI_WIN_50ROUNDS");
                    break;
                case 100:
                    ReportAchievement("ACHID_SCIFI_WIN_100ROUNDS");
                    break;
            }
        }

      
    }
    


    /// <summary>
    /// Returns the instance set in Awake; if it is null, it looks up the object named GameManager,
    /// so that object must exist under that name.
    /// </summary>
    public static GameManager Instance
    {
        get { 
            if(instance == null)
            {
                instance = GameObject.Find("GameManager").GetComponent<GameManager>();
            }
            return instance; 
        }
    }

    /// <summary>
    /// Clears the static instance and ends the Flurry session when the app quits.
    /// </summary>
    public void OnApplicationQuit()
    {
        instance = null;

        FlurryAndroid.onEndSession();
    }
}

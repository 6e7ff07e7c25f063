/*
 * Runs one match of a four-player arena game as a Unity object that survives scene loads, taking
 * it from game-mode setup and character selection through each round's countdown, play and end to
 * the round and match results. Only the instance flagged as server simulates anything: FixedUpdate
 * drains queued input pairs per player and then drives a small state machine (countdown, playing,
 * all dead). While playing, each tick runs player, monster and wall movement, then impacts, then
 * per-player updates. Moves are resolved by saving a position, moving, testing collisions and
 * rewinding, and walls push players, monster, item and grenades back out by the measured overlap.
 * At round end the players are ranked by time of death, the round winner is recorded and
 * GameManager loads the level-select scene. Other screens read results and settings through the
 * static Instance accessor.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Holds all round state in parallel arrays of four slots, indexed by player position 0 to 3, and
/// not by character id. GetIdInArrayFromCharacter maps a character id to that index.
/// </summary>
public class IngameLogic : MonoBehaviour {

	/// <summary>
	/// Values of the round state machine in m_CurrentIngameState. ResetCurrentGame sets the state
	/// to 0, which matches none of these, so UpdateObjectStates does nothing until SetupLevel sets
	/// the countdown state.
	/// </summary>
	private const int INGAME_STATE_NOT_STARTED = 50;
	private const int INGAME_STATE_COUNTDOWN = 100;
	private const int INGAME_STATE_PLAYING = 200;
	private const int INGAME_STATE_ALL_DEAD = 300;
	/// <summary>
	/// Seconds between the round ending and EndCurrentScene, compared against Time.time in
	/// UpdateAllDeadState.
	/// </summary>
	private const float TIME_TO_WAIT_AFTER_ALL_DEAD = 1.0f;
	
	//server vars
	private bool m_IsServer = false;
	/// <summary>
	/// Always four entries. Slots not driven by a local player are filled with computer or network
	/// player types by the Setup methods.
	/// </summary>
	private IngamePlayer[] m_Players;
	private IngameField m_Field;
	/// <summary>
	/// Indexed in the order top, right, bottom, left, matching the construction in
	/// ResetCurrentGame. GetFreePosition relies on this order when it reads wall positions.
	/// </summary>
	private IngameWall[] m_Walls;
	private IngameMonster m_Monster;
	/// <summary>
	/// Holds IngameBullet entries; for grenades, the index is also passed to DoGrenadeHit. Removal
	/// loops step the index back after RemoveAt so that no entry is skipped.
	/// </summary>
	private ArrayList m_IngameBullets;
	/// <summary>
	/// Holds the laser GameObjects themselves; the IngameLaser component is fetched whenever one is
	/// checked.
	/// </summary>
	private ArrayList m_IngameLasers;
	private IngameItemManager m_ItemManager;
	private int m_CurrentGamemode;
	/// <summary>
	/// Counts how many local players have chosen so far. After a player advances with
	/// IncreaseCharSelection, the player currently choosing is this value minus one, which is why
	/// SetCurrentPlayerCharacter indexes with minus one.
	/// </summary>
	private int m_CurrentPlayerToChooseCharacter;
	private int m_CurrentSetting;
	/// <summary>
	/// Counts rounds ended in the current setting; EndCurrentScene increments it and
	/// GetNextSceneToShow resets it when the setting advances.
	/// </summary>
	private int m_LevelsPlayedInThisSetting;
	private int m_NumberOfLocalPlayers;
	private int m_NumberOfRoundsToWin;
	private bool m_FinishedInitialize;
	/// <summary>
	/// Holds one of the INGAME_STATE constants, or 0 before the first SetupLevel.
	/// </summary>
	private int m_CurrentIngameState;
	/// <summary>
	/// Time.time at which the round entered the all-dead state; UpdateAllDeadState measures the
	/// wait from here.
	/// </summary>
	private float m_CurrentIngameEndtime;
	/// <summary>
	/// After EndCurrentScene, entry 0 holds the array index of the player who died last (or never),
	/// entry 1 the next, and so on.
	/// </summary>
	private int[] m_LastRoundPlayerPositions;
	
	//server input
	private ArrayList[] m_NewInputs;
	/// <summary>
	/// Refreshed from the monster AI once per playing tick and consumed by MakeMonsterMovement.
	/// </summary>
	private IngameInputManager.InputPair m_MonsterInput;
	
	//actual graphics
	private tk2dSpriteAnimator m_CountdownAnim;
	/// <summary>
	/// True from SetupLevel until the countdown animation stops; UpdateCountdownState uses it so
	/// that the destroyed animator is not touched again.
	/// </summary>
	private bool m_IsShowingCountdown;

	//Skip Button
	private GameObject m_SkipRoundButton;
	private ClickableTK2DSpriteButton m_SkipRoundClickable;
	/// <summary>
	/// Ensures StartShowingSkipRound runs at most once per round and gates the skip check in
	/// FixedUpdate.
	/// </summary>
	private bool m_SkipRoundShown;

	//bullet prefabs
	public GameObject IceBulletPrefab;
	public GameObject CatchedInIcePrefab;
	public GameObject BaitBulletPrefab;
	public GameObject CatchedInBaitPrefab;
	public GameObject GrenadeBulletPrefab;
	public GameObject StunnedPrefab;
	public GameObject TorchedPrefab;
	
	//lasers
	public GameObject LaserBeamPrefab;
	
	/// <summary>
	/// Cached by the Instance getter and cleared on application quit.
	/// </summary>
	private static IngameLogic instance;
	
	//init----------------------------------------------------------------
	
	void Awake(){
		// Keeps this object, and so the whole match state, alive when GameManager loads the
		// level-select and intro scenes between rounds.
		DontDestroyOnLoad(transform.gameObject);
		// Presets that survive ResetCurrentGame, because that method does not touch them: two
		// local players and five won rounds for a match win.
		ResetCurrentGame();
		m_NumberOfLocalPlayers = 2;
		m_NumberOfRoundsToWin = 5;
	}
	
	/// <summary>
	/// Replaces every per-match object with a fresh instance, so nothing from the previous match
	/// carries over. The player count and the rounds-to-win setting are left as they are. After
	/// this call the game is not a server until a Setup method or SetServer sets it, and the
	/// setting is -1 until InitializeNewGame picks one.
	/// </summary>
	private void ResetCurrentGame(){
		m_IsServer = false;
		Debug.Log("RESETTING CURRENT GAME! --- FINISHED INIT = FALSE");
		m_FinishedInitialize = false;
		m_Players = new IngamePlayer[4];
		for(int i=0;i<4;i++){
			m_Players[i] = new IngamePlayer();
		}
		m_Field = new IngameField();
		m_Walls = new IngameWall[4];
		m_Walls[0] = new IngameWall(IngameWall.TYPE_WALL_TOP);
		m_Walls[1] = new IngameWall(IngameWall.TYPE_WALL_RIGHT);
		m_Walls[2] = new IngameWall(IngameWall.TYPE_WALL_BOTTOM);
		m_Walls[3] = new IngameWall(IngameWall.TYPE_WALL_LEFT);
		m_Monster = new IngameMonster();
		m_ItemManager = new IngameItemManager();
		m_IngameBullets = new ArrayList();
		m_IngameLasers = new ArrayList();
		m_CurrentGamemode = IngameConstants.GAMEMODE_LOCAL_SINGLEPLAYER;
		m_CurrentPlayerToChooseCharacter = 0;
		m_CurrentIngameState = 0;
		m_LevelsPlayedInThisSetting = 0;
		m_LastRoundPlayerPositions = new int[4];
		m_CurrentSetting = -1;
		m_NewInputs = new ArrayList[4];
		for(int i=0; i< 4;i++){
			m_NewInputs[i] = new ArrayList(32);
		}
		m_SkipRoundShown = false;
	}

	/// <summary>
	/// Must be called before character selection: it resets everything, then assigns player and
	/// input types per mode and marks this instance as server. An unknown mode value leaves the
	/// reset defaults with no player types set and m_IsServer false.
	/// </summary>
	public void StartGameMode(int currentGamemode){
		Debug.Log ("STARTING GAME MODE: " + currentGamemode);
		ResetCurrentGame();
		m_CurrentGamemode = currentGamemode;
		m_CurrentPlayerToChooseCharacter = 0;
		switch(currentGamemode){
			case IngameConstants.GAMEMODE_LOCAL_SINGLEPLAYER:
				SetupNewSinglePlayerGame();
				break;
			case IngameConstants.GAMEMODE_LOCAL_MULTIPLAYER:
				SetupNewLocalMultiplayerGame();
				break;
			case IngameConstants.GAMEMODE_WIFI_MULTIPLAYER:
				SetupNewWiFiMultiplayerGame();
				break;
		}
	}
	
	public int GetCurrentGameMode(){
		return m_CurrentGamemode;
	}
	
	/// <summary>
	/// Selection is complete once every local player has advanced the counter. For example, with 3
	/// local players it returns true when the counter reaches 3; in single-player and WiFi modes
	/// the counter must reach 1.
	/// </summary>
	public bool FinishedCharacterSelection(){
		if(m_CurrentPlayerToChooseCharacter >= GetNumberOfLocalPlayers()){
			return true;
		}
		return false;
	}
	
	public void ResetCharSelection(){
		m_CurrentPlayerToChooseCharacter = 0;
	}
	
	public void IncreaseCharSelection(){
		m_CurrentPlayerToChooseCharacter++;
	}
	
	public void DecreaseCharSelection(){
		m_CurrentPlayerToChooseCharacter--;
	}
	
	public int GetCurrentPlayerToChooseCharacter(){
		return m_CurrentPlayerToChooseCharacter;
	}
	
	/// <summary>
	/// Precondition: the counter is at least 1, because the slot written is counter minus one. So
	/// after the first IncreaseCharSelection this writes player 0's character.
	/// </summary>
	public void SetCurrentPlayerCharacter(int character){
		m_Players[m_CurrentPlayerToChooseCharacter - 1].SetCharacter(character);
	}
	
	public void ResetCurrentPlayerCharacter(){
		// Uses -1 as "no character", the same marker that InitializeNewGame looks for when it
		// fills empty slots.
		m_Players[m_CurrentPlayerToChooseCharacter - 1].SetCharacter(-1);
	}
	
	/// <summary>
	/// Scans all four slots, including computer players, so a character taken by any slot counts as
	/// unavailable.
	/// </summary>
	public bool IsCharStillAvailable(int character){
		for(int i=0;i<4;i++){
			if(m_Players[i].GetCharacter() == character){
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Returns a 1-based player number, for example 2 if slot 1 holds the character, and 0 when no
	/// slot does.
	/// </summary>
	public int WhichPlayerChoseChar(int character){
		for(int i=0;i<4;i++){
			if(m_Players[i].GetCharacter() == character){
				return i+1;
			}
		}
		return 0;
	}

	public void SetNumberOfLocalPlayers(int numberOfPlayers){
		m_NumberOfLocalPlayers = numberOfPlayers;
	}
	public void SetNumberOfRoundsToWin(int numberOfRounds){
		m_NumberOfRoundsToWin = numberOfRounds;
	}
	
	/// <summary>
	/// The stored count is used only in local multiplayer. Single-player, WiFi and any unknown mode
	/// report one local player.
	/// </summary>
	public int GetNumberOfLocalPlayers(){
		switch(m_CurrentGamemode){
			case IngameConstants.GAMEMODE_LOCAL_SINGLEPLAYER:
			case IngameConstants.GAMEMODE_WIFI_MULTIPLAYER:
				return 1;
			case IngameConstants.GAMEMODE_LOCAL_MULTIPLAYER:
				return m_NumberOfLocalPlayers;
		}
		return 1;
	}
	
	/// <summary>
	/// Counts players whose IsAlive is true, across all four slots.
	/// </summary>
	public int GetNumberOfPlayersAlive(){
		int number = 0;
		for(int i=0;i<4;i++){
			if(m_Players[i].IsAlive()){
				number++;
			}
		}
		return number;
	}
	
	public IngamePlayer GetPlayer(int playerId){
		return m_Players[playerId];
	}
	
	public GameObject GetLaser(int laser){
		return (GameObject)m_IngameLasers[laser];
	}
	
	public int GetNumberOfLasers(){
		return m_IngameLasers.Count;
	}
	
	/// <summary>
	/// Player 0 is the only local player; slots 1 to 3 get the three computer player types and the
	/// input type IngameInputManager reports for each.
	/// </summary>
	private void SetupNewSinglePlayerGame(){
		m_Players[0].SetPlayertype(IngameConstants.PLAYERTYPE_LOCAL);
		m_Players[1].SetPlayertype(IngameConstants.PLAYERTYPE_COMPUTER);
		m_Players[2].SetPlayertype(IngameConstants.PLAYERTYPE_COMPUTER_2);
		m_Players[3].SetPlayertype(IngameConstants.PLAYERTYPE_COMPUTER_3);
		m_Players[0].SetInputtype(IngameInputManager.Instance.GetInputType(IngameConstants.PLAYERTYPE_LOCAL));
		m_Players[1].SetInputtype(IngameInputManager.Instance.GetInputType(IngameConstants.PLAYERTYPE_COMPUTER));
		m_Players[2].SetInputtype(IngameInputManager.Instance.GetInputType(IngameConstants.PLAYERTYPE_COMPUTER_2));
		m_Players[3].SetInputtype(IngameInputManager.Instance.GetInputType(IngameConstants.PLAYERTYPE_COMPUTER_3));
		m_IsServer = true;
	}
	
	/// <summary>
	/// Players 0 and 1 are always local. Slots 2 and 3 become local players 3 and 4 only when the
	/// local player count reaches 3 and 4 respectively, and otherwise fall back to computer types.
	/// For example, with 3 local players, slot 3 gets PLAYERTYPE_COMPUTER_3.
	/// </summary>
	private void SetupNewLocalMultiplayerGame(){
		m_Players[0].SetPlayertype(IngameConstants.PLAYERTYPE_LOCAL);
		m_Players[0].SetInputtype(IngameInputManager.Instance.GetInputType(IngameConstants.PLAYERTYPE_LOCAL));
		
		m_Players[1].SetPlayertype(IngameConstants.PLAYERTYPE_LOCAL2);
		m_Players[1].SetInputtype(IngameInputManager.Instance.GetInputType(IngameConstants.PLAYERTYPE_LOCAL2));
		
		// Reads m_CurrentGamemode, so StartGameMode must set the mode before calling this method
		// or the count would be 1.
		if(GetNumberOfLocalPlayers() >= 3){
			m_Players[2].SetPlayertype(IngameConstants.PLAYERTYPE_LOCAL3);
			m_Players[2].SetInputtype(IngameInputManager.Instance.GetInputType(IngameConstants.PLAYERTYPE_LOCAL3));
		}else{
			m_Players[2].SetPlayertype(IngameConstants.PLAYERTYPE_COMPUTER_2);
			m_Players[2].SetInputtype(IngameInputManager.Instance.GetInputType(IngameConstants.PLAYERTYPE_COMPUTER_2));
		}
		if(GetNumberOfLocalPlayers() >= 4){
			m_Players[3].SetPlayertype(IngameConstants.PLAYERTYPE_LOCAL4);
			m_Players[3].SetInputtype(IngameInputManager.Instance.GetInputType(IngameConstants.PLAYERTYPE_LOCAL4));
		}else{
			m_Players[3].SetPlayertype(IngameConstants.PLAYERTYPE_COMPUTER_3);
			m_Players[3].SetInputtype(IngameInputManager.Instance.GetInputType(IngameConstants.PLAYERTYPE_COMPUTER_3));
		}
		
		m_IsServer = true;
	}
	
	public void SetServer(bool server){
		m_IsServer = server;
	}
	
	public bool IsServer(){
		return m_IsServer;
	}
	
	/// <summary>
	/// Slot 0 is the local player. The other slots receive player types 11, 12 and 13, and the
	/// input type that IngameInputManager returns for 100, as given.
	/// </summary>
	private void SetupNewWiFiMultiplayerGame(){
		m_Players[0].SetPlayertype(IngameConstants.PLAYERTYPE_LOCAL);
		m_Players[0].SetInputtype(IngameInputManager.Instance.GetInputType(IngameConstants.PLAYERTYPE_LOCAL));
		
		m_Players[1].SetPlayertype(11);
		m_Players[1].SetInputtype(IngameInputManager.Instance.GetInputType(100));
		m_Players[2].SetPlayertype(12);
		m_Players[2].SetInputtype(IngameInputManager.Instance.GetInputType(100));
		m_Players[3].SetPlayertype(13);
		m_Players[3].SetInputtype(IngameInputManager.Instance.GetInputType(100));
		m_IsServer = true;
	}
	
	/// <summary>
	/// Run after character selection and before the first SetupLevel. It fills empty character
	/// slots, picks a random setting and resets the per-setting round count. In WiFi mode it leaves
	/// m_FinishedInitialize false, so IsGameInitialized stays false there.
	/// </summary>
	public void InitializeNewGame(){
		Debug.Log("INIT NEW GAME! --- FINISHED INIT = FALSE");
		m_FinishedInitialize = false;
		
		//make sure every player has a character
		for(int i=0;i<4;i++){
			// For each slot still at -1, the inner loop keeps assigning every character id from 0
			// to 3 that is still free, so the slot ends with the highest free id. For example, if
			// characters 0 and 2 are taken, the slot first takes 1 and then 3, and keeps 3.
			if(m_Players[i].GetCharacter() == -1){
				for(int j=0;j<4;j++){
					if(IsCharStillAvailable(j)){
						m_Players[i].SetCharacter(j);
					}
				}
			}
		}
		
		//create and get the setting for this round
		m_CurrentSetting = GetRandomSetting();
		m_LevelsPlayedInThisSetting = 0;
		// Passes the setting index to the monster as its character, so the monster follows the
		// setting.
		m_Monster.SetCharacter(m_CurrentSetting);
		
		switch(m_CurrentGamemode){
			case IngameConstants.GAMEMODE_LOCAL_SINGLEPLAYER:
			case IngameConstants.GAMEMODE_LOCAL_MULTIPLAYER:
				Debug.Log("INIT NEW GAME FINISHED! --- FINISHED INIT = TRUE");
				m_FinishedInitialize = true;
				break;
			case IngameConstants.GAMEMODE_WIFI_MULTIPLAYER:
				//wait until all players are set to "connected" and ready to go
				break;
		}
	}
	
	public void SetPlayerOneInputtype(int inputType){
		m_Players[0].SetInputtype(inputType);
	}

	public IngameMonster GetMonster(){
		return m_Monster;
	}
	
	public int GetCurrentSetting(){
		return m_CurrentSetting;
	}
	
	/// <summary>
	/// Unity's integer Random.Range excludes its upper bound, so the result lies in MIN_SETTINGS to
	/// MAX_SETTINGS minus one. This is the same range that GetNextSceneToShow cycles through.
	/// </summary>
	private int GetRandomSetting(){
		return Random.Range(IngameConstants.MIN_SETTINGS, IngameConstants.MAX_SETTINGS);
	}
	
	public bool IsGameInitialized(){
		return m_FinishedInitialize;
	}
	
	/// <summary>
	/// Prepares a freshly loaded level scene for the next round, and only on the server. It rebinds
	/// every logic object to the scene objects found by name, clears bullets and lasers, and starts
	/// the countdown. GameObject.Find returns null when a name is absent, so the scene must contain
	/// every name used here.
	/// </summary>
	public void SetupLevel(){
		if(m_IsServer){
			//don't do any input processing yet
			for(int i=0;i<4;i++){
				m_Players[i].ResetForNextRound();
				// Drops any input queued before the level loaded, so stale presses don't act in
				// the new round.
				m_NewInputs[i] = new ArrayList(32);
				// Scene objects are named by character, starting at 1. For example, a player with
				// character 2 binds to IngamePlayer3, whatever its array slot is.
				m_Players[i].SetAccordingGameObjects(GameObject.Find("IngamePlayer" + (m_Players[i].GetCharacter() + 1)));
			}
			for(int i=0;i<4;i++){
				m_Walls[i].SetAccordingGameObjects(GameObject.Find("IngameWall_" + i));
				m_Walls[i].ResetToStartPositionAndHold();
			}
			m_Monster.ResetForNextRound();
			m_Monster.SetAccordingGameObject(GameObject.Find("IngameMonster"));
			m_Monster.SetCharacter(m_CurrentSetting);
			
			m_IngameBullets.Clear();
			m_IngameLasers.Clear();

			m_ItemManager.ResetForNextRound();
			m_ItemManager.SetAccordingGameObject(GameObject.Find("IngameItem"));
			
			//SHOW COUNTDOWN
			m_CountdownAnim = GameObject.Find("IngameCountdownAnim").GetComponent<tk2dSpriteAnimator>();
			m_IsShowingCountdown = true;
			// Enters the countdown state. From here FixedUpdate ignores input and
			// UpdateObjectStates only waits for the animation to finish.
			m_CurrentIngameState = INGAME_STATE_COUNTDOWN;
			// Cleared because the previous round's end time is no longer relevant; SkipRoundNow or
			// UpdatePlayerStates sets it again when this round ends.
			m_CurrentIngameEndtime = 0;
			SoundManager.Instance.FireSound("321 louder");
			
			//adapt graphics according to setting
			SetGraphicsAccordingToSetting();
			
			//adapt input manager
			IngameInputManager.Instance.CreateInputForNewLevel();
			
			//notmove before countdown is over
			for(int i=0;i<4;i++){
				// A zero time step sets every actor to face twelve o'clock at the round start; no
				// time elapses, so no distance is covered.
				m_Players[i].MoveTowards(IngameInputManager.DIRECTION_TWELVEOCLOCK,0);
			}
			m_Monster.MoveTowards(IngameInputManager.DIRECTION_TWELVEOCLOCK,0);
			
			m_SkipRoundButton = GameObject.Find("IngameSkipRoundButton");
			m_SkipRoundClickable = m_SkipRoundButton.GetComponent<ClickableTK2DSpriteButton>();

			// Non-iOS builds show a controller button icon next to the skip text when menu
			// controller input is in use, and shift the text 22 units right to make room for it.
			// Otherwise the icon is hidden and the text is centred.
			if(GameManager.Instance.CURRENT_BUILDPLATFORM != GameManager.BUILD_IOS){
				if(GameManager.Instance.UseMenuControllerInput()){
					GameObject.Find("IngameSkipRound_OUYA").renderer.enabled = true;
					if(GameManager.Instance.CURRENT_BUILDPLATFORM == GlobalDefines.TOLEX){
						GameObject.Find("IngameSkipRound_OUYA").GetComponent<tk2dSprite>().spriteId = GameObject.Find("IngameSkipRound_OUYA").GetComponent<tk2dSprite>().GetSpriteIdByName("Tolex_CTRL_Top");
						GameObject.Find("IngameSkipRound_OUYA").GetComponent<tk2dSprite>().scale = GameObject.Find("IngameSkipRound_OUYA").GetComponent<tk2dSprite>().scale * 1.8f;
					}else{
						GameObject.Find("IngameSkipRound_OUYA").GetComponent<tk2dSprite>().spriteId = GameObject.Find("IngameSkipRound_OUYA").GetComponent<tk2dSprite>().GetSpriteIdByName("Generic_CTRL_Top");
					}
					GameObject.Find("IngameSkipRoundText").transform.localPosition = new Vector3(22.0f,0,-0.5f);
				}else{
					GameObject.Find("IngameSkipRound_OUYA").renderer.enabled = false;
					GameObject.Find("IngameSkipRoundText").transform.localPosition = new Vector3(0,0,-0.5f);
				}
			}
			m_SkipRoundShown = false;
		}
	}

	/// <summary>
	/// Repeats the skip-icon setup from SetupLevel, always with the generic sprite and without the
	/// extra scaling. The icon state follows UseMenuControllerInput; the argument does not enter
	/// the decision.
	/// </summary>
	public void ActivateControllerMenu(bool enabled){
		Debug.Log("TODO: INPUT STUFF!");
		if(GameManager.Instance.CURRENT_BUILDPLATFORM != GameManager.BUILD_IOS){
			if(GameManager.Instance.UseMenuControllerInput()){
				GameObject.Find("IngameSkipRound_OUYA").renderer.enabled = true;
				GameObject.Find("IngameSkipRound_OUYA").GetComponent<tk2dSprite>().spriteId = GameObject.Find("IngameSkipRound_OUYA").GetComponent<tk2dSprite>().GetSpriteIdByName("Generic_CTRL_Top");
				GameObject.Find("IngameSkipRoundText").transform.localPosition = new Vector3(22.0f,0,-0.5f);
			}else{
				GameObject.Find("IngameSkipRound_OUYA").renderer.enabled = false;
				GameObject.Find("IngameSkipRoundText").transform.localPosition = new Vector3(0,0,-0.5f);
			}
		}
	}

	/// <summary>
	/// Runs on the fixed physics step, so all movement uses Time.deltaTime as Unity reports it
	/// inside FixedUpdate. Clients do nothing here. Input is collected only while playing, but
	/// UpdateObjectStates runs in every state so that the countdown and the all-dead wait can
	/// advance.
	/// </summary>
	public void FixedUpdate(){
		if(m_IsServer){
			if(m_CurrentIngameState == INGAME_STATE_PLAYING){
				//get input from all players
				IngameInputManager.Instance.RefreshInput();
				for(int i=0;i<4;i++){
					// Drains every pair IngameInputManager has queued for player i, so several
					// pairs can be processed in one tick.
					while(IngameInputManager.Instance.HasInputPair(i)){
						m_NewInputs[i].Add(IngameInputManager.Instance.GetInputPair(i));
					}
				}
				
				m_MonsterInput = m_Monster.GetAIInput();
				
				// The skip check runs only after StartShowingSkipRound has moved the button in.
				// Either a tap on the button or the controller skip button ends the round.
				if(m_SkipRoundShown){
					if(m_SkipRoundClickable.WasButtonHit() || InputHelper.Instance.ControllerButtonSkip()){
						SkipRoundNow();
					}
				}
			}
			
			UpdateObjectStates();
		}
	}
	
	/// <summary>
	/// Ends the round at once: it switches to the all-dead wait and gives each surviving player a
	/// skip-kill start time, offset by a random amount of up to 2000 from now, so the deaths are
	/// staggered.
	/// </summary>
	public void SkipRoundNow(){
		m_CurrentIngameState = INGAME_STATE_ALL_DEAD;
		m_CurrentIngameEndtime = Time.time;
		
		float time = Time.time;
		for(int i=0;i<4;i++){
			if(m_Players[i].IsAlive()){
				m_Players[i].StartSkipKill(time + Random.Range(0,2000.0f));
			}
		}
		
	}
	
	/// <summary>
	/// Spawns a projectile from the matching prefab and tracks it for movement and impact checks.
	/// Any bullet type other than temperature, bait or grenade is ignored. The player argument is
	/// the array index, which CheckBulletImpacts and DoGrenadeHit compare against to spare the
	/// owner.
	/// </summary>
	public void CreateBullet(int player, int direction, Vector2 position, int bulletType){
		switch(bulletType){
			case IngameWeapon.WEAPON_TEMPERATURE:
				GameObject bulletTemperature = (GameObject)Instantiate(IceBulletPrefab);
				IngameBullet ingameBulletIce = new IngameBullet(bulletTemperature,bulletType,player,direction,position);
				m_IngameBullets.Add(ingameBulletIce);
				SoundManager.Instance.FireSound("freeze gun shot");
				break;
			case IngameWeapon.WEAPON_BAIT:
				GameObject bulletBait = (GameObject)Instantiate(BaitBulletPrefab);
				IngameBullet ingameBulletBait = new IngameBullet(bulletBait,bulletType,player,direction,position);
				m_IngameBullets.Add(ingameBulletBait);
				SoundManager.Instance.FireSound("bait gun shot");
				break;
			case IngameWeapon.WEAPON_GRENADE:
				GameObject grenade = (GameObject)Instantiate(GrenadeBulletPrefab);
				IngameBullet ingameBulletGrenade = new IngameBullet(grenade,bulletType,player,direction,position);
				m_IngameBullets.Add(ingameBulletGrenade);
				SoundManager.Instance.FireSound("stun grenade throw");
				break;
		}
	}
	
	/// <summary>
	/// The owner arrives as a character id and is converted to an array index for the laser. An id
	/// that no slot holds maps to index 0.
	/// </summary>
	public void StartLaserBeam(int ownerCharacterId){
		GameObject laser = (GameObject)Instantiate(LaserBeamPrefab);
		laser.name = "WeaponLaserBeam";
		
		Vector2 position = GetFreePosition();
		
		laser.transform.position = new Vector3(position.x,position.y,0.0f);
		// SetOwner must run before ChooseTarget, since the target choice can depend on which
		// player owns the laser.
		laser.GetComponent<IngameLaser>().SetOwner(GetIdInArrayFromCharacter(ownerCharacterId));
		laser.GetComponent<IngameLaser>().ChooseTarget();
		m_IngameLasers.Add(laser);
	}
	
	/// <summary>
	/// Hits every slot whose character differs from the owner's, whether or not that player is
	/// alive. The torched overlay is added only for local players.
	/// </summary>
	public void DoTorchHit(int ownerCharacterId){
		for(int i=0;i<4;i++){
			if(m_Players[i].GetCharacter() != ownerCharacterId){
				m_Players[i].YouAreHitByWeapon(IngameWeapon.WEAPON_TORCH);
				if(m_Players[i].IsLocalPlayer()){
					CreateTorchHit(i);
				}
			}
		}
	}
	
	/// <summary>
	/// Runs before the grenade is removed from the list, because the index is used to read its
	/// position. Every player except the thrower whose object is within 200 units of the grenade's
	/// centre is stunned, for example a player 150 units away. Only local players get the stun
	/// overlay.
	/// </summary>
	private void DoGrenadeHit(int bulletId){
		for(int i=0;i<4;i++){
			if(((IngameBullet)m_IngameBullets[bulletId]).GetOwnerPlayerId() != i){
				if(Vector2.Distance(
					new Vector2(((IngameBullet)m_IngameBullets[bulletId]).GetGameObject().transform.position.x, ((IngameBullet)m_IngameBullets[bulletId]).GetGameObject().transform.position.y),
					new Vector2(m_Players[i].GetAccordingGameObject().transform.position.x,m_Players[i].GetAccordingGameObject().transform.position.y))<200.0f){
					
					m_Players[i].YouAreHitByWeapon(IngameWeapon.WEAPON_GRENADE);
					if(m_Players[i].IsLocalPlayer()){
						CreateBulletHit(i,IngameWeapon.WEAPON_GRENADE);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Picks the nearest other living, non-monster player who is within 80 units and in the
	/// picker's facing direction. The sentinel distance 99999 ensures the first candidate always
	/// wins the comparison, and -1 means that nobody qualified and nothing happens.
	/// </summary>
	private void DoSuperStrengthPickingUp(int playerIdPickingUp){
		int nearestPlayer = -1;
		float nearestPlayerDistance = 99999.0f;
		for(int i=0;i<4;i++){
			if(i != playerIdPickingUp && m_Players[i].IsAlive() && !m_Players[i].IsMonster()){
				var dist = Vector2.Distance(
					new Vector2(m_Players[i].GetAccordingGameObject().transform.position.x, m_Players[i].GetAccordingGameObject().transform.position.y),
					new Vector2(m_Players[playerIdPickingUp].GetAccordingGameObject().transform.position.x,m_Players[playerIdPickingUp].GetAccordingGameObject().transform.position.y));
				
				if(dist<80.0f && PlayerIsInFrontOfPlayer(playerIdPickingUp, i)){
					if(dist < nearestPlayerDistance){
						nearestPlayerDistance = dist;
						nearestPlayer = i;
					}
				}	
			}
		}
		if(nearestPlayer != -1){
			//player i got picked up, start the process
			m_Players[playerIdPickingUp].YouHavePickedUpOne(nearestPlayer);
			m_Players[nearestPlayer].YouArePickedUp();
		}
	}
	
	
	/// <summary>
	/// Only one torched overlay exists at a time: when any object named Torched is already in the
	/// scene, the call does nothing, even for another player.
	/// </summary>
	public void CreateTorchHit(int player){
		//add a torched image to this player
		if(GameObject.Find("Torched") == null){
			GameObject torched = (GameObject)Instantiate(TorchedPrefab);
			torched.name = "Torched";
			torched.transform.parent = m_Players[player].GetAccordingGameObject().transform;
			torched.transform.localPosition = new Vector3(0,0,0);
			m_Players[player].ConnectTorchedObject();
		}
	}
	
	
	/// <summary>
	/// The ice and bait overlays are parented to the player's object at a fixed offset above it.
	/// They are named so that DeleteBulletHit can find them again by child name. The grenade's stun
	/// effect is a single unparented object, created only if none exists yet.
	/// </summary>
	public void CreateBulletHit(int player, int bulletType){
		switch(bulletType){
			case IngameWeapon.WEAPON_TEMPERATURE:
				GameObject temperature = (GameObject)Instantiate(CatchedInIcePrefab);
				temperature.name = "HitByFreezeGun";
				temperature.transform.parent = m_Players[player].GetAccordingGameObject().transform;
				temperature.transform.localPosition = new Vector3(-6,68,-0.2f);
				SoundManager.Instance.FireSound("freeze gun hit");
				break;
			case IngameWeapon.WEAPON_BAIT:
				GameObject bait = (GameObject)Instantiate(CatchedInBaitPrefab);
				bait.name = "HitByBaitGun";
				bait.transform.parent = m_Players[player].GetAccordingGameObject().transform;
				bait.transform.localPosition = new Vector3(-6,68,-0.2f);
				SoundManager.Instance.FireSound("bait gun hit");
				break;
			case IngameWeapon.WEAPON_GRENADE:
				if(GameObject.Find("Stunned") == null){
					GameObject stunned = (GameObject)Instantiate(StunnedPrefab);
					stunned.name = "Stunned";
					SoundManager.Instance.FireSound("stun grenade explosion");
				}
				break;
		}
	}
	
	public void DeleteTorchHit(){
		if(GameObject.Find("Torched") != null){
			Destroy(GameObject.Find("Torched"));
		}
	}
	
	/// <summary>
	/// Relies on the child names given by CreateBulletHit and CreateTorchHit, and obj must be the
	/// player's object carrying that child. The stun overlay is faded out through its helper rather
	/// than destroyed here.
	/// </summary>
	public void DeleteBulletHit(GameObject obj, int bulletType){
		switch(bulletType){
			case IngameWeapon.WEAPON_TEMPERATURE:
				Destroy(obj.transform.FindChild("HitByFreezeGun").gameObject);
				break;
			case IngameWeapon.WEAPON_BAIT:
				Destroy(obj.transform.FindChild("HitByBaitGun").gameObject);
				break;
			case IngameWeapon.WEAPON_GRENADE:
				if(GameObject.Find("Stunned") != null){
					GameObject.Find("Stunned").GetComponent<IngameStunnedHelper>().StartFadeOut();
				}
				break;
			case IngameWeapon.WEAPON_TORCH:
				Destroy(obj.transform.FindChild("Torched").gameObject);
				break;
		}
	}
	
	
	public bool IsThereABaitedPlayer(){
		for(int i=0;i<4;i++){
			if(m_Players[i].IsBaited()){
				return true;
			}
		}
		return false;
	}
	
	
	//CLIENT-SERVER-COMMUNCATION--------------------------------------------
	
	private void sendInputToServer(){
	}
	
	private void receiveInputFromClients(){
	}
	
	private void sendRenderingStateToClients(){
	}
	
	private void receiveRenderingStateFromServer(){
	}
	
	//INGAME LOGIC----------------------------------------------------------
	private void UpdateObjectStates(){
		switch(m_CurrentIngameState){
			case INGAME_STATE_COUNTDOWN:
				UpdateCountdownState();
				break;
			case INGAME_STATE_PLAYING:
				MakePlayerMovement();
				MakeMonsterMovement();
				MakeWallMovement();
				UpdateImpacts();//should better be outside movement!
				UpdatePlayerStates();
				break;
			case INGAME_STATE_ALL_DEAD:
				UpdateAllDeadState();
				break;
		}
	}
	
	/// <summary>
	/// For each living player, impacts are checked in this order: bullets, lasers, monster contact,
	/// then item pickup. Because the later checks use IsAlive again, a player killed earlier in the
	/// tick is excluded from them.
	/// </summary>
	private void UpdateImpacts(){
		for(int i=0;i<4;i++){
			//Bullet-Impacts -----------------------------------------
			if(m_Players[i].IsAlive()){
				CheckBulletImpacts(i);
				CheckLaserImpacts(i);//also checking for torch impacts!
				if(CollisionMonsterHitsPlayer(i)){
					m_Players[i].StartKill(m_Monster.GetAccordingGameObject());
					m_Monster.YouAreKillingOne();
				}
				// The item is taken only if the player can hold that weapon type, is touching it,
				// and CollectItem accepts the pickup.
				if(m_Players[i].CanCollectGivenWeapon(m_ItemManager.GetItemType())){
					if(CollisionPlayerHitsItem(i)){
						if(m_ItemManager.CollectItem()){
							m_Players[i].CollectWeapon(m_ItemManager.GetItemType());
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Removes at most one finished laser per call and then stops, so lasers after it are not
	/// checked for this player in this tick. A shooting laser hits the player if they touch a 64 by
	/// 48 box centred on the laser's position, and the first hit ends the call.
	/// </summary>
	private void CheckLaserImpacts(int player){
		for(int i=0;i<m_IngameLasers.Count;i++){
			//check for finished lasers which have to be removed
			if(((GameObject)m_IngameLasers[i]).GetComponent<IngameLaser>().IsFinished()){
				m_IngameLasers.RemoveAt(i);
				return;
			}else{
				//check for laser impacts
				if(((GameObject)m_IngameLasers[i]).GetComponent<IngameLaser>().IsShooting()){
					if(IngameCollisionDetector.CheckCollision(m_Players[player],new Rect(((GameObject)m_IngameLasers[i]).transform.position.x - (64/2),((GameObject)m_IngameLasers[i]).transform.position.y - (48/2),64.0f,48.0f))){
						m_Players[player].YouAreHitByWeapon(GlobalDefines.WEAPON_LASER);
						return;
					}
				}
			}
		}
	}
	
	
	/// <summary>
	/// Skips the player's own bullets and grenades, since grenades hit by area in DoGrenadeHit. The
	/// first bullet that touches the player applies its effect and overlay, is destroyed, and ends
	/// the check for this tick.
	/// </summary>
	private void CheckBulletImpacts(int player){
		if(m_Players[player].CanBeHitByBullet()){
			for(int i=0;i<m_IngameBullets.Count;i++){
				if(((IngameBullet)m_IngameBullets[i]).GetOwnerPlayerId() != player){
					if(((IngameBullet)m_IngameBullets[i]).GetBulletType() != IngameWeapon.WEAPON_GRENADE){
						if(CollisionBulletHitsPlayer(i,player)){
							IngameBullet bullet = (IngameBullet)m_IngameBullets[i];
							m_Players[player].YouAreHitByWeapon(bullet.GetBulletType());
							CreateBulletHit(player,bullet.GetBulletType());
							Destroy(bullet.GetGameObject());
							m_IngameBullets.RemoveAt(i);
							return;
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Advances every player, the monster, the item and all bullets by one step, then decides
	/// whether the round ends. A player counts as dead once the dying progress reaches exactly 1.
	/// Three such players out of four end the round, which leaves at most one survivor.
	/// </summary>
	private void UpdatePlayerStates(){
		int playersDead = 0;
		for(int i=0;i<4;i++){
			m_Players[i].Update(Time.deltaTime);
			if(m_Players[i].GetDyingPercentageDone() == 1){
				playersDead++;
			}
		}
		m_Monster.Update();
		m_ItemManager.Update();
		for(int i=0;i<m_IngameBullets.Count;i++){
			// A grenade's Update returns true when it explodes. Its object is destroyed 2 seconds
			// later so that the explosion can still show, and i is stepped back so the entry moved
			// into slot i is not skipped.
			if(((IngameBullet)m_IngameBullets[i]).GetBulletType() == IngameWeapon.WEAPON_GRENADE){
				if(((IngameBullet)m_IngameBullets[i]).Update(Time.deltaTime)){
					//do grenade exploion
					DoGrenadeHit(i);
					IngameBullet bullet = (IngameBullet)m_IngameBullets[i];
					Destroy(bullet.GetGameObject(),2.0f);
					m_IngameBullets.RemoveAt(i);
					i--;
				}
			}else{
				((IngameBullet)m_IngameBullets[i]).Update(Time.deltaTime);
				// Other bullets are removed once they leave the area from x -100 to 1400 and y
				// -100 to 840. For example, a bullet at x 1401 is destroyed this tick.
				if(((IngameBullet)m_IngameBullets[i]).GetGameObject().transform.position.x > 1400.0f ||
				   ((IngameBullet)m_IngameBullets[i]).GetGameObject().transform.position.x < -100.0f ||
				   ((IngameBullet)m_IngameBullets[i]).GetGameObject().transform.position.y > 840.0f ||
				   ((IngameBullet)m_IngameBullets[i]).GetGameObject().transform.position.y < -100.0f){
					IngameBullet bullet = (IngameBullet)m_IngameBullets[i];
					Destroy(bullet.GetGameObject());
					m_IngameBullets.RemoveAt(i);
					i--;
				}
			}
		}
		if(playersDead >= 3){
			//all players are dead!
			m_CurrentIngameState = INGAME_STATE_ALL_DEAD;
			m_CurrentIngameEndtime = Time.time;
		}else{
			// Offers the skip button once no player with non-AI input is alive or dying, because
			// the remaining fight is among computer players only. For example, in single-player,
			// once player 0 has finished dying the count is 0 and the button appears.
			if(!m_SkipRoundShown){
				int numberOfPlayersStillControlling = 0;
				for(int i=0;i<4;i++){
					if(m_Players[i].GetInputType() != GameDefines.INPUT_TYPE_ARTIFICIAL_INTELLIGENCE){
						if(m_Players[i].IsAlive() || m_Players[i].IsDying()){
							numberOfPlayersStillControlling++;
						}
					}
				}
				if(numberOfPlayersStillControlling == 0){
					//all player controlling are already dead, who cares about the remaining monster? :)
					StartShowingSkipRound();
				}
			}
		}
	}
	
	/// <summary>
	/// Starts the button's move-in animation and marks the skip as available, which enables the
	/// check in FixedUpdate.
	/// </summary>
	private void StartShowingSkipRound(){
		m_SkipRoundButton.GetComponent<Helper_MoveObject>().StartMoving();
		m_SkipRoundShown = true;
	}
	
	/// <summary>
	/// Applies each player's queued input pairs in order, then forces any carried player to follow
	/// its carrier. Every queue is cleared at the end, including those of dead players, so input
	/// never carries over into the next tick.
	/// </summary>
	private void MakePlayerMovement(){
		//iterate through players
		for(int i=0;i<4;i++){
			//set walking animation off if not moving
			m_Players[i].SetMoving(false);
			//if not dying or dead we can go on
			if(m_Players[i].IsAlive()){
				//for every player iterate through the actions he wants to do
				
				for(int j=0;j<m_NewInputs[i].Count;j++){
					//check if movement is allowed
					if(m_Players[i].CanMove()){
						//if move, try to move player
						if(((IngameInputManager.InputPair)m_NewInputs[i][j]).Direction != IngameInputManager.DIRECTION_STAYING){
							m_Players[i].SetDirection(((IngameInputManager.InputPair)m_NewInputs[i][j]).Direction);
							m_Players[i].SetMoving(true);
							// If a diagonal move is blocked, each of its two straight components
							// is tried in turn, and the second only if the first also fails. This
							// lets the player slide along an obstacle. For example, a blocked one
							// o'clock move tries its value minus one, then its value plus one.
							if(!MovePlayerTowardsDirection(i,((IngameInputManager.InputPair)m_NewInputs[i][j]).Direction,Time.deltaTime)){
								//if it failed and direction is diagonal, try both separately
								if(IsDirectionDiagonal(((IngameInputManager.InputPair)m_NewInputs[i][j]).Direction)){
									if(!MovePlayerTowardsDirection(i,GetFirstOfBothDirections(((IngameInputManager.InputPair)m_NewInputs[i][j]).Direction),Time.deltaTime)){
										MovePlayerTowardsDirection(i,GetSecondOfBothDirections(((IngameInputManager.InputPair)m_NewInputs[i][j]).Direction),Time.deltaTime);
									}
								}
							}
						}
						//if action, then action!
						if(((IngameInputManager.InputPair)m_NewInputs[i][j]).Action){
							switch(m_Players[i].GetWeaponState()){
								case IngamePlayer.WEAPON_STATE_TEMPERATURE:
								case IngamePlayer.WEAPON_STATE_BAIT:
								case IngamePlayer.WEAPON_STATE_GRENADE:
									//only create the bullet if reload is ready
									if(m_Players[i].HasReloaded()){
										CreateBullet(i,m_Players[i].GetDirection(),m_Players[i].GetBulletCenterPos(),m_Players[i].GetWeaponState());
										m_Players[i].DecreaseNumberOfBullets();
									}
									break;
								// These weapons need no work per press here; lasers live in
								// m_IngameLasers and torch hits arrive through DoTorchHit.
								case IngamePlayer.WEAPON_STATE_TORCH:
								case IngamePlayer.WEAPON_STATE_LASER:
								case IngamePlayer.WEAPON_STATE_HYPER_BEAM:
									//nothing to do, lasers are activated!
									break;
								case IngamePlayer.WEAPON_STATE_SUPERSTRENGTH:
									//if the player is not carrying someone he may pick someone up
									if(!m_Players[i].IsCarryingSomeone()){
										//check if there is anyone in front of me
										DoSuperStrengthPickingUp(i);
									}
									break;
							}
						}else{
							//if no action, doing the reload stuff!
							m_Players[i].Reload();
						}
					}else{
						//if we can't move but carry someone, we may make some actions
						if(m_Players[i].IsCarryingSomeone()){
							if(((IngameInputManager.InputPair)m_NewInputs[i][j]).Direction != IngameInputManager.DIRECTION_STAYING){
								m_Players[i].SetDirection(((IngameInputManager.InputPair)m_NewInputs[i][j]).Direction);
							}
							if(((IngameInputManager.InputPair)m_NewInputs[i][j]).Action){
								if(m_Players[i].CanThrow()){
									m_Players[i].ThrowVictimAway();
								}
							}else{
								m_Players[i].ReleasedActionButton();
							}
						}
					}
				}
				// Runs after all of the carrier's inputs, so the carried player is snapped to the
				// carrier's final position and facing for this tick.
				if(m_Players[i].IsCarryingSomeone()){
					//copy player pos from the one who's carrying
					m_Players[m_Players[i].GetSuperStrengthCarriedPlayer()].ForcePosition(m_Players[i].GetCarriedPlayerPos());
					//copy direction from the one who's carrying
					m_Players[m_Players[i].GetSuperStrengthCarriedPlayer()].SetDirection(m_Players[i].GetDirection());
				}
			}
			
			//clear list for next Update
			m_NewInputs[i].Clear();
		}
	}
	
	/// <summary>
	/// Resolves the monster's move like a player move, with the same diagonal fallback, but only
	/// walls can block the monster.
	/// </summary>
	private void MakeMonsterMovement(){
		if(m_MonsterInput.Direction != IngameInputManager.DIRECTION_STAYING){
			if(!MoveMonsterTowardsDirection(m_MonsterInput.Direction,Time.deltaTime)){
				//if it failed and direction is diagonal, try both separately
				if(IsDirectionDiagonal(m_MonsterInput.Direction)){
					if(!MoveMonsterTowardsDirection(GetFirstOfBothDirections(m_MonsterInput.Direction),Time.deltaTime)){
						MoveMonsterTowardsDirection(GetSecondOfBothDirections(m_MonsterInput.Direction),Time.deltaTime);
					}
				}							
			}
		}
	}
	
	public bool IsThereAnItemOnMap(){
		return m_ItemManager.IsOnMap();
	}
	
	public IngameItemManager GetItem(){
		return m_ItemManager;
	}
	
	
	/// <summary>
	/// Moves each wall and, when a wall actually moved, pushes everything it now overlaps back out.
	/// Carried players are skipped as pushees, because they are moved through their carrier, whose
	/// push includes the carried player's overlap. Only grenades among bullets are pushed, since
	/// other bullets are removed by the bounds check instead.
	/// </summary>
	private void MakeWallMovement(){
		for(int i=0;i<4;i++){
			if(m_Walls[i].Move(Time.deltaTime)){
				//when moving was successful check for collision with players and do push!
				for(int j=0;j<4;j++){
					if(!m_Players[j].IsCarried()){
						bool playerHit = CollisionWallHitsPlayer(i,j);
						bool playerCarriedHit = false;
						//if someones' carrying check also collision of the carried one
						if(m_Players[j].IsCarryingSomeone() && CollisionWallHitsPlayer(i,m_Players[j].GetSuperStrengthCarriedPlayer())){
							playerCarriedHit = true;
						}
						if(playerHit || playerCarriedHit){
							PushPlayerAwayFromWall(i,j);
							// A player shoved by the wall can now overlap a neighbour, so each
							// overlapping neighbour is pushed on in the wall's push direction.
							// This is one level deep only; a third player behind that neighbour is
							// not pushed.
							for(int k=0;k<4;k++){
								if(j!=k){//dublicate not necessary, but then add about 0.02f extra ;)
									if(CollisionPlayerVsPlayer(j,k)){
										PushPlayerAwayFromPlayer(j,k,m_Walls[i].PushDirection());
									}
								}
							}
						}
					}
				}
				if(CollisionWallHitsMonster(i)){
					PushMonsterAwayFromWall(i);
				}
				if(CollisionWallHitsItem(i)){
					PushItemAwayFromWall(i);
				}
				
				for(int j=0;j<m_IngameBullets.Count;j++){
					if(((IngameBullet)m_IngameBullets[j]).GetBulletType() == IngameWeapon.WEAPON_GRENADE){
						if(CollisionWallHitsBullet(i,j)){
							PushBulletAwayFromWall(i,j);
						}
					}
				}
			}
		}
	}
	
	
	/// <summary>
	/// Saves the position, moves, and rewinds if the monster now overlaps any wall. The return
	/// value tells the caller whether the diagonal fallback is needed.
	/// </summary>
	private bool MoveMonsterTowardsDirection(int direction, float dTime){
		bool moveSuccess = true;
		m_Monster.SaveCurrentPosition();
		m_Monster.MoveTowards(direction,dTime);
		if(CollisionMonsterVsAnyWall()){
			m_Monster.RewindPosition();
			moveSuccess = false;
		}
		
		return moveSuccess;
	}
	
	
	/// <summary>
	/// Tries one step and undoes it on collision. Only the first living player overlapped is
	/// considered. Bait spreads from a baited player to an unbaited one on contact. If either
	/// player is the monster, the other starts being killed. Either way the mover is rewound and
	/// false is returned. Carried players ignore walls, since their position comes from the
	/// carrier.
	/// </summary>
	private bool MovePlayerTowardsDirection(int player, int direction, float dTime){
		bool moveSuccess = true;
		m_Players[player].SaveCurrentPosition();
		m_Players[player].MoveTowards(direction,dTime);
		
		//check if the player collides with any other player
		int playerVSPlayerCollidingWith = CollisionPlayerVsAnyPlayer(player);
		// Contact with a carried player is ignored, so the carrier's own cargo doesn't block the
		// carrier.
		if(playerVSPlayerCollidingWith != -1 && !m_Players[playerVSPlayerCollidingWith].IsCarried()){
			//if bait happens and only one is baited, do same!
			if(m_Players[player].IsBaited()){
				if(!m_Players[playerVSPlayerCollidingWith].IsBaited()){
					m_Players[playerVSPlayerCollidingWith].YouAreHitByWeapon(IngameWeapon.WEAPON_BAIT);
					CreateBulletHit(playerVSPlayerCollidingWith,IngameWeapon.WEAPON_BAIT);
				}
			}else if(m_Players[playerVSPlayerCollidingWith].IsBaited()){
				if(!m_Players[player].IsBaited()){
					m_Players[player].YouAreHitByWeapon(IngameWeapon.WEAPON_BAIT);
					CreateBulletHit(player,IngameWeapon.WEAPON_BAIT);
				}
			}
			//check if one collides with the monster -> eaten if yes!
			if(m_Players[player].IsMonster()){
				m_Players[playerVSPlayerCollidingWith].StartKill(m_Players[player].GetAccordingGameObject());
				m_Players[player].YouHaveEatenOne();
			}else if(m_Players[playerVSPlayerCollidingWith].IsMonster()){
				m_Players[player].StartKill(m_Players[playerVSPlayerCollidingWith].GetAccordingGameObject());
				m_Players[playerVSPlayerCollidingWith].YouHaveEatenOne();
			}
			//if not, only rewind position and stop movement
			m_Players[player].RewindPosition();
			moveSuccess = false;
			return moveSuccess;
		}
		//if it's not carried, check if it collides with the wall and rewind if yes
		if(!m_Players[player].IsCarried()){
			if(CollisionPlayerVsAnyWall(player)){
				m_Players[player].RewindPosition();
				moveSuccess = false;
				return moveSuccess;
			}
		}
		return moveSuccess;
	}
	
	/// <summary>
	/// The four diagonal clock directions; each lies between the two straight directions that
	/// GetFirstOfBothDirections and GetSecondOfBothDirections derive.
	/// </summary>
	private bool IsDirectionDiagonal(int direction){
		return direction == IngameInputManager.DIRECTION_ONEOCLOCK || direction == IngameInputManager.DIRECTION_FOUROCLOCK || direction == IngameInputManager.DIRECTION_SEVENOCLOCK || direction == IngameInputManager.DIRECTION_TENOCLOCK;
	}
	
	/// <summary>
	/// Relies on the direction constants being ordered so that a diagonal's neighbours are its
	/// value minus one and plus one. Ten o'clock is the exception: its second neighbour wraps to
	/// twelve o'clock.
	/// </summary>
	private int GetFirstOfBothDirections(int direction){
		return (direction - 1);
	}
	
	private int GetSecondOfBothDirections(int direction){
		if(direction == IngameInputManager.DIRECTION_TENOCLOCK){
			return IngameInputManager.DIRECTION_TWELVEOCLOCK;
		}
		return (direction + 1);
	}
	
	/// <summary>
	/// During the one-second wait after the round ends, bullets keep flying and are culled with the
	/// same bounds as in play, so shots don't freeze on screen. After the wait, the scene ends.
	/// </summary>
	private void UpdateAllDeadState(){
		if(Time.time - m_CurrentIngameEndtime > TIME_TO_WAIT_AFTER_ALL_DEAD){
			EndCurrentScene();
		}else{
			for(int i=0;i<m_IngameBullets.Count;i++){
				((IngameBullet)m_IngameBullets[i]).Update(Time.deltaTime);
				if(((IngameBullet)m_IngameBullets[i]).GetGameObject().transform.position.x > 1400.0f ||
				   ((IngameBullet)m_IngameBullets[i]).GetGameObject().transform.position.x < -100.0f ||
				   ((IngameBullet)m_IngameBullets[i]).GetGameObject().transform.position.y > 840.0f ||
				   ((IngameBullet)m_IngameBullets[i]).GetGameObject().transform.position.y < -100.0f){
					IngameBullet bullet = (IngameBullet)m_IngameBullets[i];
					Destroy(bullet.GetGameObject());
					m_IngameBullets.RemoveAt(i);
					i--;
				}
			}
		}
	}
	
	/// <summary>
	/// Ranks the round by time of death, latest first, records the ranking, marks the winner and
	/// loads level select. The winner is the player with the greatest time of death, and on a tie
	/// the lower index wins because only a strictly greater value replaces it. For example, times
	/// 5, 9, 0, 7 give the order 1, 3, 0, 2 and player 1 wins.
	/// </summary>
	private void EndCurrentScene(){

		int timestampIndex = 0;
		for(int i=1;i<4;i++){
			if(m_Players[i].GetTimeOfDeath() > m_Players[timestampIndex].GetTimeOfDeath()){
				timestampIndex = i;
			}
		}
		
		//save arrayposition - character-id mapping for loading previous scenes
		float[] timestamps = new float[4];
		int[] playerIndizes = new int[4];
		for(int i=0;i<4;i++){
			timestamps[i] = m_Players[i].GetTimeOfDeath();
			playerIndizes[i] = i;
		}
		// A selection-style sort that swaps whenever a later entry is strictly greater. Times and
		// indices are swapped together so that each index stays with its own time.
		for(int i=0;i<3;i++){
			for(int j=i+1;j<4;j++){
				if(timestamps[j] > timestamps[i]){
					//switch pos of element i and j
					float tempTimestamp = timestamps[j];
					timestamps[j] = timestamps[i];
					timestamps[i] = tempTimestamp;
					int tempIndize = playerIndizes[j];
					playerIndizes[j] = playerIndizes[i];
					playerIndizes[i] = tempIndize;
				}
			}
		}
		for(int i=0;i<4;i++){
			m_LastRoundPlayerPositions[i] = playerIndizes[i];
			if(i == timestampIndex){
				m_Players[i].YouWonTheRound();
			}else{
				m_Players[i].YouLostTheRound();
			}
		}
		// Parks the state machine, so FixedUpdate runs no round logic until the next SetupLevel
		// sets the countdown.
		m_CurrentIngameState = INGAME_STATE_NOT_STARTED;
		m_LevelsPlayedInThisSetting++;
		GameManager.Instance.LoadNextScene(GameConstants.GAMESTATE_LEVELSELECT);
	}
	
	/// <summary>
	/// Called after a round to choose the next screen. While at most one round has been played in
	/// this setting, the monster intro follows. After that, the setting advances and wraps from
	/// MAX_SETTINGS minus one back to MIN_SETTINGS, the count resets and loading follows. This
	/// method changes state, so calling it twice can skip a setting.
	/// </summary>
	public int GetNextSceneToShow(){
		if(m_LevelsPlayedInThisSetting <= 1){
			return GameConstants.GAMESTATE_MONSTER_INTRO;
		}else{
			if(m_CurrentSetting < IngameConstants.MAX_SETTINGS - 1){
				m_CurrentSetting++;
			}else{
				m_CurrentSetting = IngameConstants.MIN_SETTINGS;
			}
			m_LevelsPlayedInThisSetting = 0;
			return GameConstants.GAMESTATE_INGAME_LOADING;
		}
	}

	public bool GetLastRoundWonByCharacter(int character){
		if(m_Players[GetIdInArrayFromCharacter(character)].WonLastRound()){
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Tries characters 0 to 3 and returns the first that won. It returns 0 when none did, which
	/// can't be told apart from a win by character 0.
	/// </summary>
	public int GetCharacterWonLastRound(){
		for(int i=0;i<4;i++){
			if(GetLastRoundWonByCharacter(i)){
				return i;
			}
		}
		return 0;
	}
	
	public int GetNumbersOfRoundsWonByCharacter(int charId){
		return m_Players[GetIdInArrayFromCharacter(charId)].GetNumberOfRoundsWon();
	}
	
	//1 means first,2 second and so on, 0 means not found
	public int GetPositionOfCharacterInLastRound(int charId){
		for(int i=0;i<4;i++){
			if(m_LastRoundPlayerPositions[i] == GetIdInArrayFromCharacter(charId)){
				return i+1;
			}
		}
		return 0;
	}
	
	/// <summary>
	/// Returns the first slot holding the character, or 0 when none does. Callers therefore read
	/// player 0's data for an unknown character.
	/// </summary>
	public int GetIdInArrayFromCharacter(int character){
		for(int i=0;i<4;i++){
			if(m_Players[i].GetCharacter() == character){
				return i;
			}
		}
		return 0;
	}
	
	/// <summary>
	/// Builds a localization key from the 1-based player number. For example, player index 0 looks
	/// up CharacterPlayer01. WiFi mode returns fixed text instead.
	/// </summary>
	public string GetNameFromPlayer(int playerNr){
		if(m_CurrentGamemode == IngameConstants.GAMEMODE_WIFI_MULTIPLAYER){
			return "GIMME A NAME!";
		}
		return GameManager.Instance.GetLokaElement("CharacterPlayer0" + (playerNr+1));
	}
	
	/// <summary>
	/// The match ends as soon as any slot reaches the rounds-to-win count, including a computer
	/// slot.
	/// </summary>
	public bool AllRoundsFinished(){
		for(int i=0;i<4;i++){
			if(m_Players[i].GetNumberOfRoundsWon() >= m_NumberOfRoundsToWin){
				return true;
			}
		}
		return false;
	}
	
	public bool LocalPlayerWonAllRounds(){
		for(int i=0;i<4;i++){
			if(m_Players[i].IsLocalPlayer()){
				if(m_Players[i].GetNumberOfRoundsWon() >= m_NumberOfRoundsToWin){
					return true;
				}
			}
		}
		return false;
	}
	
	/// <summary>
	/// Returns the name of the first slot that reached the win count, or an empty string while
	/// nobody has.
	/// </summary>
	public string GetWinnerName(){
		for(int i=0;i<4;i++){
			if(m_Players[i].GetNumberOfRoundsWon() >= m_NumberOfRoundsToWin){
				return GetNameFromPlayer(i);
			}
		}
		return string.Empty;
	}
	
	//LOGIC ------------------------------
	
	private void UpdateCountdownState(){
		if(m_IsShowingCountdown && !m_CountdownAnim.Playing){
			//animation done
			m_CountdownAnim.Stop();
			//destroy animation
			Destroy(m_CountdownAnim.gameObject);
			//animation not running, walls may move
			m_IsShowingCountdown = false;
			for(int i=0;i<4;i++){
				m_Walls[i].StartMoving();
			}
			
			//everything is setup, start game
			m_CurrentIngameState = INGAME_STATE_PLAYING;
		}
	}
	
	/// <summary>
	/// Picks a random point at least 168 units inside the side and bottom walls, and 208 units
	/// below the top wall to leave room for the item. For example, with walls at x 0 and 1280, x
	/// lies between 168 and 1112. Each try tests an 80 by 64 box around the point against all
	/// players. The last of the six tries skips that test, so a point is always returned even when
	/// the arena is crowded.
	/// </summary>
	public Vector2 GetFreePosition(){
		//give 6 tries to find an empty spot
		
		int tries = 6;
		
		float x = 0;
		float y = 0;
		
		for(int i=0;i<tries;i++){
			x = Random.Range(m_Walls[3].GetAccordingGameObject().transform.position.x + 168.0f, m_Walls[1].GetAccordingGameObject().transform.position.x - 168.0f);
			y = Random.Range(m_Walls[2].GetAccordingGameObject().transform.position.y + 168.0f, m_Walls[0].GetAccordingGameObject().transform.position.y - 168.0f - 40.0f);//minus extra 40 for item
			
			Rect rectPosition = new Rect(x-(80/2.0f),y-(64/2),80.0f,64.0f);
			
			bool isTestSuccessful = true;
			if(i!=tries-1){
				for(int j=0;j<4;j++){
					if(IngameCollisionDetector.CheckCollision(m_Players[j],rectPosition)){
						isTestSuccessful = false;
						// Setting the loop counters past their bounds acts as a break out of the
						// loops.
						j = 1000;
					}
				}
			}
			
			if(isTestSuccessful){
				i = 1000;
			}
		}
		return new Vector2(x,y);
	}
	
	/// <summary>
	/// Tests whether the other player lies in the half-plane or quadrant the first player faces,
	/// measured from the two objects' centres. For example, facing one o'clock, the other player
	/// must be both higher and further right. An unknown direction returns false.
	/// </summary>
	private bool PlayerIsInFrontOfPlayer(int player, int playerToCheck){
		
		switch(m_Players[player].GetDirection()){
			//12 oclock
			case IngameInputManager.DIRECTION_TWELVEOCLOCK:
				return m_Players[playerToCheck].GetAccordingGameObject().transform.position.y > m_Players[player].GetAccordingGameObject().transform.position.y;
			//1 oclock
			case IngameInputManager.DIRECTION_ONEOCLOCK:
				return m_Players[playerToCheck].GetAccordingGameObject().transform.position.y > m_Players[player].GetAccordingGameObject().transform.position.y &&
						m_Players[playerToCheck].GetAccordingGameObject().transform.position.x > m_Players[player].GetAccordingGameObject().transform.position.x;
			//3 oclock
			case IngameInputManager.DIRECTION_THREEOCLOCK:
				return m_Players[playerToCheck].GetAccordingGameObject().transform.position.x > m_Players[player].GetAccordingGameObject().transform.position.x;
			//4 oclock
			case IngameInputManager.DIRECTION_FOUROCLOCK:
				return m_Players[playerToCheck].GetAccordingGameObject().transform.position.y < m_Players[player].GetAccordingGameObject().transform.position.y &&
						m_Players[playerToCheck].GetAccordingGameObject().transform.position.x > m_Players[player].GetAccordingGameObject().transform.position.x;
			//6 oclock
			case IngameInputManager.DIRECTION_SIXOCLOCK:
				return m_Players[playerToCheck].GetAccordingGameObject().transform.position.y < m_Players[player].GetAccordingGameObject().transform.position.y;
			//7 oclock
			case IngameInputManager.DIRECTION_SEVENOCLOCK:
				return m_Players[playerToCheck].GetAccordingGameObject().transform.position.y < m_Players[player].GetAccordingGameObject().transform.position.y &&
						m_Players[playerToCheck].GetAccordingGameObject().transform.position.x < m_Players[player].GetAccordingGameObject().transform.position.x;
			//9 oclock
			case IngameInputManager.DIRECTION_NINEOCLOCK:
				return m_Players[playerToCheck].GetAccordingGameObject().transform.position.x < m_Players[player].GetAccordingGameObject().transform.position.x;
			//10 oclock
			case IngameInputManager.DIRECTION_TENOCLOCK:
				return m_Players[playerToCheck].GetAccordingGameObject().transform.position.y > m_Players[player].GetAccordingGameObject().transform.position.y &&
						m_Players[playerToCheck].GetAccordingGameObject().transform.position.x < m_Players[player].GetAccordingGameObject().transform.position.x;
		}
		//nothing or not available
		return false;
	}
	
	/// <summary>
	/// Returns the index of the first other living player the tested player overlaps, or -1 when
	/// there is none.
	/// </summary>
	private int CollisionPlayerVsAnyPlayer(int playerToTest){
		for(int i=0;i<4;i++){
			if(playerToTest != i){
				if(m_Players[i].IsAlive()){
					if(CollisionPlayerVsPlayer(playerToTest,i)){
						return i;
					}
				}
			}
		}
		return -1;
	}
	
	/// <summary>
	/// Only the tested player's liveness is checked here, so a dead player can still be reported as
	/// hit by a living mover. CollisionPlayerVsAnyPlayer filters those out itself.
	/// </summary>
	private bool CollisionPlayerVsPlayer(int playerToTest, int playerThatMayCollide){
		//don't compare with itself
		if(playerToTest == playerThatMayCollide){
			return false;
		}
		//if the player is dying or dead, it cannot intersect with anyone
		if(!m_Players[playerToTest].IsAlive()){
			return false;
		}
		//check collision
		if(IngameCollisionDetector.CheckCollision(m_Players[playerToTest],m_Players[playerThatMayCollide])){
			return true;
		}
		return false;
	}
	
	private bool CollisionPlayerVsAnyWall(int playerToTest){
		for(int i=0;i<4;i++){
			if(CollisionWallHitsPlayer(i,playerToTest)){
				return true;
			}
		}
		return false;
	}
	
	private bool CollisionMonsterVsAnyWall(){
		for(int i=0;i<4;i++){
			if(CollisionWallHitsMonster(i)){
				return true;
			}
		}
		return false;
	}
	
	private bool CollisionBulletHitsPlayer(int bullet, int player){
		//check collision
		if(IngameCollisionDetector.CheckCollision((IngameBullet)m_IngameBullets[bullet],m_Players[player])){
			return true;
		}
		return false;
	}
	
	private bool CollisionWallHitsBullet(int wall, int bullet){
		//check collision
		if(IngameCollisionDetector.CheckCollision((IngameBullet)m_IngameBullets[bullet],m_Walls[wall])){
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Dead or dying players never collide with walls, so walls don't push corpses.
	/// </summary>
	private bool CollisionWallHitsPlayer(int wall, int player){
		//check collision
		if(!m_Players[player].IsAlive()){
			return false;
		}
		if(IngameCollisionDetector.CheckCollision(m_Players[player],m_Walls[wall])){
			return true;
		}
		return false;
	}
	
	
	private bool CollisionWallHitsMonster(int wall){
		//check collision
		if(IngameCollisionDetector.CheckCollision(m_Monster,m_Walls[wall])){
			return true;
		}
		return false;
	}
	
	private bool CollisionWallHitsItem(int wall){
		//check collision
		if(IngameCollisionDetector.CheckCollision(m_ItemManager,m_Walls[wall])){
			return true;
		}
		return false;
	}
	
	private bool CollisionMonsterHitsPlayer(int player){
		//when player is dying or dead he can't be eaten, only deadbody will remain, which is not important anymore than
		if(!m_Players[player].IsAlive()){
			return false;
		}
		if(IngameCollisionDetector.CheckCollision(m_Monster,m_Players[player])){
			return true;
		}
		return false;
	}
	
	private bool CollisionPlayerHitsItem(int player){
		if(!m_Players[player].IsAlive()){
			return false;
		}
		if(IngameCollisionDetector.CheckCollision(m_ItemManager,m_Players[player])){
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Pushes the monster straight out of the wall by the overlap along the wall's axis plus 0.01.
	/// The top wall pushes toward negative y, the bottom toward positive y, the left toward
	/// positive x and the right toward negative x. For example, an overlap of 12 with the top wall
	/// gives a push of y -12.01.
	/// </summary>
	private float PushMonsterAwayFromWall(int wall){
		//calculate push amount, rewind movement and move
		float pushAmount = 0.0f;
		Vector2 pushVector = new Vector2(0.0f,0.0f);
		switch(m_Walls[wall].GetWallType()){
			case IngameWall.TYPE_WALL_TOP:
				pushAmount = -IngameCollisionDetector.GetAbsoluteIntersectionAmountOnYAxis(m_Walls[wall],m_Monster);
				pushAmount -= 0.01f;//add mini fix to ensure it won't intersect anymore
				pushVector.y = pushAmount;//fix it here :)
				break;
			case IngameWall.TYPE_WALL_BOTTOM:
				pushAmount = IngameCollisionDetector.GetAbsoluteIntersectionAmountOnYAxis(m_Walls[wall],m_Monster);
				pushAmount += 0.01f;//add mini fix to ensure it won't intersect anymore
				pushVector.y = pushAmount;//fix it here :)
				break;
			case IngameWall.TYPE_WALL_LEFT:
				pushAmount = IngameCollisionDetector.GetAbsoluteIntersectionAmountOnXAxis(m_Walls[wall],m_Monster);
				pushAmount += 0.01f;//add mini fix to ensure it won't intersect anymore
				pushVector.x = pushAmount;//fix it here :)
				break;
			case IngameWall.TYPE_WALL_RIGHT:
				pushAmount = -IngameCollisionDetector.GetAbsoluteIntersectionAmountOnXAxis(m_Walls[wall],m_Monster);
				pushAmount -= 0.01f;//add mini fix to ensure it won't intersect anymore
				pushVector.x = pushAmount;//fix it here :)
				break;
		}
		m_Monster.Push(pushVector);
		return pushAmount;
	}
	
	/// <summary>
	/// Same push rule as for the monster, applied to the item.
	/// </summary>
	private float PushItemAwayFromWall(int wall){
		//calculate push amount, rewind movement and move
		float pushAmount = 0.0f;
		Vector2 pushVector = new Vector2(0.0f,0.0f);
		switch(m_Walls[wall].GetWallType()){
			case IngameWall.TYPE_WALL_TOP:
				pushAmount = -IngameCollisionDetector.GetAbsoluteIntersectionAmountOnYAxis(m_Walls[wall],m_ItemManager);
				pushAmount -= 0.01f;//add mini fix to ensure it won't intersect anymore
				pushVector.y = pushAmount;//fix it here :)
				break;
			case IngameWall.TYPE_WALL_BOTTOM:
				pushAmount = IngameCollisionDetector.GetAbsoluteIntersectionAmountOnYAxis(m_Walls[wall],m_ItemManager);
				pushAmount += 0.01f;//add mini fix to ensure it won't intersect anymore
				pushVector.y = pushAmount;//fix it here :)
				break;
			case IngameWall.TYPE_WALL_LEFT:
				pushAmount = IngameCollisionDetector.GetAbsoluteIntersectionAmountOnXAxis(m_Walls[wall],m_ItemManager);
				pushAmount += 0.01f;//add mini fix to ensure it won't intersect anymore
				pushVector.x = pushAmount;//fix it here :)
				break;
			case IngameWall.TYPE_WALL_RIGHT:
				pushAmount = -IngameCollisionDetector.GetAbsoluteIntersectionAmountOnXAxis(m_Walls[wall],m_ItemManager);
				pushAmount -= 0.01f;//add mini fix to ensure it won't intersect anymore
				pushVector.x = pushAmount;//fix it here :)
				break;
		}
		m_ItemManager.Push(pushVector);
		return pushAmount;
	}
	
	/// <summary>
	/// Pushes the carrier by the sum of its own overlap push and its carried player's overlap push,
	/// so the pair clears the wall together. The carried player is then snapped to the carrier in
	/// the next MakePlayerMovement. The returned amount adds up both pushes along the wall's axis.
	/// </summary>
	private float PushPlayerAwayFromWall(int wall, int player){
		//calculate push amount, rewind movement and move
		
		float pushAmount = 0.0f;
		Vector2 pushVector = new Vector2(0.0f,0.0f);
		// Rechecked here because the caller also arrives when only the carried player touches the
		// wall; in that case the carrier's own push stays zero.
		if(CollisionWallHitsPlayer(wall,player)){
			switch(m_Walls[wall].GetWallType()){
				case IngameWall.TYPE_WALL_TOP:
					pushAmount = -IngameCollisionDetector.GetAbsoluteIntersectionAmountOnYAxis(m_Walls[wall],m_Players[player]);
					pushAmount -= 0.01f;//add mini fix to ensure it won't intersect anymore
					pushVector.y = pushAmount;//fix it here :)
					break;
				case IngameWall.TYPE_WALL_BOTTOM:
					pushAmount = IngameCollisionDetector.GetAbsoluteIntersectionAmountOnYAxis(m_Walls[wall],m_Players[player]);
					pushAmount += 0.01f;//add mini fix to ensure it won't intersect anymore
					pushVector.y = pushAmount;//fix it here :)
					break;
				case IngameWall.TYPE_WALL_LEFT:
					pushAmount = IngameCollisionDetector.GetAbsoluteIntersectionAmountOnXAxis(m_Walls[wall],m_Players[player]);
					pushAmount += 0.01f;//add mini fix to ensure it won't intersect anymore
					pushVector.x = pushAmount;//fix it here :)
					break;
				case IngameWall.TYPE_WALL_RIGHT:
					pushAmount = -IngameCollisionDetector.GetAbsoluteIntersectionAmountOnXAxis(m_Walls[wall],m_Players[player]);
					pushAmount -= 0.01f;//add mini fix to ensure it won't intersect anymore
					pushVector.x = pushAmount;//fix it here :)
					break;
				default:
					pushAmount = 0.0f;
					pushVector.x = 0.0f;
					pushVector.y = 0.0f;
					break;
			}
		}
		
		float pushAmountCarried = 0.0f;
		Vector2 pushVectorCarried = new Vector2(0.0f,0.0f);
		
		if(m_Players[player].IsCarryingSomeone()){
			
			if(CollisionWallHitsPlayer(wall,m_Players[player].GetSuperStrengthCarriedPlayer())){
				switch(m_Walls[wall].GetWallType()){
					case IngameWall.TYPE_WALL_TOP:
						pushAmountCarried = -IngameCollisionDetector.GetAbsoluteIntersectionAmountOnYAxis(m_Walls[wall],m_Players[m_Players[player].GetSuperStrengthCarriedPlayer()]);
						pushAmountCarried -= 0.01f;//add mini fix to ensure it won't intersect anymore
						pushVectorCarried.y = pushAmountCarried;//fix it here :)
						break;
					case IngameWall.TYPE_WALL_BOTTOM:
						pushAmountCarried = IngameCollisionDetector.GetAbsoluteIntersectionAmountOnYAxis(m_Walls[wall],m_Players[m_Players[player].GetSuperStrengthCarriedPlayer()]);
						pushAmountCarried += 0.01f;//add mini fix to ensure it won't intersect anymore
						pushVectorCarried.y = pushAmountCarried;//fix it here :)
						break;
					case IngameWall.TYPE_WALL_LEFT:
						pushAmountCarried = IngameCollisionDetector.GetAbsoluteIntersectionAmountOnXAxis(m_Walls[wall],m_Players[m_Players[player].GetSuperStrengthCarriedPlayer()]);
						pushAmountCarried += 0.01f;//add mini fix to ensure it won't intersect anymore
						pushVectorCarried.x = pushAmountCarried;//fix it here :)
						break;
					case IngameWall.TYPE_WALL_RIGHT:
						pushAmountCarried = -IngameCollisionDetector.GetAbsoluteIntersectionAmountOnXAxis(m_Walls[wall],m_Players[m_Players[player].GetSuperStrengthCarriedPlayer()]);
						pushAmountCarried -= 0.01f;//add mini fix to ensure it won't intersect anymore
						pushVectorCarried.x = pushAmountCarried;//fix it here :)
						break;
					default:
						pushAmountCarried = 0.0f;
						pushVectorCarried.x = 0.0f;
						pushVectorCarried.y = 0.0f;
						break;
				}
			}
		}
		m_Players[player].Push(pushVector + pushVectorCarried);
		
		return (pushAmount + pushAmountCarried);
	}
	
	/// <summary>
	/// Same push rule, applied to a grenade at the given list index.
	/// </summary>
	private float PushBulletAwayFromWall(int wall, int bullet){
		//calculate push amount, rewind movement and move
		float pushAmount = 0.0f;
		Vector2 pushVector = new Vector2(0.0f,0.0f);
		switch(m_Walls[wall].GetWallType()){
			case IngameWall.TYPE_WALL_TOP:
				pushAmount = -IngameCollisionDetector.GetAbsoluteIntersectionAmountOnYAxis(m_Walls[wall],((IngameBullet)m_IngameBullets[bullet]));
				pushAmount -= 0.01f;//add mini fix to ensure it won't intersect anymore
				pushVector.y = pushAmount;//fix it here :)
				break;
			case IngameWall.TYPE_WALL_BOTTOM:
				pushAmount = IngameCollisionDetector.GetAbsoluteIntersectionAmountOnYAxis(m_Walls[wall],((IngameBullet)m_IngameBullets[bullet]));
				pushAmount += 0.01f;//add mini fix to ensure it won't intersect anymore
				pushVector.y = pushAmount;//fix it here :)
				break;
			case IngameWall.TYPE_WALL_LEFT:
				pushAmount = IngameCollisionDetector.GetAbsoluteIntersectionAmountOnXAxis(m_Walls[wall],((IngameBullet)m_IngameBullets[bullet]));
				pushAmount += 0.01f;//add mini fix to ensure it won't intersect anymore
				pushVector.x = pushAmount;//fix it here :)
				break;
			case IngameWall.TYPE_WALL_RIGHT:
				pushAmount = -IngameCollisionDetector.GetAbsoluteIntersectionAmountOnXAxis(m_Walls[wall],((IngameBullet)m_IngameBullets[bullet]));
				pushAmount -= 0.01f;//add mini fix to ensure it won't intersect anymore
				pushVector.x = pushAmount;//fix it here :)
				break;
		}
		((IngameBullet)m_IngameBullets[bullet]).Push(pushVector);
		return pushAmount;
	}
	
	/// <summary>
	/// Only the four straight directions push; for any other direction the vector stays zero and
	/// the push does nothing. The pushed player moves on by the overlap between the two players
	/// plus 0.01, for example 5.01 along positive y for a twelve o'clock push with an overlap of 5.
	/// </summary>
	private void PushPlayerAwayFromPlayer(int pushingPlayer, int pushedPlayer, int pushDirection){
		//calculate push amount, rewind movement and move
		float pushAmount = 0.0f;
		Vector2 pushVector = new Vector2(0.0f,0.0f);
		switch(pushDirection){
			case IngameInputManager.DIRECTION_TWELVEOCLOCK:
				pushAmount = IngameCollisionDetector.GetAbsoluteIntersectionAmountOnYAxis(m_Players[pushingPlayer],m_Players[pushedPlayer]);
				pushAmount += 0.01f;//add mini fix to ensure it won't intersect anymore
				pushVector.y = pushAmount;//fix it here :)
				break;
			case IngameInputManager.DIRECTION_THREEOCLOCK:
				pushAmount = IngameCollisionDetector.GetAbsoluteIntersectionAmountOnXAxis(m_Players[pushingPlayer],m_Players[pushedPlayer]);
				pushAmount += 0.01f;//add mini fix to ensure it won't intersect anymore
				pushVector.x = pushAmount;//fix it here :)
				break;
			case IngameInputManager.DIRECTION_SIXOCLOCK:
				pushAmount = -IngameCollisionDetector.GetAbsoluteIntersectionAmountOnYAxis(m_Players[pushingPlayer],m_Players[pushedPlayer]);
				pushAmount -= 0.01f;//add mini fix to ensure it won't intersect anymore
				pushVector.y = pushAmount;//fix it here :)
				break;
			case IngameInputManager.DIRECTION_NINEOCLOCK:
				pushAmount = -IngameCollisionDetector.GetAbsoluteIntersectionAmountOnXAxis(m_Players[pushingPlayer],m_Players[pushedPlayer]);
				pushAmount -= 0.01f;//add mini fix to ensure it won't intersect anymore
				pushVector.x = pushAmount;//fix it here :)
				break;
		}
		m_Players[pushedPlayer].Push(pushVector);
	}
	
	//helpers-------
	
	private void SetGraphicsAccordingToSetting(){
		// The scene must contain an object named IngameBackground with a tk2dSprite; a setting not
		// listed keeps the sprite the scene already has.
		tk2dSprite scrollingBackground = GameObject.Find("IngameBackground").GetComponent<tk2dSprite>();
		
		switch(Instance.GetCurrentSetting()){
			case IngameConstants.SETTING_LABORATORY:
				scrollingBackground.spriteId = scrollingBackground.GetSpriteIdByName("GlassworkLab_bg");
				break;
			case IngameConstants.SETTING_MANSION:
				scrollingBackground.spriteId = scrollingBackground.GetSpriteIdByName("MartianMansion_bg");
				break;
			case IngameConstants.SETTING_FOREST:
				scrollingBackground.spriteId = scrollingBackground.GetSpriteIdByName("ToxicForest_bg");
				break;
			default:
				break;
		}
		
		for(int i=0;i<4;i++){
			m_Walls[i].SetGraphicsAccordingToSetting();
		}
		m_Monster.SetGraphicsAccordingToSetting();
	}
	
	/// <summary>
	/// Lazily finds the scene object named IngameLogic on first access and caches its component.
	/// That object must exist when Instance is first read. Because Awake marks it to persist, the
	/// cached reference stays valid across scene loads.
	/// </summary>
	public static IngameLogic Instance{
		get{
			if(instance == null){
				instance = GameObject.Find("IngameLogic").GetComponent<IngameLogic>();
			}
			return instance;
		}
	}

	/// <summary>
	/// Clears the cache on quit so the accessor does not hand out the destroyed component
	/// afterwards.
	/// </summary>
	public void OnApplicationQuit(){
		instance = null;
	}
}

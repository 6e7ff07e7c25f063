/*
 * Runs the screen where the current player picks one of four characters. It reads from IngameLogic
 * which characters are still free and draws the highlights, dimmed portraits and owner bubbles
 * from that state. Start finds the scene objects by name and, in controller mode, adds button
 * icons and preselects the first free character. Update then reads clicks and controller or
 * keyboard input. Offline, confirming stores the character, plays a teleport effect and a sound,
 * and loads the next scene 1.2 seconds later. In WiFi games, a client that is not the master asks
 * the master through Photon RPCs and waits for the reply. The master grants or refuses the pick
 * and tells the other clients to lock that character.
 */
using UnityEngine;

public class Screen_CharacterSelection : MonoBehaviour {
	
	private ClickableTK2DSpriteButton m_ContinueButton;
	private ClickableTK2DSpriteButton m_BackButton;
	
	private ClickableTK2DSpriteButton[] m_CharButtons;
	private tk2dSprite[] m_CharHighlights;
	/// <summary>
	/// Index 0 to 3 of the highlighted character, or -1 for none. At -1 confirming does nothing,
	/// the description is blanked and the continue text is dimmed.
	/// </summary>
	private int m_ChosenChar = -1;
	private tk2dSprite[] m_CharBubbles;
	private tk2dTextMesh[] m_CharBubbleTexts;
	
	private tk2dSprite m_CharDescPanel;
	
	//DESCRIPTION
	private tk2dTextMesh m_CharName;
	private tk2dTextMesh m_PositionText;
	private tk2dTextMesh m_PositionDescText;
	private tk2dTextMesh m_SkillsText;
	private tk2dTextMesh m_SkillsDescText;
		
	private tk2dTextMesh m_PlayerText;
	private tk2dTextMesh m_PlayerSelectText;
	private tk2dTextMesh m_ContinueButtonText;
	private tk2dTextMesh m_BackButtonText;
		
	/// <summary>
	/// True while a character can still be picked. It is cleared when the character is taken here
	/// or a lock arrives by RPC, and it is never set back to true on this screen.
	/// </summary>
	private bool[] m_CharChoosable;
	/// <summary>
	/// The player number shown in a taken character's bubble, and 0 for free characters.
	/// </summary>
	private int[] m_CharChosenByPlayer;
	
	private bool m_Finished;
	private float m_FinishedTime;
	/// <summary>
	/// While true, Update reads no input until RPC_C_CharSelectionResult clears it.
	/// </summary>
	private bool m_WaitingForOnlineResponse;
	
	public void Start() {
		IngameLogic.Instance.ResetCurrentPlayerCharacter();
		m_WaitingForOnlineResponse = false;
		m_ContinueButton = GameObject.Find("CharacterSelection_ContinueButtonSprite").GetComponent<ClickableTK2DSpriteButton>();
		m_BackButton = GameObject.Find("CharacterSelection_BackButtonSprite").GetComponent<ClickableTK2DSpriteButton>();
		
		m_CharButtons = new ClickableTK2DSpriteButton[4];
		m_CharHighlights = new tk2dSprite[4];
		m_CharChoosable = new bool[4];
		m_CharChosenByPlayer = new int[4];
		m_CharBubbles = new tk2dSprite[4];
		m_CharBubbleTexts = new tk2dTextMesh[4];
		for (int i=0;i<4;i++) {
			// Scene objects are numbered from 1, so character index 0 maps to "Character_01" and
			// index 3 to "Character_04".
			m_CharButtons[i] = GameObject.Find("Character_0" + (i+1)).GetComponent<ClickableTK2DSpriteButton>();
			m_CharHighlights[i] = GameObject.Find("Character_0" + (i+1) + "_Highlight").GetComponent<tk2dSprite>();
			m_CharChoosable[i] = IngameLogic.Instance.IsCharStillAvailable (i);
			if (!m_CharChoosable[i]) {
				m_CharChosenByPlayer[i] = IngameLogic.Instance.WhichPlayerChoseChar(i);
			} else {
				m_CharChosenByPlayer[i] = 0;
			}
			m_CharBubbles[i] = GameObject.Find("CharacterBubble_0" + (i+1)).GetComponent<tk2dSprite>();
			m_CharBubbleTexts[i] = GameObject.Find("CharacterBubble_0" + (i+1) + "Text").GetComponent<tk2dTextMesh>();
		}
		m_ChosenChar = -1;
		
		m_CharDescPanel = GameObject.Find("CharacterDescription").GetComponent<tk2dSprite>();
		m_CharName = GameObject.Find("CharacterDescription_NameText").GetComponent<tk2dTextMesh>();
		m_PositionText = GameObject.Find("CharacterDescription_PositionText").GetComponent<tk2dTextMesh>();
		m_PositionDescText = GameObject.Find("CharacterDescription_PositionDescText").GetComponent<tk2dTextMesh>();
		m_SkillsText = GameObject.Find("CharacterDescription_SpecialSkillsText").GetComponent<tk2dTextMesh>();
		m_SkillsDescText = GameObject.Find("CharacterDescription_SpecialSkillsDescText").GetComponent<tk2dTextMesh>();
		
		m_PlayerText = GameObject.Find("CharacterPlayerText").GetComponent<tk2dTextMesh>();
		m_PlayerSelectText = GameObject.Find("CharacterPlayerSelectText").GetComponent<tk2dTextMesh>();
		m_ContinueButtonText = GameObject.Find("CharacterSelection_ContinueButton").GetComponent<tk2dTextMesh>();
		m_BackButtonText = GameObject.Find("CharacterSelection_BackButton").GetComponent<tk2dTextMesh>();
		
		m_Finished = false;
		m_FinishedTime = 0.0f;
		
		if (GameManager.Instance.UseMenuControllerInput()) {
			GameObject gfxBackBtn = (GameObject)Instantiate(GameManager.Instance.OUYA_BackBtn);
			gfxBackBtn.transform.parent = m_BackButtonText.transform;
			gfxBackBtn.transform.localPosition = new Vector3(-40.0f,-5.0f,-0.1f);
			
			// On OUYA the prefab sprite is kept as it is. TOLEX swaps in its own sprite and scales
			// it by 1.8, and every other platform uses the generic sprite.
			if(GameManager.Instance.CURRENT_BUILDPLATFORM == GlobalDefines.OUYA){}
			else if(GameManager.Instance.CURRENT_BUILDPLATFORM == GlobalDefines.TOLEX){
				gfxBackBtn.GetComponent<tk2dSprite>().spriteId = gfxBackBtn.GetComponent<tk2dSprite>().GetSpriteIdByName("Tolex_CTRL_Back");
				gfxBackBtn.GetComponent<tk2dSprite>().scale*=1.8f;
			}
			else gfxBackBtn.GetComponent<tk2dSprite>().spriteId = gfxBackBtn.GetComponent<tk2dSprite>().GetSpriteIdByName("Generic_CTRL_Back");
						
			m_BackButtonText.anchor = TextAnchor.MiddleLeft;
			m_BackButtonText.scale = new Vector3(0.5f,0.5f,1.0f);
			m_BackButton.transform.localPosition = new Vector3(34.0f,-10.0f,1.0f);
			m_BackButtonText.transform.localPosition = new Vector3(-544.0f,4.0f,0.0f);
			
			GameObject gfxConfirmBtn = (GameObject)Instantiate(GameManager.Instance.OUYA_ConfirmBtn);
			gfxConfirmBtn.transform.parent = m_ContinueButtonText.transform;
			gfxConfirmBtn.transform.localPosition = new Vector3(-40.0f,0.0f,-0.1f);
			
			if(GameManager.Instance.CURRENT_BUILDPLATFORM == GlobalDefines.OUYA){}
			else if(GameManager.Instance.CURRENT_BUILDPLATFORM == GlobalDefines.TOLEX){
				gfxConfirmBtn.GetComponent<tk2dSprite>().spriteId = gfxConfirmBtn.GetComponent<tk2dSprite>().GetSpriteIdByName("Tolex_CTRL_OK");
				gfxConfirmBtn.GetComponent<tk2dSprite>().scale*=1.8f;
			}
			else gfxConfirmBtn.GetComponent<tk2dSprite>().spriteId = gfxConfirmBtn.GetComponent<tk2dSprite>().GetSpriteIdByName("Generic_CTRL_OK");
			
			m_ContinueButtonText.anchor = TextAnchor.MiddleLeft;
			m_ContinueButtonText.scale = new Vector3(0.5f,0.5f,1.0f);
			m_ContinueButton.transform.localPosition = new Vector3(36.0f,0.0f,1.0f);
			m_ContinueButtonText.transform.localPosition = new Vector3(462.0f,4.0f,0.0f);
			
			//Preselect first free character
			m_ChosenChar = GetFirstFreeChar();
		}
		
		GameManager.Instance.ChangeFontsIfJapanese(false);

		RefreshMenuTexts();
		RefreshMenuGraphics();
	}
	
	public void ActivateControllerMenu(bool activated){
		Debug.Log("TODO:::");
	}
	
	
	public void Update() {
		// Once finished, only the scene-change timer runs. While waiting for the master's reply,
		// neither branch runs.
		if (!m_Finished && !m_WaitingForOnlineResponse) {
			bool confirmInput = false;
			bool cancelInput = false;
			if (GameManager.Instance.UseMenuControllerInput()) {
				UpdateControllerInput();
				
				// Confirm comes from the choosing player's controller or the Return key. In local
				// singleplayer, controller 0 also confirms.
				if (InputHelper.Instance.ControllerButtonAccept(IngameLogic.Instance.GetCurrentPlayerToChooseCharacter()) || Input.GetKeyDown(KeyCode.Return) || (IngameLogic.Instance.GetCurrentGameMode() == IngameConstants.GAMEMODE_LOCAL_SINGLEPLAYER && InputHelper.Instance.ControllerButtonAccept(0))) {
					confirmInput = true;
				}
				
				// Back also accepts controller 0 in every game mode, not only in singleplayer.
				if(InputHelper.Instance.ControllerButtonBack(IngameLogic.Instance.GetCurrentPlayerToChooseCharacter()) || Input.GetKeyDown(KeyCode.Escape) || InputHelper.Instance.ControllerButtonBack(0)){
					cancelInput = true;
				}
			}
					
			// Nothing happens without a highlighted character, so a click on continue at -1 is
			// ignored.
			if ((m_ContinueButton.WasButtonHit() || confirmInput) && m_ChosenChar != -1) {
					if (IngameLogic.Instance.GetCurrentGameMode() == IngameConstants.GAMEMODE_WIFI_MULTIPLAYER) 
						HandleOnlineSelected();
					else {
						IngameLogic.Instance.SetCurrentPlayerCharacter(m_ChosenChar);
						GameObject o = GameObject.Find("TeleportEffect");
						// Moves the single scene teleport effect under the chosen character's
						// object and places it at a fixed offset before it plays.
						o.transform.parent = GameObject.Find("Character_0" + (m_ChosenChar+1)).transform;
						o.transform.localPosition = new Vector3(-26.0f, 45.0f, -0.1f);
						o.GetComponent<tk2dSpriteAnimator>().Play();
						m_Finished = true;
						m_FinishedTime = Time.time;
						PlayChosenSound();
					}
			} else if (m_BackButton.WasButtonHit() || cancelInput) {
				IngameLogic.Instance.ResetCurrentPlayerCharacter();
				GameManager.Instance.LoadNextScene((int)Constants.GAMESTATE.LOAD_CHAR_SELECT, -1);
			}
				else {		
					// A click on a taken character is ignored. The first free character hit in a
					// frame wins.
					for (int i=0;i<4;i++) {
						if (m_CharButtons[i].WasButtonHit()) {
							if (m_CharChoosable[i]) {
								m_ChosenChar = i;
								RefreshMenuTexts();
								RefreshMenuGraphics();
								break;
							}
						}
					}
				}
		} else if (m_Finished) {
			// Loads the next scene once more than 1.2 seconds have passed since the pick was
			// confirmed.
			if ((Time.time-m_FinishedTime) > 1.2f) {
				GameManager.Instance.LoadNextScene((int)Constants.GAMESTATE.LOAD_CHAR_SELECT);
			}
		}
	}
	
	/// <summary>
	/// Runs on the master for a client's request. Example: two clients ask for character 2. The
	/// first request handled gets true and locks the character, and the second finds
	/// m_CharChoosable[2] false and gets false.
	/// </summary>
	public void RPC_S_TryToSelectChar(int charId, int remoteID) {
		if (IsValidCharId(charId) && m_CharChoosable[charId]) {
			GameManager.Instance.GetPhotonObject().RPC("RPC_C_CharSelectionResult", GameManager.Instance.GetPhotonPlayerFromId(remoteID), new object[] {charId, true});
			m_CharChoosable[charId] = false;
			// As in RPC_C_LockChar, the master's own highlight on that character is dropped.
			if (m_ChosenChar == charId) {
				m_ChosenChar = -1;
			}
			// The requester is skipped because the result RPC above already tells it the outcome.
			foreach(PhotonPlayer p in GameManager.Instance.GetAllClientPhotonPlayers()) {
				if (p.ID != remoteID)
					GameManager.Instance.GetPhotonObject().RPC("RPC_C_LockChar", p, new object[] {charId});
			}
			RefreshMenuTexts();
			RefreshMenuGraphics();
		} else
			GameManager.Instance.GetPhotonObject().RPC("RPC_C_CharSelectionResult", GameManager.Instance.GetPhotonPlayerFromId(remoteID), new object[] {charId, false});
	}
	
	/// <summary>
	/// Runs on the requesting client. A refusal only clears the highlight and leaves
	/// m_CharChoosable as it was, so the player picks again.
	/// </summary>
	public void RPC_C_CharSelectionResult(int charId, bool ok) {
		m_WaitingForOnlineResponse = false;
		if (ok && IsValidCharId(charId)) {
			m_ChosenChar = charId;
			IngameLogic.Instance.SetCurrentPlayerCharacter(m_ChosenChar);
			GameObject o = GameObject.Find("TeleportEffect");
			o.transform.parent = GameObject.Find("Character_0" + (m_ChosenChar+1)).transform;
			o.transform.localPosition = new Vector3(-26.0f, 45.0f, -0.1f);
			o.GetComponent<tk2dSpriteAnimator>().Play();
			m_Finished = true;
			m_FinishedTime = Time.time;
			PlayChosenSound();
		} else {
			m_ChosenChar = -1;
		}
		RefreshMenuTexts();
		RefreshMenuGraphics();
	}
	
	public void RPC_C_LockChar(int charId) {
		// Guards the array index, since charId comes over the network.
		if (!IsValidCharId(charId))
			return;
		m_CharChoosable[charId] = false;
		if (m_ChosenChar == charId) {
			m_ChosenChar = -1;
		}
		RefreshMenuTexts();
		RefreshMenuGraphics();
	}
	
	private void HandleOnlineSelected() {
		// The master needs no round trip. It takes the character at once and sends a lock for it
		// to every other player.
		if (IngameLogic.Instance.IsServer()) {
			IngameLogic.Instance.SetCurrentPlayerCharacter(m_ChosenChar);
			GameObject o = GameObject.Find("TeleportEffect");
			o.transform.parent = GameObject.Find("Character_0" + (m_ChosenChar+1)).transform;
			o.transform.localPosition = new Vector3(-26.0f, 45.0f, -0.1f);
			o.GetComponent<tk2dSpriteAnimator>().Play();
			m_Finished = true;
			m_FinishedTime = Time.time;
			PlayChosenSound();
			GameManager.Instance.GetPhotonObject().RPC("RPC_C_LockChar", PhotonTargets.Others, new object[] {m_ChosenChar});
		}
		else {
			m_WaitingForOnlineResponse = true;
			// Sends its own Photon id so that the master can address the result back to this
			// client.
			GameManager.Instance.GetPhotonObject().RPC("RPC_S_TryToSelectChar", PhotonTargets.MasterClient, new object[] {m_ChosenChar, PhotonNetwork.player.ID});
		}
	}
	
	private bool IsValidCharId(int charId) {
		return charId >= 0 && charId < m_CharChoosable.Length;
	}
	
	/// <summary>
	/// Returns 0 when no character is free, so a taken character can end up highlighted.
	/// </summary>
	private int GetFirstFreeChar() {
		for (int i=0;i<4;i++) {
			if (m_CharChoosable[i])
				return i;
		}
		return 0;
	}
	
	/// <summary>
	/// Moves left to the nearest free character, or stays put if there is none. Example: with free
	/// flags {true, false, true, true} and 3 chosen, the new choice is 2. From 2 it skips 1 and
	/// lands on 0.
	/// </summary>
	private void DecCurrentChosen() {
		for (int i=m_ChosenChar-1;i>=0;i--) {
			if (m_CharChoosable[i]) {
				m_ChosenChar = i;
				return;
			}
		}
	}
	
	private void IncCurrentChosen() {
		// Starting from -1 scans from index 0, so the first right press also selects the first
		// free character.
		for (int i=m_ChosenChar+1;i<4;i++) {
			if (m_CharChoosable[i]) {
				m_ChosenChar = i;
				return;
			}
		}
	}
	
	private bool UpdateControllerInput() {
		// The branches form an else-if chain. An up or down press does nothing, and in the same
		// frame it stops a left or right press from being handled.
		if (InputHelper.Instance.ControllerButtonDirUp(IngameLogic.Instance.GetCurrentPlayerToChooseCharacter()) || Input.GetKeyDown(KeyCode.UpArrow)) {
		} else if (InputHelper.Instance.ControllerButtonDirDown(IngameLogic.Instance.GetCurrentPlayerToChooseCharacter()) || Input.GetKeyDown(KeyCode.DownArrow)) {
		} else if (InputHelper.Instance.ControllerButtonDirLeft(IngameLogic.Instance.GetCurrentPlayerToChooseCharacter()) || Input.GetKeyDown(KeyCode.LeftArrow)) {
			DecCurrentChosen();
			RefreshMenuTexts();
			RefreshMenuGraphics();
		} else if (InputHelper.Instance.ControllerButtonDirRight(IngameLogic.Instance.GetCurrentPlayerToChooseCharacter()) || Input.GetKeyDown(KeyCode.RightArrow)) {
			IncCurrentChosen();
			RefreshMenuTexts();
			RefreshMenuGraphics();
		}
		
		if (InputHelper.Instance.ControllerButtonAccept(IngameLogic.Instance.GetCurrentPlayerToChooseCharacter()) || Input.GetKeyDown(KeyCode.Return)) {
			return true;
		}
		return false;
	}
	
	private void PlayChosenSound() {
		// Any value that matches none of the four character constants plays no sound.
		switch (m_ChosenChar) {
				case Constants.CHAR_CAPTAIN_GRITT:
					SoundManager.Instance.FireSound("p1 chosen");
					break;
				case Constants.CHAR_POLLY_DEVEAUX:
					SoundManager.Instance.FireSound("p2 chosen");
					break;
				case Constants.CHAR_P30:
					SoundManager.Instance.FireSound("p3 chosen");
					break;
				case Constants.CHAR_SKIP_SMALLMAN:
					SoundManager.Instance.FireSound("p4 chosen");
					break;
				default:
					break;
			}
	}
	
	private void RefreshMenuTexts() {
		// With no character highlighted, every description text is emptied instead of filled.
		if (m_ChosenChar >= 0) {
			m_CharName.text = GameManager.Instance.GetCharName(m_ChosenChar,true);
			m_CharName.Commit();
			
			m_PositionText.text = GameManager.Instance.GetLokaElement("CharacterPos");
			m_PositionText.Commit();
			
			switch (m_ChosenChar) {
			case Constants.CHAR_CAPTAIN_GRITT:
				m_PositionDescText.text = GameManager.Instance.GetLokaElement("CharacterGrittPos");
				break;
			case Constants.CHAR_POLLY_DEVEAUX:
				m_PositionDescText.text = GameManager.Instance.GetLokaElement("CharacterPollyPos");
				break;
			case Constants.CHAR_P30:
				m_PositionDescText.text = GameManager.Instance.GetLokaElement("CharacterP30Pos");
				break;
			case Constants.CHAR_SKIP_SMALLMAN:
				m_PositionDescText.text = GameManager.Instance.GetLokaElement("CharacterSkipPos");
				break;
			}
			m_PositionDescText.Commit();
			
			m_SkillsText.text = GameManager.Instance.GetLokaElement("CharacterSkill");
			m_SkillsText.Commit();
			
			switch (m_ChosenChar) {
			case Constants.CHAR_CAPTAIN_GRITT:
				m_SkillsDescText.text = GameManager.Instance.GetLokaElement("CharacterGrittSkill");
				break;
			case Constants.CHAR_POLLY_DEVEAUX:
				m_SkillsDescText.text = GameManager.Instance.GetLokaElement("CharacterPollySkill");
			break;
			case Constants.CHAR_P30:
				m_SkillsDescText.text = GameManager.Instance.GetLokaElement("CharacterP30Skill");
				break;
			case Constants.CHAR_SKIP_SMALLMAN:
				m_SkillsDescText.text = GameManager.Instance.GetLokaElement("CharacterSkipSkill");
				break;
			}
			m_SkillsDescText.Commit();
		} else {
			m_CharName.text = string.Empty;
			m_CharName.Commit();
			
			m_PositionText.text = string.Empty;
			m_PositionText.Commit();
			
			m_PositionDescText.text = string.Empty;
			m_PositionDescText.Commit();
			
			m_SkillsText.text = string.Empty;
			m_SkillsText.Commit();
			
			m_SkillsDescText.text = string.Empty;
			m_SkillsDescText.Commit();
		}
		
		// The key is built from the player number. Example: player 2 reads "CharacterPlayer02".
		m_PlayerText.text = GameManager.Instance.GetLokaElement("CharacterPlayer0" + IngameLogic.Instance.GetCurrentPlayerToChooseCharacter());
		m_PlayerText.Commit();
		
		m_PlayerSelectText.text = GameManager.Instance.GetLokaElement("CharacterSelect");
		m_PlayerSelectText.Commit();
		
		for (int i=0;i<4;i++) {
			if (m_CharChoosable[i]) {
				m_CharBubbleTexts[i].text = string.Empty;
			} else {
				// Uses the same key scheme with the owner stored in m_CharChosenByPlayer.
				m_CharBubbleTexts[i].text = GameManager.Instance.GetLokaElement("CharacterPlayer0" + m_CharChosenByPlayer[i]);
			}
			m_CharBubbleTexts[i].Commit();
		}
		
		m_ContinueButtonText.text = GameManager.Instance.GetLokaElement("DescriptionContinue");
		m_ContinueButtonText.Commit();
		
		m_BackButtonText.text = GameManager.Instance.GetLokaElement("DescriptionBack");
		m_BackButtonText.Commit();
	}
	
	private void RefreshMenuGraphics() {
		if (m_ChosenChar >= 0) {
			// Full alpha marks continue as usable. Alpha 0.22 below shows it as disabled.
			m_ContinueButtonText.color = new Color(0.99f,0.99f,0.65f,1.0f);
			m_ContinueButtonText.Commit();
			m_CharDescPanel.gameObject.renderer.enabled = true;
		} else {
			m_ContinueButtonText.color = new Color(0.99f,0.99f,0.65f,0.22f);
			m_ContinueButtonText.Commit();
			m_CharDescPanel.gameObject.renderer.enabled = false;
		}
		for (int i=0;i<4;i++) {
			if (i == m_ChosenChar) {
				m_CharHighlights[i].gameObject.renderer.enabled = true;
			} else {
				m_CharHighlights[i].gameObject.renderer.enabled = false;
			}
			// Taken characters are drawn at 0.4 alpha with their owner bubble shown. Free
			// characters are drawn opaque with no bubble.
			if (m_CharChoosable[i]) {
				m_CharButtons[i].gameObject.GetComponent<tk2dSprite>().color = new Color(1.0f,1.0f,1.0f,1.0f);
				m_CharBubbles[i].gameObject.renderer.enabled = false;
			} else {
				m_CharButtons[i].gameObject.GetComponent<tk2dSprite>().color = new Color(1.0f,1.0f,1.0f,0.4f);
				m_CharBubbles[i].gameObject.renderer.enabled = true;
			}
		}
	}
}

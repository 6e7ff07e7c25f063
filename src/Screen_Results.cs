/*
 * Runs the results screen shown after each round. Start finds every scene object by name, picks
 * the first selected menu entry, fills in localized texts, scores, ranking bars and the winner
 * sprite, and plays that character's win sound. Update then checks the clickable buttons every
 * frame and, when menu controller input is on, an index of the selected entry that
 * UpdateControllerInput, the pop-up methods and the indicator graphics all share. Entries 0 and 1
 * are the next-round and main-menu rows, and 2 and 3 are the pop-up's No and Yes. Leaving in the
 * middle of a match needs confirmation in the pop-up, while after the last round the main-menu
 * choice leaves at once.
 */
using UnityEngine;

public class Screen_Results : MonoBehaviour
{
	private ClickableTK2DSpriteButton m_ContinueButton;
	
	private ClickableTK2DSpriteButton m_MainMenuButton;
	
	private ClickableTK2DSpriteButton m_PopUpYesButton;
	
	private ClickableTK2DSpriteButton m_PopUpNoButton;
	
	/// <summary>
	/// One ranking bar per character index 0-3, moved vertically by that character's finishing
	/// place in RefreshMenuGraphics.
	/// </summary>
	private GameObject[] m_ResultRanking;
	
	private tk2dSprite m_WinnerSprite;
	
	private GameObject m_SafetyPopUp;
	
	private GameObject m_CtrlNavigatorL;
	
	private GameObject m_CtrlNavigatorR;
	
	/// <summary>
	/// Selected entry: 0 next round, 1 main menu, 2 pop-up No, 3 pop-up Yes; only 0-1 are used
	/// while the pop-up is hidden and only 2-3 while it is shown.
	/// </summary>
	private int m_CurrentChosenMenuPoint = 0;

	private tk2dTextMesh[] m_WinTexts;

	private tk2dTextMesh[] m_ScoreTexts;
	
	private tk2dTextMesh m_CongratsText;
	
	private tk2dTextMesh m_GameOverText;
	
	private tk2dTextMesh m_WinnerName;
	
	private tk2dTextMesh m_NextRoundText;
	
	private tk2dTextMesh m_MainMenuText;
	
	private tk2dTextMesh m_PopUpYesButtonText;
	
	private tk2dTextMesh m_PopUpNoButtonText;

	/// <summary>
	/// Decides which pair of buttons Update checks each frame.
	/// </summary>
	private bool m_SafetyPopUpShown = false;
	
	// ----------------------------------------------
	// ----------------------------------------------
	// ----------------------------------------------
	// ----------------------------------------------
	
	// Use this for initialization
	public void Start ()
	{
		// Every lookup goes by scene object name; if a name is not found, GameObject.Find returns
		// null and the chained GetComponent throws.
		m_MainMenuButton = GameObject.Find ("ResultSceneMainMenu_Button").GetComponent<ClickableTK2DSpriteButton> ();
		m_ContinueButton = GameObject.Find ("ResultScene_NextRoundButton").GetComponent<ClickableTK2DSpriteButton> ();
		m_PopUpYesButton = GameObject.Find ("ResultSceneSafetyPopUp_Yes_Button").GetComponent<ClickableTK2DSpriteButton> ();
		m_PopUpNoButton = GameObject.Find ("ResultSceneSafetyPopUp_No_Button").GetComponent<ClickableTK2DSpriteButton> ();
		
	    
		m_ResultRanking = new GameObject[4];
		m_WinTexts = new tk2dTextMesh[4];
		m_ScoreTexts = new tk2dTextMesh[4];

		// Index i matches name suffix i+1, e.g. i = 2 finds "ResultScenePlayer3_WinText" and
		// "ResultSceneRankingP3".
		for (int i = 0; i < 4; i++)
		{
			m_WinTexts[i] = GameObject.Find("ResultScenePlayer" + (i + 1) + "_WinText").GetComponent<tk2dTextMesh>();
			m_ScoreTexts[i] = GameObject.Find("ResultScenePlayer" + (i + 1) + "_Score").GetComponent<tk2dTextMesh>();
			m_ResultRanking[i] = GameObject.Find("ResultSceneRankingP"+(i+1));
		}
		
		m_CongratsText = GameObject.Find("ResultScene_WinLoseText").GetComponent<tk2dTextMesh>();
		m_GameOverText = GameObject.Find("ResultScene_GameOverText").GetComponent<tk2dTextMesh>();
		m_WinnerName = GameObject.Find("ResultScene_WinLosePlayerText").GetComponent<tk2dTextMesh>();
		m_NextRoundText = GameObject.Find("ResultScene_NextRoundText").GetComponent<tk2dTextMesh>();
		m_MainMenuText= GameObject.Find("ResultSceneMainMenu_Text").GetComponent<tk2dTextMesh>();
		
		m_WinnerSprite = GameObject.Find("ResultSceneWinnerSprite").GetComponent<tk2dSprite>();
		
		m_PopUpYesButtonText = GameObject.Find("ResultSceneSafetyPopUp_Yes").GetComponent<tk2dTextMesh>();
		m_PopUpNoButtonText = GameObject.Find ("ResultSceneSafetyPopUp_No").GetComponent<tk2dTextMesh>();
		

		m_SafetyPopUp = GameObject.Find("ResultSceneSafetyPopUp");
		m_SafetyPopUpShown = false;
		
		m_CtrlNavigatorL = GameObject.Find ("ResultScene_CtrlIndicator_L");
		m_CtrlNavigatorR = GameObject.Find ("ResultScene_CtrlIndicator_R");
		
		// After the final round the next-round label is emptied, so the selection starts on the
		// main-menu row.
		if(IngameLogic.Instance.AllRoundsFinished())
		{
			m_CurrentChosenMenuPoint = 1;
		}
		else
		{
			m_CurrentChosenMenuPoint = 0;
		}
		
		
		GameManager.Instance.ChangeFontsIfJapanese(false);
		
		RefreshMenuTexts();
	    RefreshMenuGraphics();
	    
	    if(GameManager.Instance.UseMenuControllerInput())
	    {
	    	UpdateControllerInputGraphics();
	    }
		
		// The sound name is built from the winning character index plus one, e.g. character 0
		// gives "p1 win".
		SoundManager.Instance.FireSound("p" + (IngameLogic.Instance.GetCharacterWonLastRound() + 1) +" win");
	}
	
	/// <summary>
	/// The flag is not read; RefreshMenuGraphics shows or hides the navigator arrows from
	/// GameManager's current setting.
	/// </summary>
	public void ActivateControllerMenu (bool activated)
	{
		RefreshMenuGraphics();
	}
	
	public void Update ()
	{
		// Call Popup in case of "Menu" click
		// Reset to Level Select
		//
		bool accepted = false;
		// accepted can only be true with controller input on, while mouse clicks are checked in
		// every case; it pairs with the selected index to act like a click on that entry.
		if(GameManager.Instance.UseMenuControllerInput())
		{
			accepted = UpdateControllerInput();
		}
		
		
		if(!m_SafetyPopUpShown)
		{
			// After the final round this branch does nothing, so the code falls through to the
			// main-menu check.
			if(m_ContinueButton.WasButtonHit() || ( accepted == true && m_CurrentChosenMenuPoint == 0))
			{
				if(!IngameLogic.Instance.AllRoundsFinished())
				{
					// Go to next round
					GameManager.Instance.LoadNextScene(IngameLogic.Instance.GetNextSceneToShow());
					// Returning right after a scene load keeps the main-menu check from also
					// firing in the same frame.
					return;
				}
			}
		
			// In the middle of a match this opens the confirmation pop-up; after the last round it
			// leaves straight for the donation screen or the main menu.
			if(m_MainMenuButton.WasButtonHit() || (accepted == true && m_CurrentChosenMenuPoint == 1) )
			{
				if(!IngameLogic.Instance.AllRoundsFinished())
				{
					ShowSafetyPopUp();
				}
				else
				{
					if(GameManager.Instance.ShowDonationPopUp())
					{
						// Visit donation screen
						GameManager.Instance.LoadNextScene((int)Constants.GAMESTATE.DONATEMENU);
					}
					else
					{
						// Go to Select Screen
						GameManager.Instance.LoadNextScene((int)Constants.GAMESTATE.MAINMENU);
					}
					return;
				}
			}
		}
		else
		{
			// Yes is selection 3; a confirmed exit takes the same donation-or-main-menu path as
			// the end of the match.
			if(m_PopUpYesButton.WasButtonHit() || (accepted == true && m_CurrentChosenMenuPoint==3 ))
			{
				if(GameManager.Instance.ShowDonationPopUp())
				{
					// Visit donation screen
					GameManager.Instance.LoadNextScene((int)Constants.GAMESTATE.DONATEMENU);
				}
				else
				{
					// Go to Select Screen
					GameManager.Instance.LoadNextScene((int)Constants.GAMESTATE.MAINMENU);
				}
				return;
			}
			
			// HideSafetyPopUp puts the selection back on the next-round row.
			if(m_PopUpNoButton.WasButtonHit() || (accepted == true && m_CurrentChosenMenuPoint == 2 ))
			{
				HideSafetyPopUp();
			}
		}
	}
	
	// ----------------------------------------------
	// ----------------------------------------------
	// ----------------------------------------------
	// ----------------------------------------------
	
	private bool UpdateControllerInput()
	{
		// Rows 0 and 1 are stacked, so Up and Down move between them; the pop-up buttons sit side
		// by side, so Left and Right are used there. Each move is clamped to its pair.
		if(m_CurrentChosenMenuPoint == 0 || m_CurrentChosenMenuPoint == 1)
		{
			if(InputHelper.Instance.ControllerButtonDirUp (0) || Input.GetKeyDown (KeyCode.UpArrow))
			{
				// After all rounds Up is ignored, which keeps the selection on row 1, since the
				// empty next-round row cannot be reached.
				if(!IngameLogic.Instance.AllRoundsFinished())
				{
					m_CurrentChosenMenuPoint--;
					if(m_CurrentChosenMenuPoint < 0)
					{
						m_CurrentChosenMenuPoint = 0;
					}
					UpdateControllerInputGraphics();
				}
			}
			else if(InputHelper.Instance.ControllerButtonDirDown (0) || Input.GetKeyDown (KeyCode.DownArrow))
			{
				m_CurrentChosenMenuPoint++;
				if(m_CurrentChosenMenuPoint > 1)
				{
					m_CurrentChosenMenuPoint = 1;
				}
				UpdateControllerInputGraphics();
			}
		}
		else
		{
			// Left moves toward No (2) and Right toward Yes (3); e.g. pressing Left on 2 gives 1,
			// which is clamped back to 2.
			if(InputHelper.Instance.ControllerButtonDirLeft (0) || Input.GetKeyDown (KeyCode.LeftArrow))
			{
				m_CurrentChosenMenuPoint--;
				if(m_CurrentChosenMenuPoint < 2)
				{
					m_CurrentChosenMenuPoint = 2;
				}
				UpdateControllerInputGraphics();
			}
			else if(InputHelper.Instance.ControllerButtonDirRight (0) || Input.GetKeyDown (KeyCode.RightArrow))
			{
				m_CurrentChosenMenuPoint++;
				if(m_CurrentChosenMenuPoint > 3)
				{
					m_CurrentChosenMenuPoint = 3;
				}
				UpdateControllerInputGraphics();
			}
		}
		
		// Accept is read after any move, so a frame with both a direction and accept confirms the
		// newly selected entry.
		if(InputHelper.Instance.ControllerButtonAccept (0) || Input.GetKeyDown(KeyCode.Return))
		{
			return true;
		}
		return false;
	}
	
	private void ShowSafetyPopUp()
	{
		// The pop-up opens with No selected.
		m_CurrentChosenMenuPoint = 2;
		m_SafetyPopUpShown = true;
		// The pop-up is shown by moving it on screen to y = 84 and hidden by moving it to y =
		// -512; it is never deactivated.
		m_SafetyPopUp.transform.position = new Vector3(640,84,-1);
		
		UpdateControllerInputGraphics();
		
	}
	
	private void HideSafetyPopUp()
	{
		m_CurrentChosenMenuPoint = 0;
		m_SafetyPopUpShown = false;
		m_SafetyPopUp.transform.position = new Vector3(640,-512,-1);
		
		UpdateControllerInputGraphics();
	}
	
	
	private void RefreshMenuTexts()
	{
		// The final-round texts depend on whether the local player won the match; between rounds
		// the winner texts are blanked and only the next-round and main-menu labels are filled.
		if(IngameLogic.Instance.AllRoundsFinished())
		{
			// Show Game Over
			if(IngameLogic.Instance.LocalPlayerWonAllRounds())
			{
				m_WinnerName.text = IngameLogic.Instance.GetWinnerName();
				// Random.value lies in [0, 1], so the alternate winner text appears about 0.3% of
				// the time.
				if(Random.value < 0.0030f)
				{
					m_CongratsText.text = GameManager.Instance.GetLokaElement("ResultsWinnerFunny");
				}
				else
				{
					m_CongratsText.text = GameManager.Instance.GetLokaElement("ResultsWinner");
				}
				
			}
			else
			{
				m_WinnerName.text = GameManager.Instance.GetLokaElement("ResultsEnemyWins");
				m_CongratsText.text = GameManager.Instance.GetLokaElement("ResultsLoser");
			}
			
			// tk2dTextMesh changes to text only show up after Commit, which is why every
			// assignment here is followed by one.
			m_CongratsText.Commit();
			m_WinnerName.Commit();
			
			m_GameOverText.text = GameManager.Instance.GetLokaElement("ResultsGameOver");
			m_GameOverText.Commit();
			
			m_NextRoundText.text = string.Empty;
			m_NextRoundText.Commit();
			
			m_MainMenuText.text = GameManager.Instance.GetLokaElement("ResultsMain");
			m_MainMenuText.Commit();
		}
		else 
		{
			m_CongratsText.text = string.Empty;
			m_CongratsText.Commit();
			
			m_GameOverText.text = string.Empty;
			m_GameOverText.Commit();
			
			m_WinnerName.text = string.Empty;
			m_WinnerName.Commit();
			
			m_NextRoundText.text = GameManager.Instance.GetLokaElement("ResultsNext");
			m_NextRoundText.Commit();
			
			m_MainMenuText.text = GameManager.Instance.GetLokaElement("ResultsMain");
			m_MainMenuText.Commit();
		}
		
		// The pop-up labels are filled on every refresh, whether or not the pop-up is showing.
		tk2dTextMesh YesButtonTextMesh = GameObject.Find("ResultSceneSafetyPopUp_Yes").GetComponent<tk2dTextMesh>();
		YesButtonTextMesh.text = GameManager.Instance.GetLokaElement("ResultsQuestionYes");
		YesButtonTextMesh.Commit();
		
		tk2dTextMesh NoButtonTextMesh = GameObject.Find("ResultSceneSafetyPopUp_No").GetComponent<tk2dTextMesh>();
		NoButtonTextMesh.text = GameManager.Instance.GetLokaElement("ResultsQuestionNo");
		NoButtonTextMesh.Commit();
		
		tk2dTextMesh QuestionTextMesh = GameObject.Find("ResultSceneSafetyPopUp_QuestionText").GetComponent<tk2dTextMesh>();
		QuestionTextMesh.text = GameManager.Instance.GetLokaElement("ResultsQuestion");
		QuestionTextMesh.Commit();
	
		
		
		// Update Score
		for (int i = 0; i < 4; i++)
		{
			// Scores get a "0" prefix, so 3 rounds won shows "03", but 12 would show "012".
			m_ScoreTexts[i].text = "0"+IngameLogic.Instance.GetNumbersOfRoundsWonByCharacter(i);
			m_ScoreTexts[i].Commit();
		}

		// All four bubbles are cleared first, so only local players' names remain after the next
		// loop.
		for(int i=0; i < 4; i++)
		{
			tk2dTextMesh LocalTxtMsh = GameObject.Find("ResultScenePlayer"+(i+1)+"_BubbleText").GetComponent<tk2dTextMesh>();
			LocalTxtMsh.text = string.Empty;
			LocalTxtMsh.Commit();
		}

		// Show only Names of local Player
		for(int i=0; i < IngameLogic.Instance.GetNumberOfLocalPlayers(); i++)
		{
			// The bubble is chosen by the player's character, not by the player slot: player 0
			// playing character 2 writes to "ResultScenePlayer3_BubbleText".
			tk2dTextMesh LocalTxtMsh = GameObject.Find("ResultScenePlayer"+(IngameLogic.Instance.GetPlayer(i).GetCharacter()+1)+"_BubbleText").GetComponent<tk2dTextMesh>();
			
			LocalTxtMsh.text = IngameLogic.Instance.GetNameFromPlayer(i);
			LocalTxtMsh.Commit();
		}
	}
	
	
	private void RefreshMenuGraphics()
	{
		// A character value outside these four cases leaves the winner sprite unchanged.
		switch(IngameLogic.Instance.GetCharacterWonLastRound())
		{
		case Constants.CHAR_CAPTAIN_GRITT:
			m_WinnerSprite.spriteId = m_WinnerSprite.GetSpriteIdByName("menu winner gritt");
			break;
		case Constants.CHAR_POLLY_DEVEAUX:
			m_WinnerSprite.spriteId = m_WinnerSprite.GetSpriteIdByName("menu winner polly");
			break;
		case Constants.CHAR_P30:
			m_WinnerSprite.spriteId = m_WinnerSprite.GetSpriteIdByName("menu winner p30");
			break;
		case Constants.CHAR_SKIP_SMALLMAN:
			m_WinnerSprite.spriteId = m_WinnerSprite.GetSpriteIdByName("menu winner skip");
			break;
		}
		
		
		// Update PositionBars
		for (int i = 0; i < 4; i++)
		{
			int currentPosition = IngameLogic.Instance.GetPositionOfCharacterInLastRound(i);
			// Bars are 52 units apart, with place 1 at y 0: place 2 gives -52 and place 4 gives
			// -156 in local space.
			float YPositionOfRankingBar = -52*(currentPosition-1);

			m_ResultRanking[i].transform.localPosition = new Vector3(0,YPositionOfRankingBar,0);
			
		}
		// The navigator arrows are visible only with menu controller input, and then they are
		// placed at once for the current selection.
		if(!GameManager.Instance.UseMenuControllerInput())
		{
			// No Input Navigator display
			m_CtrlNavigatorL.renderer.enabled = false;
			m_CtrlNavigatorR.renderer.enabled = false;
		}
		else
		{
			m_CtrlNavigatorL.renderer.enabled = true;
			m_CtrlNavigatorR.renderer.enabled = true;
			
			UpdateControllerInputGraphics();
		}
	}
	
	
	private void UpdateControllerInputGraphics()
	{
		
		// Without controller input the arrows are hidden and left where they are.
		if(!GameManager.Instance.UseMenuControllerInput()) return;
		
		// Position Input Navi
		
		// adjust Controller Input Indicator and switch
		switch(m_CurrentChosenMenuPoint)
		{
			// Both arrows sit half the label's text width plus 20 units either side of its centre,
			// at z -4; e.g. a 200-wide label at x 640 puts them at 520 and 760.
			case 0:
				// Down row
				m_CtrlNavigatorL.gameObject.transform.position = new Vector3(m_NextRoundText.gameObject.transform.position.x - (m_NextRoundText.GetMeshDimensionsForString(m_NextRoundText.text).x/2F + 20),
				                                                             m_NextRoundText.gameObject.transform.position.y,-4);
				m_CtrlNavigatorR.gameObject.transform.position = new Vector3(m_NextRoundText.gameObject.transform.position.x + (m_NextRoundText.GetMeshDimensionsForString(m_NextRoundText.text).x/2F + 20),
				                                                             m_NextRoundText.gameObject.transform.position.y,-4);
				// Row 0 tints the arrows with a fixed colour; every other case uses white.
				m_CtrlNavigatorL.GetComponent<tk2dSprite>().color = new Color(0.4667f,0.188f,0.384f,1f);
				m_CtrlNavigatorR.GetComponent<tk2dSprite>().color = new Color(0.4667f,0.188f,0.384f,1f);
				break;
			case 1:
				// Up row
				m_CtrlNavigatorL.gameObject.transform.position = new Vector3(m_MainMenuText.gameObject.transform.position.x - (m_MainMenuText.GetMeshDimensionsForString(m_MainMenuText.text).x/2F + 20),
				                                                             m_MainMenuText.gameObject.transform.position.y,-4);
				m_CtrlNavigatorR.gameObject.transform.position = new Vector3(m_MainMenuText.gameObject.transform.position.x + (m_MainMenuText.GetMeshDimensionsForString(m_MainMenuText.text).x/2F + 20),
				                                                             m_MainMenuText.gameObject.transform.position.y,-4);
				m_CtrlNavigatorL.GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);
				m_CtrlNavigatorR.GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);
				break;
			case 2:
				// PopUp No
				m_CtrlNavigatorL.gameObject.transform.position = new Vector3(m_PopUpNoButtonText.gameObject.transform.position.x - (m_PopUpNoButtonText.GetMeshDimensionsForString(m_PopUpNoButtonText.text).x/2F + 20),
				                                                             m_PopUpNoButtonText.gameObject.transform.position.y,-4);
				m_CtrlNavigatorR.gameObject.transform.position = new Vector3(m_PopUpNoButtonText.gameObject.transform.position.x + (m_PopUpNoButtonText.GetMeshDimensionsForString(m_PopUpNoButtonText.text).x/2F + 20),
				                                                             m_PopUpNoButtonText.gameObject.transform.position.y,-4);
				m_CtrlNavigatorL.GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);
				m_CtrlNavigatorR.GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);
				break;
				
			case 3:
				// PopUp Yes
				m_CtrlNavigatorL.gameObject.transform.position = new Vector3(m_PopUpYesButtonText.gameObject.transform.position.x - (m_PopUpYesButtonText.GetMeshDimensionsForString(m_PopUpYesButtonText.text).x/2F + 20),
				                                                             m_PopUpYesButtonText.gameObject.transform.position.y,-4);
				m_CtrlNavigatorR.gameObject.transform.position = new Vector3(m_PopUpYesButtonText.gameObject.transform.position.x + (m_PopUpYesButtonText.GetMeshDimensionsForString(m_PopUpYesButtonText.text).x/2F + 20),
				                                                             m_PopUpYesButtonText.gameObject.transform.position.y,-4);
				m_CtrlNavigatorL.GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);
				m_CtrlNavigatorR.GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);
				break;
		}
		
		
	}
}

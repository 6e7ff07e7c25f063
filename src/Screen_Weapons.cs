/*
 * Drives the weapons info menu between the rules screen and character select. Start looks up the
 * menu's buttons and text meshes by object name, adds controller button hints with
 * platform-specific sprites when menu controller input is on, then fills every text from the
 * localization table. Update moves on to character select or back to the rules when a button is
 * hit or, with controller input, when the accept or back input is pressed. In Wi-Fi multiplayer
 * with Photon included, Start also records whether this device is the server, and OnGUI labels the
 * role on screen.
 */
using UnityEngine;

public class Screen_Weapons : MonoBehaviour {

	private ClickableTK2DSpriteButton m_ContinueButton;
	private ClickableTK2DSpriteButton m_BackButton;
	
	/// <summary>
	/// Seven entries each, one per weapon row; index i-1 holds the row for weapon i.
	/// </summary>
	private tk2dTextMesh[] m_WeaponNameTexts;
	private tk2dTextMesh[] m_WeaponEffectTexts;
	private tk2dTextMesh[] m_WeaponControlTexts;
	
	/// <summary>
	/// Notes shown beside weapons 1 and 5; their text depends on the build platform in
	/// RefreshMenuTexts.
	/// </summary>
	private tk2dTextMesh m_Weapon01OnlySingle;
	private tk2dTextMesh m_Weapon05OnlySingle;
	private tk2dTextMesh m_ContinueButtonText;
	private tk2dTextMesh m_BackButtonText;
	
	private tk2dSprite m_ControlScheme;
	
	public void Start () {
		
		// The server role is set only when Photon is included and the current mode is Wi-Fi
		// multiplayer.
		if(GameManager.Instance.INCLUDE_PHOTON){
			if(IngameLogic.Instance.GetCurrentGameMode() == IngameConstants.GAMEMODE_WIFI_MULTIPLAYER)
			{
				CreateServerClientStructure();
			}
		}
		
		m_WeaponNameTexts = new tk2dTextMesh[7];
		m_WeaponEffectTexts = new tk2dTextMesh[7];
		m_WeaponControlTexts = new tk2dTextMesh[7];
		
		m_ContinueButton = GameObject.Find("WeaponsMenu_ContinueButtonSprite").GetComponent<ClickableTK2DSpriteButton>();
		m_BackButton = GameObject.Find("WeaponsMenu_BackButtonSprite").GetComponent<ClickableTK2DSpriteButton>();
		
		// Object names are built from the loop counter, so i = 3 looks up Weapon03Name,
		// Weapon03Effect and Weapon03Control; every one of the 21 objects must exist or
		// GetComponent is called on null.
		for(int i=1; i <= 7; ++i){
			m_WeaponNameTexts[i-1] = GameObject.Find("Weapon0"+i+"Name").GetComponent<tk2dTextMesh>();
			m_WeaponEffectTexts[i-1] = GameObject.Find("Weapon0"+i+"Effect").GetComponent<tk2dTextMesh>();
			m_WeaponControlTexts[i-1] = GameObject.Find("Weapon0"+i+"Control").GetComponent<tk2dTextMesh>();
		}
		
		m_Weapon01OnlySingle = GameObject.Find("Weapon01OnlySingle").GetComponent<tk2dTextMesh>();
		m_Weapon05OnlySingle = GameObject.Find("Weapon05OnlySingle").GetComponent<tk2dTextMesh>();
		
		m_ContinueButtonText = GameObject.Find("WeaponsMenu_ContinueButton").GetComponent<tk2dTextMesh>();
		m_BackButtonText = GameObject.Find("WeaponsMenu_BackButton").GetComponent<tk2dTextMesh>();
		
		// With controller input, each button text gets a hint icon as a child placed 40 units to
		// its left, and the text and button are moved and shrunk to make room.
		if(GameManager.Instance.UseMenuControllerInput()){
			
			GameObject backHint = (GameObject) Instantiate(GameManager.Instance.OUYA_BackBtn);
			backHint.transform.parent = m_BackButtonText.transform;
			backHint.transform.localPosition = new Vector3(-40.0f,0.0f,-0.1f);			
			
			// OUYA keeps the sprite from the prefab; TOLEX swaps to its own back sprite and scales
			// it by 1.8; any other platform uses the generic sprite.
			if(GameManager.Instance.CURRENT_BUILDPLATFORM != GlobalDefines.OUYA)
			{
				if(GameManager.Instance.CURRENT_BUILDPLATFORM == GlobalDefines.TOLEX)
				{
					backHint.GetComponent<tk2dSprite>().spriteId = backHint.GetComponent<tk2dSprite>().GetSpriteIdByName("Tolex_CTRL_Back");
					backHint.GetComponent<tk2dSprite>().scale =  backHint.GetComponent<tk2dSprite>().scale * 1.8f;
				}
				else
				{
					backHint.GetComponent<tk2dSprite>().spriteId = backHint.GetComponent<tk2dSprite>().GetSpriteIdByName("Generic_CTRL_Back");
				}
			}
			
			// The left anchor and half scale let the text start just right of the hint icon
			// parented to it.
			m_BackButtonText.anchor = TextAnchor.MiddleLeft;
			m_BackButtonText.scale = new Vector3(0.5f,0.5f,1.0f);
			
			m_BackButton.transform.localPosition = new Vector3(34.0f,-10.0f,1.0f);
			m_BackButtonText.transform.localPosition = new Vector3(-1032.0f,-8.0f,0.0f);
			
			GameObject contHint = (GameObject) Instantiate(GameManager.Instance.OUYA_ConfirmBtn);
			contHint.transform.parent = m_ContinueButtonText.transform;
			contHint.transform.localPosition = new Vector3(-40.0f,0.0f,-0.1f);
			
			if(GameManager.Instance.CURRENT_BUILDPLATFORM != GlobalDefines.OUYA)
			{
				if(GameManager.Instance.CURRENT_BUILDPLATFORM == GlobalDefines.TOLEX)
				{
					contHint.GetComponent<tk2dSprite>().spriteId = contHint.GetComponent<tk2dSprite>().GetSpriteIdByName("Tolex_CTRL_OK");
					contHint.GetComponent<tk2dSprite>().scale =  contHint.GetComponent<tk2dSprite>().scale * 1.8f;
				}
				else
				{
					contHint.GetComponent<tk2dSprite>().spriteId = contHint.GetComponent<tk2dSprite>().GetSpriteIdByName("Generic_CTRL_OK");
				}
			}
			
			m_ContinueButtonText.anchor = TextAnchor.MiddleLeft;
			m_ContinueButtonText.scale = new Vector3(0.5f,0.5f,1.0f);
			
			m_ContinueButton.transform.localPosition = new Vector3(36.0f,0.0f,1.0f);
			m_ContinueButtonText.transform.localPosition = new Vector3(-32.0f,4.0f,0.0f);
			
		}
		
		// Runs before RefreshMenuTexts so the texts are built with whatever fonts this call sets.
		GameManager.Instance.ChangeFontsIfJapanese(false);
		
		RefreshMenuTexts();
		RefreshMenuGraphics();
	}	
	
	/// <summary>
	/// Photon's master client becomes the server; every other peer is marked as a client.
	/// </summary>
	private void CreateServerClientStructure(){
		
		if(PhotonNetwork.isMasterClient){
			IngameLogic.Instance.SetServer(true);
		}
		else{
			IngameLogic.Instance.SetServer(false);
		}

	}
	
	/// <summary>
	/// Draws the role label in the top-left quarter whenever Photon is included, using whatever
	/// IngameLogic reports, even outside multiplayer.
	/// </summary>
	void OnGUI(){
		
		if(GameManager.Instance.INCLUDE_PHOTON){
			
			GUILayout.BeginArea( new Rect(10.0f,10.0f,Screen.width/4,Screen.height-100));
			GUI.contentColor = Color.black;
			
			if(IngameLogic.Instance.IsServer()){
				GUILayout.Label("I AM SERVER!");
			}
			else{
				GUILayout.Label("I AM CLIENT!");
			}
			
			GUILayout.EndArea();
		}
	}
	
	
	/// <summary>
	/// Repeats Start's controller-hint setup; each call instantiates another pair of hint objects
	/// and resets the button layout.
	/// </summary>
	public void ActivateControllerMenu(bool activated){
		
			if(GameManager.Instance.UseMenuControllerInput()){
			
			GameObject backHint = (GameObject) Instantiate(GameManager.Instance.OUYA_BackBtn);
			backHint.transform.parent = m_BackButtonText.transform;
			backHint.transform.localPosition = new Vector3(-40.0f,0.0f,-0.1f);			
			
			if(GameManager.Instance.CURRENT_BUILDPLATFORM != GlobalDefines.OUYA)
			{
				if(GameManager.Instance.CURRENT_BUILDPLATFORM == GlobalDefines.TOLEX)
				{
					backHint.GetComponent<tk2dSprite>().spriteId = backHint.GetComponent<tk2dSprite>().GetSpriteIdByName("Tolex_CTRL_Back");
					backHint.GetComponent<tk2dSprite>().scale =  backHint.GetComponent<tk2dSprite>().scale * 1.8f;
				}
				else
				{
					backHint.GetComponent<tk2dSprite>().spriteId = backHint.GetComponent<tk2dSprite>().GetSpriteIdByName("Generic_CTRL_Back");
				}
			}
			
			m_BackButtonText.anchor = TextAnchor.MiddleLeft;
			m_BackButtonText.scale = new Vector3(0.5f,0.5f,1.0f);
			
			m_BackButton.transform.localPosition = new Vector3(34.0f,-10.0f,1.0f);
			m_BackButtonText.transform.localPosition = new Vector3(-1032.0f,-8.0f,0.0f);
			
			GameObject contHint = (GameObject) Instantiate(GameManager.Instance.OUYA_ConfirmBtn);
			contHint.transform.parent = m_ContinueButtonText.transform;
			contHint.transform.localPosition = new Vector3(-40.0f,0.0f,-0.1f);
			
			if(GameManager.Instance.CURRENT_BUILDPLATFORM != GlobalDefines.OUYA)
			{
				if(GameManager.Instance.CURRENT_BUILDPLATFORM == GlobalDefines.TOLEX)
				{
					contHint.GetComponent<tk2dSprite>().spriteId = contHint.GetComponent<tk2dSprite>().GetSpriteIdByName("Tolex_CTRL_OK");
					contHint.GetComponent<tk2dSprite>().scale =  contHint.GetComponent<tk2dSprite>().scale * 1.8f;
				}
				else
				{
					contHint.GetComponent<tk2dSprite>().spriteId = contHint.GetComponent<tk2dSprite>().GetSpriteIdByName("Generic_CTRL_OK");
				}
			}
			
			m_ContinueButtonText.anchor = TextAnchor.MiddleLeft;
			m_ContinueButtonText.scale = new Vector3(0.5f,0.5f,1.0f);
			
			m_ContinueButton.transform.localPosition = new Vector3(36.0f,0.0f,1.0f);
			m_ContinueButtonText.transform.localPosition = new Vector3(-32.0f,4.0f,0.0f);
			
		}
		
	}
	
	public void Update () {
		
		//NAVIGATION
		bool accept = false;
		bool back = false;
		
		// Return and Escape count as accept and back only while menu controller input is on;
		// otherwise only the button sprites can navigate.
		if(GameManager.Instance.UseMenuControllerInput()){
			if(InputHelper.Instance.ControllerButtonAccept(0) || Input.GetKeyDown(KeyCode.Return)){
				accept = true;	
			}
			if(InputHelper.Instance.ControllerButtonBack(0) || Input.GetKeyDown(KeyCode.Escape)){
				back = true;
			}
		}
		
		// Continue is checked before back, and both are checked every frame, so a hit on either
		// loads its scene at once.
		if( m_ContinueButton.WasButtonHit() || accept){
			GameManager.Instance.LoadNextScene((int)Constants.GAMESTATE.LOAD_CHAR_SELECT);
		}
		if(m_BackButton.WasButtonHit() || back){
			GameManager.Instance.LoadNextScene((int)Constants.GAMESTATE.RULES);
		}
	}
	
	private void RefreshMenuTexts(){
			
		// Localization keys use the Weapons prefix while the scene objects use Weapon, e.g.
		// Weapons03Effect for the third row.
		for(int i=1; i <= 7; ++i){
			m_WeaponNameTexts[i-1].text = GameManager.Instance.GetLokaElement("Weapons0"+i+"Name");
			m_WeaponNameTexts[i-1].Commit();
			m_WeaponEffectTexts[i-1].text = GameManager.Instance.GetLokaElement("Weapons0"+i+"Effect");
			m_WeaponEffectTexts[i-1].Commit();
			m_WeaponControlTexts[i-1].text = GameManager.Instance.GetLokaElement("Weapons0"+i+"Control");
			m_WeaponControlTexts[i-1].Commit();
		}
		
		// On GPLAY builds the two notes are blanked; on every other platform both show the same
		// localized string.
		if(GameManager.Instance.CURRENT_BUILDPLATFORM == GlobalDefines.GPLAY)
		{
			m_Weapon01OnlySingle.text = string.Empty;
			m_Weapon05OnlySingle.text = string.Empty;
		}
		else
		{
			m_Weapon01OnlySingle.text = GameManager.Instance.GetLokaElement("WeaponsNotInLocalMulti");
			m_Weapon05OnlySingle.text = GameManager.Instance.GetLokaElement("WeaponsNotInLocalMulti");	
		}

		
		// tk2dTextMesh only rebuilds its mesh on Commit, so each text change is followed by one.
		m_Weapon01OnlySingle.Commit();
		m_Weapon05OnlySingle.Commit();
		
		m_ContinueButtonText.text = GameManager.Instance.GetLokaElement("DescriptionContinue");
		m_ContinueButtonText.Commit();
		
		m_BackButtonText.text = GameManager.Instance.GetLokaElement("DescriptionBack");
		m_BackButtonText.Commit();
		
	}
	
	private void RefreshMenuGraphics(){
		
	}
}

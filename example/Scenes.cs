/*
 * Builds in code the objects each scene of the game looks up. Register stores the parsed Options
 * and hands Host one builder method per scene name, and Runner calls it before loading the start
 * scene. BuildBoot creates the game's managers and fills their inspector fields from the Options
 * and from prefab objects made here. Every other builder adds a ScreenLogic object carrying that
 * screen's script, plus named objects from Placeholder, some nested under a parent and moved to a
 * set position.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// The scenes and prefabs that Unity's editor would hold, which are not written: the boot scene with the
// game's managers and their inspector fields, and for each scene of Constants.GLOBAL_* the object
// ScreenLogic with that screen's script and a blank placeholder for every name the scene's code looks up.
public static class Scenes
{
	/// <summary>
	/// Runner maps the --scene value boot to this name, so this is the scene loaded by default.
	/// </summary>
	public const string BOOT = "Boot";
	// The store's product ids of the donation screen's six offers (OuyaGameObject's inspector field).
	public static readonly string[] DONATION_PRODUCTS = { "donation_01", "donation_02", "donation_03", "donation_04", "donation_05", "donation_06" };

	/// <summary>
	/// Set by Register and read only by BuildBoot, so Register has to run before the boot scene is
	/// built or BuildBoot dereferences null.
	/// </summary>
	static Options s_Options;

	public static void Register(Options options)
	{
		s_Options = options;
		Host.RegisterScene(BOOT, BuildBoot);
		Host.RegisterScene(Constants.GLOBAL_MAIN_MENU, BuildMainMenu);
		Host.RegisterScene(Constants.GLOBAL_RULES_MENU, BuildRules);
		Host.RegisterScene(Constants.GLOBAL_WEAPONS_MENU, BuildWeapons);
		Host.RegisterScene(Constants.GLOBAL_CHARACTER_MENU, BuildCharacterSelection);
		Host.RegisterScene(Constants.GLOBAL_LOADGAME_SCENE, BuildEntering);
		Host.RegisterScene(Constants.GLOBAL_MAIN_SCENE, BuildArena);
		Host.RegisterScene(Constants.GLOBAL_RESULT_SCENE, BuildResults);
		Host.RegisterScene(Constants.GLOBAL_DONATE_MENU, BuildDonate);
		Host.RegisterScene(Options.SCENE_CONTROLLER_TEST, BuildControllerTest);
		Host.RegisterScene(Options.SCENE_SERVICE_TEST, BuildServiceTest);
	}

	/// <summary>
	/// Creates the object through GameObject.CreatePlaceholder and parents it only when a parent is
	/// given. The object is returned so callers can add components, children or a position.
	/// </summary>
	static GameObject Placeholder(string name, GameObject parent = null)
	{
		GameObject go = GameObject.CreatePlaceholder(name);
		if (parent != null)
			go.transform.parent = parent.transform;
		return go;
	}

	static void Placeholders(params string[] names)
	{
		foreach (string name in names)
			Placeholder(name);
	}

	/// <summary>
	/// Every screen's script sits on a new object named ScreenLogic, so each scene built here has
	/// one object of that name, carrying a different component type.
	/// </summary>
	static T ScreenLogic<T>() where T : MonoBehaviour
	{
		return new GameObject("ScreenLogic").AddComponent<T>();
	}

	/// <summary>
	/// With placeholder false the object is a plain new GameObject, used where components are added
	/// afterwards, as for the fonts, the grenade, the laser and the visual controllers. Either way
	/// IsPrefab is set.
	/// </summary>
	static GameObject Prefab(string name, bool placeholder = true)
	{
		GameObject go = placeholder ? GameObject.CreatePlaceholder(name) : new GameObject(name);
		go.IsPrefab = true;
		return go;
	}

	static GameObject PrefabChild(GameObject prefab, string name)
	{
		GameObject go = GameObject.CreatePlaceholder(name);
		go.transform.parent = prefab.transform;
		go.IsPrefab = true;
		return go;
	}

	/// <summary>
	/// Each font gets its own tk2dFontData whose name matches the object, so LatinFont and
	/// JapaneseFont can be told apart by data.name.
	/// </summary>
	static tk2dFont Font(string name)
	{
		tk2dFont font = Prefab(name, false).AddComponent<tk2dFont>();
		font.data = new tk2dFontData();
		font.data.name = name;
		return font;
	}

	static void BuildBoot()
	{
		GameObject gameManagerObject = new GameObject("GameManager");
		GameManager gameManager = gameManagerObject.AddComponent<GameManager>();
		// The platform id comes from --platform, already checked against BUILD_PLATFORM by
		// Options.Parse. It also decides below whether an OuyaGameObject exists.
		gameManager.CURRENT_BUILDPLATFORM = s_Options.Platform;
		gameManager.INCLUDE_PHOTON = s_Options.IncludePhoton;
		gameManager.OUYA_ConfirmBtn = Prefab("OUYA_ConfirmBtn");
		gameManager.OUYA_BackBtn = Prefab("OUYA_BackBtn");
		GameObject mobileChoose = Prefab("RulesMobileChoose");
		foreach (string name in new string[] { "RulesMobileChoose_Touch_Checkbox", "RulesMobileChoose_VC_Checkbox", "RulesMobileChoose_Touch", "RulesMobileChoose_VC" })
			PrefabChild(mobileChoose, name);
		gameManager.MobileInputSelectGUI = mobileChoose;
		gameManager.LatinFont = Font("LatinFont");
		gameManager.JapaneseFont = Font("JapaneseFont");

		GameObject soundManager = new GameObject("SoundManager");
		// Both AudioSource children are parented before AddComponent<SoundManager>, so they are
		// already under the object when that component is attached.
		new GameObject("OneShotSource").AddComponent<AudioSource>().transform.parent = soundManager.transform;
		new GameObject("MusicSource").AddComponent<AudioSource>().transform.parent = soundManager.transform;
		soundManager.AddComponent<SoundManager>();

		GameObject ingameLogicObject = new GameObject("IngameLogic");
		IngameLogic ingameLogic = ingameLogicObject.AddComponent<IngameLogic>();
		// IngameLogic and IngameInputManager share the one object, and the bullet, effect and
		// controller prefabs below are wired onto these two components.
		IngameInputManager inputManager = ingameLogicObject.AddComponent<IngameInputManager>();
		ingameLogic.IceBulletPrefab = Prefab("IceBullet");
		ingameLogic.CatchedInIcePrefab = Prefab("CatchedInIce");
		ingameLogic.BaitBulletPrefab = Prefab("BaitBullet");
		ingameLogic.CatchedInBaitPrefab = Prefab("CatchedInBait");
		// Grenade, stunned, torched and laser are built with placeholder false because each gets
		// components on itself or its children, unlike the four bullet prefabs above.
		GameObject grenade = Prefab("GrenadeBullet", false);
		grenade.AddComponent<IngameGrenadeHelper>();
		PrefabChild(grenade, "IngameItem_StunGrenade_Sprite").AddComponent<Helper_RotateObject>();
		PrefabChild(grenade, "IngameItem_StunGrenade_Explode").AddComponent<tk2dSpriteAnimator>();
		ingameLogic.GrenadeBulletPrefab = grenade;
		GameObject stunned = Prefab("Stunned", false);
		stunned.AddComponent<IngameStunnedHelper>();
		PrefabChild(stunned, "Weapon_Stunned_Sprite").AddComponent<tk2dSprite>();
		ingameLogic.StunnedPrefab = stunned;
		GameObject torched = Prefab("Torched", false);
		PrefabChild(torched, "Weapon_TorchSprite").AddComponent<tk2dSprite>();
		ingameLogic.TorchedPrefab = torched;
		GameObject laser = Prefab("LaserBeam", false);
		laser.AddComponent<IngameLaser>();
		GameObject laserBullet = PrefabChild(laser, "LaserBullet");
		laserBullet.AddComponent<IngameLaserBulletZoomer>();
		laserBullet.AddComponent<IngameLaserDeleter>();
		PrefabChild(laser, "LaserBoom").AddComponent<IngameLaserBoomStarter>();
		ingameLogic.LaserBeamPrefab = laser;
		// Runner's stick and action steps fetch stick_player_01 and action_player_01 by name, and
		// both controller prefabs provide them.
		inputManager.VisualController_OnePlayer = VisualControllers("VisualController_OnePlayer", 1);
		inputManager.VisualControllers_TwoPlayers = VisualControllers("VisualControllers_TwoPlayers", 2);

		GameObject photon = new GameObject("PhotonGameObject");
		photon.AddComponent<PhotonView>();
		photon.AddComponent<PhotonMessageHelper>();

		// Only the OUYA platform, id 300, gets the store object. With the default PC_TWO, id 450,
		// the DONATION_PRODUCTS ids are never handed out.
		if (s_Options.Platform == (int)Constants.BUILD_PLATFORM.OUYA)
			new GameObject("OuyaGameObject").AddComponent<OuyaGameObject>().Purchasables = DONATION_PRODUCTS;
	}

	/// <summary>
	/// Adds one stick child and one action child per player. With players 2 this gives
	/// stick_player_01, action_player_01, stick_player_02 and action_player_02, in that order. The
	/// "0" prefix keeps two digits only while players stays below 10.
	/// </summary>
	static GameObject VisualControllers(string name, int players)
	{
		GameObject prefab = Prefab(name, false);
		for (int i = 1; i <= players; i++)
		{
			PrefabChild(prefab, "stick_player_0" + i).AddComponent<VCAnalogJoystickBase>();
			PrefabChild(prefab, "action_player_0" + i).AddComponent<VCButtonBase>();
		}
		return prefab;
	}

	static void BuildMainMenu()
	{
		ScreenLogic<Screen_MainMenu>();
		Placeholders("MainMenu_SinglePlayerButtonSprite", "MainMenu_LocalMultiplayerButtonSprite", "MainMenu_WiFiMultiplayerButtonSprite",
			"MainMenuDonationSprite", "MainMenu_SinglePlayerButton", "MainMenu_LocalMultiplayerButton", "MainMenu_WiFiMultiplayerButton",
			"MainMenu_LocalMultiplayerButtonOverlay", "MainMenu_WiFiMultiplayerButtonOverlay", "MainMenu_CtrlIndicator_L", "MainMenu_CtrlIndicator_R",
			"MainMenuDonationPopUp", "OUYA_Btn_Back", "OUYA_Btn_Confirm", "MainMenuLanguage");
		// The settings pop-up's fourteen parts are nested under it, so moving popUp moves them
		// all.
		GameObject popUp = Placeholder("MainMenuIngameSettingsPopUp");
		foreach (string name in new string[] { "IngameSettingsPopUp_BackButton", "IngameSettingsPopUp_OkButton", "IngameSettingsPopUp_Arrow_L",
			"IngameSettingsPopUp_Arrow_R", "IngameSettingsPopUp_Arrow2_L", "IngameSettingsPopUp_Arrow2_R", "IngameSettingsPopUp_HeaderText",
			"IngameSettingsPopUp_RoundsNumber", "IngameSettingsPopUp_RoundsText", "IngameSettingsPopUp_LocalPlayersNumber",
			"IngameSettingsPopUp_LocalPlayersText", "IngameSettingsPopUp_OkText", "IngameSettingsPopUp_BackText", "IngameSettingsPopUp_LocalPlayersSprite" })
			Placeholder(name, popUp);
		// Hidden behind the menu until the game moves it into view.
		popUp.transform.position = new Vector3(612f, 300f, 100f);
	}

	static void BuildRules()
	{
		ScreenLogic<Screen_Rules>();
		Placeholders("RulesMenu_ContinueButtonSprite", "RulesMenu_BackButtonSprite", "Bullet01Text", "Bullet02Text", "Bullet03Text",
			"Bullet04Text", "Rules_Header", "RulesMenu_ContinueButton", "RulesMenu_BackButton", "RulesControlScheme",
			"RulesAction_Text", "RulesMove_Text_01", "RulesMove_Text_02");
	}

	static void BuildWeapons()
	{
		ScreenLogic<Screen_Weapons>();
		Placeholders("WeaponsMenu_ContinueButtonSprite", "WeaponsMenu_BackButtonSprite", "Weapon01OnlySingle", "Weapon05OnlySingle",
			"WeaponsMenu_ContinueButton", "WeaponsMenu_BackButton");
		// Builds seven sets of texts, Weapon01Name to Weapon07Control, numbered like the weapon
		// ids 1 to 7 of GlobalDefines. Only 01 and 05 also get an OnlySingle object.
		for (int i = 1; i <= 7; i++)
			Placeholders("Weapon0" + i + "Name", "Weapon0" + i + "Effect", "Weapon0" + i + "Control");
	}

	static void BuildCharacterSelection()
	{
		ScreenLogic<Screen_CharacterSelection>();
		Placeholders("CharacterSelection_ContinueButtonSprite", "CharacterSelection_BackButtonSprite", "CharacterDescription",
			"CharacterDescription_NameText", "CharacterDescription_PositionText", "CharacterDescription_PositionDescText",
			"CharacterDescription_SpecialSkillsText", "CharacterDescription_SpecialSkillsDescText", "CharacterPlayerText",
			"CharacterPlayerSelectText", "CharacterSelection_ContinueButton", "CharacterSelection_BackButton", "TeleportEffect");
		// For i 2 the names are Character_02, Character_02_Highlight, CharacterBubble_02 and
		// CharacterBubble_02Text, the last without an underscore before Text.
		for (int i = 1; i <= 4; i++)
			Placeholders("Character_0" + i, "Character_0" + i + "_Highlight", "CharacterBubble_0" + i, "CharacterBubble_0" + i + "Text");
	}

	static void BuildEntering()
	{
		ScreenLogic<Screen_Entering>();
		Placeholders("EnteringSceneBackground", "Leaderboard", "EnteringScenePlayers");
		for (int i = 1; i <= 4; i++)
			Placeholders("EnteringScenePlayer" + i + "_Bubble", "EnteringScenePlayer" + i + "_BubbleText");
	}

	static void BuildArena()
	{
		ScreenLogic<Ingame_AdditionalLogic>();
		for (int i = 1; i <= 4; i++)
		{
			// The four start places, one in each quarter of the field; a sprite shows where the player stands.
			GameObject player = Placeholder("IngamePlayer" + i);
			player.AddComponent<tk2dSprite>();
			Placeholder("IngamePlayer" + i + "Sprite", player);
			Placeholder("IngamePlayer" + i + "Circle", player);
			// Odd players take x 320 and even players x 960. Players 1 and 2 take y 540 and
			// players 3 and 4 take y 180, the quarter centres of a 1280 by 720 field. z is y / 72,
			// so the upper row sits at 7.5 and the lower row at 2.5, either side of the monster's
			// 5.
			player.transform.position = new Vector3(i % 2 == 1 ? 320f : 960f, i <= 2 ? 540f : 180f, (i <= 2 ? 540f : 180f) / 72f);
			Placeholders("IngamePlayerGUI_0" + i + "_Icon", "IngamePlayerGUI_0" + i + "_Text", "IngamePlayerGUI_0" + i + "_AmmuText");
		}
		for (int i = 0; i < 4; i++)
			Placeholder("IngameWall_" + i + "_Animations", Placeholder("IngameWall_" + i));
		GameObject monster = Placeholder("IngameMonster");
		monster.AddComponent<tk2dSprite>();
		Placeholder("IngameMonsterSprite", monster);
		monster.transform.position = new Vector3(640f, 360f, 5f);
		GameObject item = Placeholder("IngameItem");
		Placeholder("IngameItem_Item", item);
		Placeholder("IngameItem_Border", item);
		GameObject skip = Placeholder("IngameSkipRoundButton");
		skip.AddComponent<tk2dSprite>();
		// With Helper_MoveObject's defaults, an offset of 120 at 240 units a second, StartMoving
		// lifts the button from y -60 to y 60 in half a second.
		skip.AddComponent<Helper_MoveObject>();
		Placeholder("IngameSkipRound_OUYA", skip);
		Placeholder("IngameSkipRoundText", skip);
		// Waits below the screen until Helper_MoveObject slides it up.
		skip.transform.position = new Vector3(640f, -60f, -5f);
		Placeholder("IngameBackground");
		// The countdown plays by itself when the scene starts (tk2d's play automatically).
		Placeholder("IngameCountdownAnim").AddComponent<tk2dSpriteAnimator>().Play(new tk2dSpriteAnimationClip("Countdown"));
	}

	static void BuildResults()
	{
		ScreenLogic<Screen_Results>();
		Placeholders("ResultSceneMainMenu_Button", "ResultScene_NextRoundButton", "ResultScene_WinLoseText", "ResultScene_GameOverText",
			"ResultScene_WinLosePlayerText", "ResultScene_NextRoundText", "ResultSceneMainMenu_Text", "ResultSceneWinnerSprite",
			"ResultScene_CtrlIndicator_L", "ResultScene_CtrlIndicator_R");
		GameObject popUp = Placeholder("ResultSceneSafetyPopUp");
		foreach (string name in new string[] { "ResultSceneSafetyPopUp_Yes_Button", "ResultSceneSafetyPopUp_No_Button", "ResultSceneSafetyPopUp_Yes",
			"ResultSceneSafetyPopUp_No", "ResultSceneSafetyPopUp_QuestionText" })
			Placeholder(name, popUp);
		// Hidden below the screen until the game moves it into view.
		popUp.transform.position = new Vector3(640f, -512f, -1f);
		for (int i = 1; i <= 4; i++)
			Placeholders("ResultScenePlayer" + i + "_WinText", "ResultScenePlayer" + i + "_Score", "ResultSceneRankingP" + i, "ResultScenePlayer" + i + "_BubbleText");
	}

	static void BuildDonate()
	{
		ScreenLogic<Screen_Donate>();
		Placeholders("DonateFinishedButton", "OUYA_Btn_Confirm");
		GameObject popUps = Placeholder("DonatePopUps");
		// Makes six offers, as many as DONATION_PRODUCTS holds, all nested under DonatePopUps.
		for (int i = 1; i <= 6; i++)
		{
			// The six offers side by side across the screen, each with its buy button.
			GameObject popUp = Placeholder("DonatePopUp_0" + i, popUps);
			Placeholder("DonateBuyButton_0" + i, popUp);
			Placeholder("DonateBuy_0" + i, popUp);
			// Each offer is centred in a 183-wide slot: i 1 gives x 91.5 and i 6 gives 1006.5, so
			// the six span 0 to 1098. Setting position works in world space, so the parent's place
			// does not shift these values.
			popUp.transform.position = new Vector3(i * 183f - 91.5f, 400f, -1f);
		}
		GameObject thankYou = Placeholder("ThankYou_PopUp");
		foreach (string name in new string[] { "ThankYouText", "ThankYouText02", "ThankYouSprite" })
			Placeholder(name, thankYou);
		// Hidden below the screen until the game moves it into view.
		thankYou.transform.position = new Vector3(640f, -512f, -5f);
	}

	static void BuildControllerTest()
	{
		ScreenLogic<Screen_ControllerTest>();
	}

	// The handler comes after the panel, so its OnGUI draws a button's answer in the frame of the press
	// (Unity repaints after the click's GUI pass; the stand-in has one pass a frame).
	static void BuildServiceTest()
	{
		ScreenLogic<ExampleServiceRequests>();
		new GameObject("ExampleServiceResponseHandler").AddComponent<ExampleServiceResponseHandler>();
	}
}

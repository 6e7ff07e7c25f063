/// <summary>
/// This class handles the Player local objects prefabs. It is completely separated from the logic!
/// </summary>
public class IngamePlayerRenderer
{
    /// <summary>
    /// The logic-side player whose getters are read on every render call. The renderer never writes
    /// player state. It only moves and re-sprites the torch objects that the player hands out
    /// through its torch getters.
    /// </summary>
    private IngamePlayer m_Player;
    /// <summary>
    /// The character's sprite object, found by a fixed scene name in FindPlayerSprite.
    /// UpdateSpriteLocalPosition overwrites its transform.localPosition after each state change to
    /// line the current clip up with the tile.
    /// </summary>
    private UnityEngine.GameObject m_PlayerSpriteGameObject;
    /// <summary>
    /// Animator taken from m_PlayerSpriteGameObject. Each clip is looked up by m_CharPrefix plus a
    /// clip suffix, so one shared set of suffixes serves all four characters.
    /// </summary>
    private tk2dSpriteAnimator m_PlayerAnimatedSprite;
    /// <summary>
    /// Ground circle under the character. Only its alpha is changed: 1 while the player is neither
    /// carried nor flying, 0 otherwise, faded further while dying. Its RGB is copied back unchanged
    /// each time.
    /// </summary>
    private tk2dSprite m_PlayerCircleSprite;
    /// <summary>
    /// Weapon icon in the player's GUI slot. Its spriteId is swapped when the weapon changes, and
    /// its alpha switches between 0 (hidden) and 1 (shown).
    /// </summary>
    private tk2dSprite m_GUIIconSprite;
    /// <summary>
    /// Name text set once in FindPlayerSprite. m_GUIAmmunition beside it is rewritten on every
    /// RenderPlayerState call.
    /// </summary>
    private tk2dTextMesh m_GUIName;
    private tk2dTextMesh m_GUIAmmunition;

    /// <summary>
    /// Snapshot of the player state from the end of the previous RenderPlayerState call, or from
    /// FindPlayerSprite before the first one. Comparing live values against these lets a new clip
    /// start only when something changed, instead of restarting every frame.
    /// </summary>
    private int m_LastFrameDirection;
    private int m_LastFrameWeaponState;
    private bool m_LastFrameMovingState;
    /// <summary>
    /// Mirrors IsCarryingSomeone. Only the WEAPON_SUPERSTRENGTH branch reads that flag when
    /// choosing a clip, but any change to it still forces a re-evaluation.
    /// </summary>
    private bool m_LastFrameCarryingState;
    /// <summary>
    /// Stores IsCarried() OR IsFlying() as one value. Switching directly from carried to flying, or
    /// back, does not by itself count as a state change.
    /// </summary>
    private bool m_LastFrameWasCarriedState;
    private bool m_LastFrameBurnedState;

    /// <summary>
    /// Character constant cached by FindPlayerSprite. UpdateSpriteLocalPosition uses it to pick the
    /// per-character offset table. Characters outside the four handled cases get no offsets.
    /// </summary>
    private int m_PlayerChar;
    /// <summary>
    /// Prefix for clip names, for example "P2_" + "Walking_Up" gives "P2_Walking_Up". It stays
    /// empty until FindPlayerSprite runs, so clips cannot be resolved before then.
    /// </summary>
    private string m_CharPrefix;
    /// <summary>
    /// Number of the clip group last chosen by RenderPlayerState, read by
    /// UpdateSpriteLocalPosition. From the assignments: 1 Baitgun still, 2 Baitgun walking, 3
    /// Crushed, 4 Freezegun still, 5 Freezegun walking, 6 MiniMonster, 7 plain still, 8 carrying, 9
    /// held, 10 SuperStrength still, 11 SuperStrength walking, 12 plain walking.
    /// </summary>
    private int m_CurrentAnimation;

    /// <summary>
    /// The constructor only stores the player and sets defaults; it does no scene lookup.
    /// FindPlayerSprite must run before RenderPlayerState, because RenderPlayerState dereferences
    /// the sprite, animator, circle and GUI text fields, and all of these stay null until then.
    /// </summary>
    public IngamePlayerRenderer(IngamePlayer accPlayer)
    {
        // Only the reference is kept, so the renderer always reads the player's current state
        // rather than a copy taken here.
        m_Player = accPlayer;
        m_PlayerAnimatedSprite = null;
        m_PlayerCircleSprite = null;

        // Neutral defaults: no direction, no weapon, all flags false. FindPlayerSprite replaces
        // them with the live state, so RenderPlayerState never compares against these values if it
        // is called only after setup.
        m_LastFrameDirection = GameDefines.INPUT_DIR_NONE;
        m_LastFrameWeaponState = GlobalDefines.WEAPON_NOWEAPON;
        m_LastFrameMovingState = false;
        m_LastFrameCarryingState = false;
        m_LastFrameWasCarriedState = false;
        m_LastFrameBurnedState = false;

        // Character 0 and an empty prefix mean no character is bound yet. FindPlayerSprite sets
        // both from the player's character.
        m_PlayerChar = 0;
        m_CharPrefix = string.Empty;
        m_CurrentAnimation = 0;

        // The GUI references also start null and are resolved by name in FindPlayerSprite.
        m_GUIIconSprite = null;
        m_GUIName = null;
        m_GUIAmmunition = null;
    }

    /// <summary>
    /// This method gets the right Player object to render. Character needs to be set
    /// before call!
    /// </summary>
    public void FindPlayerSprite()
    {
        // Reads the character from the player once. If the player's character changes later, this
        // renderer keeps the objects and prefix chosen here until FindPlayerSprite is called
        // again.
        m_PlayerChar = m_Player.GetCharacter();

        // Each of the four characters binds its own numbered set of scene objects (sprite, circle,
        // GUI icon, name, ammunition) and clip prefix. There is no default case: any other
        // character value leaves these fields as they were, and the later dereferences then depend
        // on them having been set.
        switch (m_PlayerChar)
        {
            case Constants.CHAR_CAPTAIN_GRITT:
                // GameObject.Find returns only active objects and returns null when none match.
                // Each named object must therefore exist and be active in the scene, or the
                // GetComponent calls that follow have no object to work on.
                m_PlayerSpriteGameObject = UnityEngine.GameObject.Find("IngamePlayer1Sprite");
                // GetComponent is chained directly onto Find, so the circle, icon and text objects
                // must carry the tk2d component type named here.
                m_PlayerCircleSprite = UnityEngine.GameObject.Find("IngamePlayer1Circle").GetComponent<tk2dSprite>();
                m_GUIIconSprite = UnityEngine.GameObject.Find("IngamePlayerGUI_01_Icon").GetComponent<tk2dSprite>();
                m_GUIName = UnityEngine.GameObject.Find("IngamePlayerGUI_01_Text").GetComponent<tk2dTextMesh>();
                m_GUIAmmunition = UnityEngine.GameObject.Find("IngamePlayerGUI_01_AmmuText").GetComponent<tk2dTextMesh>();
                // "P1_" pairs this character's clips with the animator found on
                // IngamePlayer1Sprite. Both must refer to the same character's animation library.
                m_CharPrefix = "P1_";
                break;
            // Same binding pattern for the second character: scene objects numbered 2 and the
            // "P2_" prefix.
            case Constants.CHAR_POLLY_DEVEAUX:
                m_PlayerSpriteGameObject = UnityEngine.GameObject.Find("IngamePlayer2Sprite");
                m_PlayerCircleSprite = UnityEngine.GameObject.Find("IngamePlayer2Circle").GetComponent<tk2dSprite>();
                m_GUIIconSprite = UnityEngine.GameObject.Find("IngamePlayerGUI_02_Icon").GetComponent<tk2dSprite>();
                m_GUIName = UnityEngine.GameObject.Find("IngamePlayerGUI_02_Text").GetComponent<tk2dTextMesh>();
                m_GUIAmmunition = UnityEngine.GameObject.Find("IngamePlayerGUI_02_AmmuText").GetComponent<tk2dTextMesh>();
                m_CharPrefix = "P2_";
                break;
            // Third character: objects numbered 3 and the "P3_" prefix.
            case Constants.CHAR_P30:
                m_PlayerSpriteGameObject = UnityEngine.GameObject.Find("IngamePlayer3Sprite");
                m_PlayerCircleSprite = UnityEngine.GameObject.Find("IngamePlayer3Circle").GetComponent<tk2dSprite>();
                m_GUIIconSprite = UnityEngine.GameObject.Find("IngamePlayerGUI_03_Icon").GetComponent<tk2dSprite>();
                m_GUIName = UnityEngine.GameObject.Find("IngamePlayerGUI_03_Text").GetComponent<tk2dTextMesh>();
                m_GUIAmmunition = UnityEngine.GameObject.Find("IngamePlayerGUI_03_AmmuText").GetComponent<tk2dTextMesh>();
                m_CharPrefix = "P3_";
                break;
            // Fourth character: objects numbered 4 and the "P4_" prefix.
            case Constants.CHAR_SKIP_SMALLMAN:
                m_PlayerSpriteGameObject = UnityEngine.GameObject.Find("IngamePlayer4Sprite");
                m_PlayerCircleSprite = UnityEngine.GameObject.Find("IngamePlayer4Circle").GetComponent<tk2dSprite>();
                m_GUIIconSprite = UnityEngine.GameObject.Find("IngamePlayerGUI_04_Icon").GetComponent<tk2dSprite>();
                m_GUIName = UnityEngine.GameObject.Find("IngamePlayerGUI_04_Text").GetComponent<tk2dTextMesh>();
                m_GUIAmmunition = UnityEngine.GameObject.Find("IngamePlayerGUI_04_AmmuText").GetComponent<tk2dTextMesh>();
                m_CharPrefix = "P4_";
                break;
        }

        // The animator is read only after the switch, so it belongs to whichever sprite object the
        // matched case found.
        m_PlayerAnimatedSprite = m_PlayerSpriteGameObject.GetComponent<tk2dSpriteAnimator>();

        // Seeding the snapshot with the live state means the first RenderPlayerState call sees no
        // change unless the player changed in between. No clip is started and no offset applied
        // just because setup happened.
        m_LastFrameDirection = m_Player.GetDirection();
        m_LastFrameWeaponState = m_Player.GetWeaponState();
        m_LastFrameMovingState = m_Player.IsMoving();
        m_LastFrameCarryingState = m_Player.IsCarryingSomeone();
        // Combined exactly as in RenderPlayerState, so the carried/flying comparison starts
        // consistent.
        m_LastFrameWasCarriedState = m_Player.IsCarried() || m_Player.IsFlying();
        m_LastFrameBurnedState = m_Player.IsBurnedToAshes();

        // 7 is the plain still group. UpdateSpriteLocalPosition reads this value until the first
        // state change in RenderPlayerState assigns another group.
        m_CurrentAnimation = 7;

        // Also set the initial values of GUI text and icon!
        GameManager.Instance.ChangeFontsIfJapanese(false);
        // Name lookup goes in two steps: the character constant is turned into an index with
        // GetIdInArrayFromCharacter, then that index fetches the displayed name.
        m_GUIName.text = IngameLogic.Instance.GetNameFromPlayer(IngameLogic.Instance.GetIdInArrayFromCharacter(m_PlayerChar));
        // A tk2dTextMesh applies a changed text to its mesh on Commit, so every text assignment in
        // this class is followed by Commit.
        m_GUIName.Commit();
        // The ammunition text starts empty. RenderPlayerState rewrites it on every call according
        // to the current weapon.
        m_GUIAmmunition.text = string.Empty;
        m_GUIAmmunition.Commit();

        // The skip-round label gets localized text from GetLokaElement with the key
        // "IngameSkipRound". Find runs twice, once for the text assignment and once for Commit;
        // both resolve the same object by name.
        UnityEngine.GameObject.Find("IngameSkipRoundText").GetComponent<tk2dTextMesh>().text = GameManager.Instance.GetLokaElement("IngameSkipRound");
        UnityEngine.GameObject.Find("IngameSkipRoundText").GetComponent<tk2dTextMesh>().Commit();

        // Alpha 0 hides the icon. Only a later change of weapon state in RenderPlayerState makes
        // it visible again.
        m_GUIIconSprite.color = new UnityEngine.Color(1f, 1f, 1f, 0f);
    }

    /// <summary>
    /// This method is called to unify all states of the player logic
    /// into the rendering. Every change will cause a change in animation played.
    /// </summary>
    public void RenderPlayerState()
    {
        // The icon block runs only when the weapon differs from the snapshot. The snapshot is
        // updated at the very end of this method, so this comparison and the later one both see
        // the previous frame's weapon.
        if (m_LastFrameWeaponState != m_Player.GetWeaponState())
        {
            // Five weapon states have icons. Each one selects the sprite by name from the icon's
            // own collection and sets alpha to 1 so the icon shows.
            switch (m_Player.GetWeaponState())
            {
                // WEAPON_BAIT icon. GetSpriteIdByName resolves the name against the collection
                // already assigned to m_GUIIconSprite.
                case GlobalDefines.WEAPON_BAIT:
                    m_GUIIconSprite.spriteId = m_GUIIconSprite.GetSpriteIdByName("Powerup BAIT ICON");
                    m_GUIIconSprite.color = new UnityEngine.Color(1f, 1f, 1f, 1f);
                    break;
                case GlobalDefines.WEAPON_ASSAULTRIFLE:
                    m_GUIIconSprite.spriteId = m_GUIIconSprite.GetSpriteIdByName("Powerup ICE CANNON ICON");
                    m_GUIIconSprite.color = new UnityEngine.Color(1f, 1f, 1f, 1f);
                    break;
                case GlobalDefines.WEAPON_MONSTER:
                    m_GUIIconSprite.spriteId = m_GUIIconSprite.GetSpriteIdByName("Powerup POTION SPRITER");
                    m_GUIIconSprite.color = new UnityEngine.Color(1f, 1f, 1f, 1f);
                    break;
                case GlobalDefines.WEAPON_STUNGUN:
                    m_GUIIconSprite.spriteId = m_GUIIconSprite.GetSpriteIdByName("Powerup stun grenade icon");
                    m_GUIIconSprite.color = new UnityEngine.Color(1f, 1f, 1f, 1f);
                    break;
                case GlobalDefines.WEAPON_SUPERSTRENGTH:
                    m_GUIIconSprite.spriteId = m_GUIIconSprite.GetSpriteIdByName("Powerup FIST ICON");
                    m_GUIIconSprite.color = new UnityEngine.Color(1f, 1f, 1f, 1f);
                    break;
                // Every other weapon state, including WEAPON_NOWEAPON, WEAPON_TORCH and
                // WEAPON_LASER, hides the icon by alpha alone.
                default:
                    // spriteId is left as it was, so the last weapon's icon stays assigned but
                    // invisible until the next change.
                    m_GUIIconSprite.color = new UnityEngine.Color(1f, 1f, 1f, 0f);
                    break;
            }
        }

        // The ammunition text is rebuilt and committed on every call, not only on change, so it
        // follows the bullet count as it drops.
        switch (m_Player.GetWeaponState())
        {
            case GlobalDefines.WEAPON_STUNGUN:
            case GlobalDefines.WEAPON_ASSAULTRIFLE:
            case GlobalDefines.WEAPON_BAIT:
                // Only the three weapons listed above show a count. For example, 5 remaining
                // bullets gives "x5". WEAPON_SUPERSTRENGTH and WEAPON_MONSTER show an icon but no
                // count.
                m_GUIAmmunition.text = "x" + m_Player.GetCurrentNumberOfBullets();
                m_GUIAmmunition.Commit();
                break;
                // All other weapon states clear the text each frame.
                default:
                m_GUIAmmunition.text = string.Empty;
                m_GUIAmmunition.Commit();
                break;
        }

        // Any one of six differences triggers a new clip: direction, weapon, moving, carrying,
        // carried-or-flying, or burned. Everything inside, including the flip check and
        // UpdateSpriteLocalPosition, runs only on such a frame.
        if (m_LastFrameDirection != m_Player.GetDirection() ||
            m_LastFrameWeaponState != m_Player.GetWeaponState() ||
            m_LastFrameMovingState != m_Player.IsMoving() ||
            m_LastFrameCarryingState != m_Player.IsCarryingSomeone() ||
            m_LastFrameWasCarriedState != (m_Player.IsCarried() || m_Player.IsFlying()) ||
            m_LastFrameBurnedState != m_Player.IsBurnedToAshes())
        {
            // Now everything is compared and nothing really fits. Check else
            // if they are (still) carried or are burned to nothing.

            if (m_Player.IsCarried() || m_Player.IsFlying())
            {
                // Priority of the checks: carried or flying comes first; burned wins inside it;
                // then burned alone; then the weapon and movement table. A burned player therefore
                // always gets "Crushed", whether carried or not.
                if (!m_Player.IsBurnedToAshes())
                {
                    // The player is carried by another player
                    m_CurrentAnimation = 9;
                    // Held clips follow the player's own direction. INPUT_DIR_NONE uses the Up
                    // clip, as in every direction switch here.
                    switch (m_Player.GetDirection())
                    {
                        // INPUT_DIR_NONE shares the Up clip, so a player without a direction is
                        // drawn facing up.
                        case GameDefines.INPUT_DIR_NONE:
                            m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "SuperStrength_Held_Up"));
                            break;
                        case GameDefines.INPUT_DIR_NORTH:
                            m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "SuperStrength_Held_Up"));
                            break;
                        // Diagonals use the "Upright" and "Downright" clips. Only the right-facing
                        // variants exist as names.
                        case GameDefines.INPUT_DIR_NORTH_EAST:
                            m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "SuperStrength_Held_Upright"));
                            break;
                        case GameDefines.INPUT_DIR_EAST:
                            m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "SuperStrength_Held_Right"));
                            break;
                        case GameDefines.INPUT_DIR_SOUTH_EAST:
                            m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "SuperStrength_Held_Downright"));
                            break;
                        case GameDefines.INPUT_DIR_SOUTH:
                            m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "SuperStrength_Held_Down"));
                            break;
                        // The west-side directions reuse the right-facing clip names ("Downright",
                        // "Right", "Upright"). Mirroring is left to the FlipX toggle below.
                        case GameDefines.INPUT_DIR_SOUTH_WEST:
                            m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "SuperStrength_Held_Downright"));
                            break;
                        case GameDefines.INPUT_DIR_WEST:
                            m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "SuperStrength_Held_Right"));
                            break;
                        case GameDefines.INPUT_DIR_NORTH_WEST:
                            m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "SuperStrength_Held_Upright"));
                            break;
                    }
                }
                else
                {
                    // The player is simply burned to ashes
                    m_CurrentAnimation = 3;
                    // One direction-free "Crushed" clip with group 3. UpdateSpriteLocalPosition
                    // then raises it when IsCarried is true; the IsFlying case gets the ground
                    // offset.
                    m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "Crushed"));
                }
            }
            else if (m_Player.IsBurnedToAshes())
            {
                // The player is simply burned to ashes
                m_CurrentAnimation = 3;
                // Not carried or flying but burned: same "Crushed" clip and group 3 as above, so
                // the ground offset of group 3 applies.
                m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "Crushed"));
            }
            else
            {
                // The state of the player needs to be checked now
                switch (m_Player.GetWeaponState())
                {
                    // No weapon, stun gun, torch and laser all share the plain Walking/Still
                    // clips. The weapon changes only the icon, the ammunition text, or the torch
                    // object handled below. Weapon values not listed in this switch select no clip
                    // at all.
                    case GlobalDefines.WEAPON_NOWEAPON:
                    case GlobalDefines.WEAPON_STUNGUN:
                    case GlobalDefines.WEAPON_TORCH:
                    case GlobalDefines.WEAPON_LASER:
                        // Moving picks the walking set and standing picks the still set; the
                        // direction then picks the clip inside the set.
                        if (m_Player.IsMoving())
                        {
                            // The group number is set before the clip is chosen.
                            // UpdateSpriteLocalPosition reads it afterwards with the same
                            // direction to place the sprite.
                            m_CurrentAnimation = 12;
                            switch (m_Player.GetDirection())
                            {
                                // Plain walking clips. INPUT_DIR_NONE falls back to "Walking_Up".
                                case GameDefines.INPUT_DIR_NONE:
                                    m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "Walking_Up"));
                                    break;
                                case GameDefines.INPUT_DIR_NORTH:
                                    m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "Walking_Up"));
                                    break;
                                case GameDefines.INPUT_DIR_NORTH_EAST:
                                    m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "Walking_Upright"));
                                    break;
                                case GameDefines.INPUT_DIR_EAST:
                                    m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "Walking_Right"));
                                    break;
                                case GameDefines.INPUT_DIR_SOUTH_EAST:
                                    m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "Walking_Downright"));
                                    break;
                                case GameDefines.INPUT_DIR_SOUTH:
                                    m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "Walking_Down"));
                                    break;
                                // SOUTH_WEST plays "Walking_Downright", the same clip as
                                // SOUTH_EAST.
                                case GameDefines.INPUT_DIR_SOUTH_WEST:
                                    m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "Walking_Downright"));
                                    break;
                                case GameDefines.INPUT_DIR_WEST:
                                    m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "Walking_Right"));
                                    break;
                                case GameDefines.INPUT_DIR_NORTH_WEST:
                                    m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "Walking_Upright"));
                                    break;
                            }
                        }
                        else
                        {
                            // Group 7, the plain still set. It is also the group FindPlayerSprite
                            // seeds.
                            m_CurrentAnimation = 7;
                            // Same eight-direction layout as walking, with "Still_" clip names.
                            switch (m_Player.GetDirection())
                            {
                                case GameDefines.INPUT_DIR_NONE:
                                    m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "Still_Up"));
                                    break;
                                case GameDefines.INPUT_DIR_NORTH:
                                    m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "Still_Up"));
                                    break;
                                case GameDefines.INPUT_DIR_NORTH_EAST:
                                    m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "Still_Upright"));
                                    break;
                                case GameDefines.INPUT_DIR_EAST:
                                    m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "Still_Right"));
                                    break;
                                case GameDefines.INPUT_DIR_SOUTH_EAST:
                                    m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "Still_Downright"));
                                    break;
                                case GameDefines.INPUT_DIR_SOUTH:
                                    m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "Still_Down"));
                                    break;
                                case GameDefines.INPUT_DIR_SOUTH_WEST:
                                    m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "Still_Downright"));
                                    break;
                                case GameDefines.INPUT_DIR_WEST:
                                    m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "Still_Right"));
                                    break;
                                case GameDefines.INPUT_DIR_NORTH_WEST:
                                    m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "Still_Upright"));
                                    break;
                            }
                        }
                        break;
                    // The bait weapon has its own body clips with the "Baitgun_" suffix: group 2
                    // while moving, group 1 while standing.
                    case GlobalDefines.WEAPON_BAIT:
                        if (m_Player.IsMoving())
                        {
                            // Group 2 shares its offset table with group 5 in
                            // UpdateSpriteLocalPosition, so bait and freeze walking are positioned
                            // alike.
                            m_CurrentAnimation = 2;
                            switch (m_Player.GetDirection())
                            {
                                case GameDefines.INPUT_DIR_NONE:
                                    m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "Baitgun_Walking_Up"));
                                    break;
                                case GameDefines.INPUT_DIR_NORTH:
                                    m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "Baitgun_Walking_Up"));
                                    break;
                                case GameDefines.INPUT_DIR_NORTH_EAST:
                                    m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "Baitgun_Walking_Upright"));
                                    break;
                                case GameDefines.INPUT_DIR_EAST:
                                    m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "Baitgun_Walking_Right"));
                                    break;
                                case GameDefines.INPUT_DIR_SOUTH_EAST:
                                    m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "Baitgun_Walking_Downright"));
                                    break;
                                case GameDefines.INPUT_DIR_SOUTH:
                                    m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "Baitgun_Walking_Down"));
                                    break;
                                case GameDefines.INPUT_DIR_SOUTH_WEST:
                                    m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "Baitgun_Walking_Downright"));
                                    break;
                                case GameDefines.INPUT_DIR_WEST:
                                    m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "Baitgun_Walking_Right"));
                                    break;
                                case GameDefines.INPUT_DIR_NORTH_WEST:
                                    m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "Baitgun_Walking_Upright"));
                                    break;
                            }
                        }
                        else
                        {
                            // Group 1 shares its offset table with group 4, the Freezegun still
                            // set.
                            m_CurrentAnimation = 1;
                            switch (m_Player.GetDirection())
                            {
                                case GameDefines.INPUT_DIR_NONE:
                                    m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "Baitgun_Still_Up"));
                                    break;
                                case GameDefines.INPUT_DIR_NORTH:
                                    m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "Baitgun_Still_Up"));
                                    break;
                                case GameDefines.INPUT_DIR_NORTH_EAST:
                                    m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "Baitgun_Still_Upright"));
                                    break;
                                case GameDefines.INPUT_DIR_EAST:
                                    m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "Baitgun_Still_Right"));
                                    break;
                                case GameDefines.INPUT_DIR_SOUTH_EAST:
                                    m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "Baitgun_Still_Downright"));
                                    break;
                                case GameDefines.INPUT_DIR_SOUTH:
                                    m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "Baitgun_Still_Down"));
                                    break;
                                case GameDefines.INPUT_DIR_SOUTH_WEST:
                                    m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "Baitgun_Still_Downright"));
                                    break;
                                case GameDefines.INPUT_DIR_WEST:
                                    m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "Baitgun_Still_Right"));
                                    break;
                                case GameDefines.INPUT_DIR_NORTH_WEST:
                                    m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "Baitgun_Still_Upright"));
                                    break;
                            }
                        }
                        break;
                    // WEAPON_ASSAULTRIFLE plays the "Freezegun_" clips, matching its "ICE CANNON"
                    // icon: group 5 while moving, group 4 while standing.
                    case GlobalDefines.WEAPON_ASSAULTRIFLE:
                        if (m_Player.IsMoving())
                        {
                            // Freezegun walking, group 5.
                            m_CurrentAnimation = 5;
                            switch (m_Player.GetDirection())
                            {
                                case GameDefines.INPUT_DIR_NONE:
                                    m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "Freezegun_Walking_Up"));
                                    break;
                                case GameDefines.INPUT_DIR_NORTH:
                                    m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "Freezegun_Walking_Up"));
                                    break;
                                case GameDefines.INPUT_DIR_NORTH_EAST:
                                    m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "Freezegun_Walking_Upright"));
                                    break;
                                case GameDefines.INPUT_DIR_EAST:
                                    m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "Freezegun_Walking_Right"));
                                    break;
                                case GameDefines.INPUT_DIR_SOUTH_EAST:
                                    m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "Freezegun_Walking_Downright"));
                                    break;
                                case GameDefines.INPUT_DIR_SOUTH:
                                    m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "Freezegun_Walking_Down"));
                                    break;
                                case GameDefines.INPUT_DIR_SOUTH_WEST:
                                    m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "Freezegun_Walking_Downright"));
                                    break;
                                case GameDefines.INPUT_DIR_WEST:
                                    m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "Freezegun_Walking_Right"));
                                    break;
                                case GameDefines.INPUT_DIR_NORTH_WEST:
                                    m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "Freezegun_Walking_Upright"));
                                    break;
                            }
                        }
                        else
                        {
                            // Freezegun still, group 4.
                            m_CurrentAnimation = 4;
                            switch (m_Player.GetDirection())
                            {
                                case GameDefines.INPUT_DIR_NONE:
                                    m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "Freezegun_Still_Up"));
                                    break;
                                case GameDefines.INPUT_DIR_NORTH:
                                    m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "Freezegun_Still_Up"));
                                    break;
                                case GameDefines.INPUT_DIR_NORTH_EAST:
                                    m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "Freezegun_Still_Upright"));
                                    break;
                                case GameDefines.INPUT_DIR_EAST:
                                    m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "Freezegun_Still_Right"));
                                    break;
                                case GameDefines.INPUT_DIR_SOUTH_EAST:
                                    m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "Freezegun_Still_Downright"));
                                    break;
                                case GameDefines.INPUT_DIR_SOUTH:
                                    m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "Freezegun_Still_Down"));
                                    break;
                                case GameDefines.INPUT_DIR_SOUTH_WEST:
                                    m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "Freezegun_Still_Downright"));
                                    break;
                                case GameDefines.INPUT_DIR_WEST:
                                    m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "Freezegun_Still_Right"));
                                    break;
                                case GameDefines.INPUT_DIR_NORTH_WEST:
                                    m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "Freezegun_Still_Upright"));
                                    break;
                            }
                        }
                        break;
                    // With super strength, carrying is checked before moving. A player holding
                    // someone keeps the Carrying clips (group 8) whether moving or not. Walking
                    // (11) and still (10) apply only when the player carries no one.
                    case GlobalDefines.WEAPON_SUPERSTRENGTH:
                        // The carrying flag is read only in this branch. Any other weapon ignores
                        // it for clip choice, although a change still triggers this block.
                        if (m_Player.IsCarryingSomeone())
                        {
                            // Carrying clips, group 8. There is no separate carrying-while-walking
                            // set.
                            m_CurrentAnimation = 8;
                            switch (m_Player.GetDirection())
                            {
                                case GameDefines.INPUT_DIR_NONE:
                                    m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "SuperStrength_Carrying_Up"));
                                    break;
                                case GameDefines.INPUT_DIR_NORTH:
                                    m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "SuperStrength_Carrying_Up"));
                                    break;
                                case GameDefines.INPUT_DIR_NORTH_EAST:
                                    m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "SuperStrength_Carrying_Upright"));
                                    break;
                                case GameDefines.INPUT_DIR_EAST:
                                    m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "SuperStrength_Carrying_Right"));
                                    break;
                                case GameDefines.INPUT_DIR_SOUTH_EAST:
                                    m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "SuperStrength_Carrying_Downright"));
                                    break;
                                case GameDefines.INPUT_DIR_SOUTH:
                                    m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "SuperStrength_Carrying_Down"));
                                    break;
                                case GameDefines.INPUT_DIR_SOUTH_WEST:
                                    m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "SuperStrength_Carrying_Downright"));
                                    break;
                                case GameDefines.INPUT_DIR_WEST:
                                    m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "SuperStrength_Carrying_Right"));
                                    break;
                                case GameDefines.INPUT_DIR_NORTH_WEST:
                                    m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "SuperStrength_Carrying_Upright"));
                                    break;
                            }
                        }
                        else if (m_Player.IsMoving())
                        {
                            // SuperStrength walking, group 11.
                            m_CurrentAnimation = 11;
                            switch (m_Player.GetDirection())
                            {
                                case GameDefines.INPUT_DIR_NONE:
                                    m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "SuperStrength_Walking_Up"));
                                    break;
                                case GameDefines.INPUT_DIR_NORTH:
                                    m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "SuperStrength_Walking_Up"));
                                    break;
                                case GameDefines.INPUT_DIR_NORTH_EAST:
                                    m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "SuperStrength_Walking_Upright"));
                                    break;
                                case GameDefines.INPUT_DIR_EAST:
                                    m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "SuperStrength_Walking_Right"));
                                    break;
                                case GameDefines.INPUT_DIR_SOUTH_EAST:
                                    m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "SuperStrength_Walking_Downright"));
                                    break;
                                case GameDefines.INPUT_DIR_SOUTH:
                                    m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "SuperStrength_Walking_Down"));
                                    break;
                                case GameDefines.INPUT_DIR_SOUTH_WEST:
                                    m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "SuperStrength_Walking_Downright"));
                                    break;
                                case GameDefines.INPUT_DIR_WEST:
                                    m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "SuperStrength_Walking_Right"));
                                    break;
                                case GameDefines.INPUT_DIR_NORTH_WEST:
                                    m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "SuperStrength_Walking_Upright"));
                                    break;
                            }
                        }
                        else
                        {
                            // SuperStrength still, group 10.
                            m_CurrentAnimation = 10;
                            switch (m_Player.GetDirection())
                            {
                                case GameDefines.INPUT_DIR_NONE:
                                    m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "SuperStrength_Still_Up"));
                                    break;
                                case GameDefines.INPUT_DIR_NORTH:
                                    m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "SuperStrength_Still_Up"));
                                    break;
                                case GameDefines.INPUT_DIR_NORTH_EAST:
                                    m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "SuperStrength_Still_Upright"));
                                    break;
                                case GameDefines.INPUT_DIR_EAST:
                                    m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "SuperStrength_Still_Right"));
                                    break;
                                case GameDefines.INPUT_DIR_SOUTH_EAST:
                                    m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "SuperStrength_Still_Downright"));
                                    break;
                                case GameDefines.INPUT_DIR_SOUTH:
                                    m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "SuperStrength_Still_Down"));
                                    break;
                                case GameDefines.INPUT_DIR_SOUTH_WEST:
                                    m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "SuperStrength_Still_Downright"));
                                    break;
                                case GameDefines.INPUT_DIR_WEST:
                                    m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "SuperStrength_Still_Right"));
                                    break;
                                case GameDefines.INPUT_DIR_NORTH_WEST:
                                    m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "SuperStrength_Still_Upright"));
                                    break;
                            }
                        }
                        break;
                    // The mini monster has only moving clips. When not moving, no clip is selected
                    // and m_CurrentAnimation keeps its earlier value, so the Play() call and the
                    // position update below act on what an earlier change left behind.
                    case GlobalDefines.WEAPON_MONSTER:
                        // Only movement decides here; carrying and direction alone are not checked
                        // before it.
                        if (m_Player.IsMoving())
                        {
                            // Group 6 gives (0, 28) for every listed direction in all four offset
                            // tables.
                            m_CurrentAnimation = 6;
                            switch (m_Player.GetDirection())
                            {
                                case GameDefines.INPUT_DIR_NONE:
                                    m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "MiniMonster_Up"));
                                    break;
                                case GameDefines.INPUT_DIR_NORTH:
                                // Eight directions collapse into three clips: the north diagonals
                                // use Up, EAST and WEST use Right, and the south diagonals use
                                // Down.
                                case GameDefines.INPUT_DIR_NORTH_EAST:
                                case GameDefines.INPUT_DIR_NORTH_WEST:
                                    m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "MiniMonster_Up"));
                                    break;
                                // EAST and WEST share "MiniMonster_Right"; the horizontal
                                // difference again comes only from FlipX.
                                case GameDefines.INPUT_DIR_EAST:
                                case GameDefines.INPUT_DIR_WEST:
                                    m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "MiniMonster_Right"));
                                    break;
                                // SOUTH_EAST, SOUTH and SOUTH_WEST share "MiniMonster_Down".
                                case GameDefines.INPUT_DIR_SOUTH_EAST:
                                case GameDefines.INPUT_DIR_SOUTH:
                                case GameDefines.INPUT_DIR_SOUTH_WEST:
                                    m_PlayerAnimatedSprite.Play(m_PlayerAnimatedSprite.GetClipByName(m_CharPrefix + "MiniMonster_Down"));
                                    break;
                            }
                        }
                        // No still frame for mini monster
                        break;
                }
            }

            // FlipX is toggled, not set. It stays correct only because every direction change
            // passes through here: a change of direction always differs from the snapshot, so this
            // block always runs on such a frame.
            if (DirectionsAreOppositeFlipped(m_LastFrameDirection, m_Player.GetDirection()))
            {
                // Toggles the sprite's horizontal mirror when the old and new directions lie on
                // opposite sides of INPUT_DIR_SOUTH, as DirectionsAreOppositeFlipped decides.
                m_PlayerAnimatedSprite.Sprite.FlipX = !m_PlayerAnimatedSprite.Sprite.FlipX;
            }

            // The parameterless Play runs after the flip on the animator's current clip. That is
            // the clip chosen above, or an earlier one when no branch chose a clip.
            m_PlayerAnimatedSprite.Play();

            // Runs after m_CurrentAnimation is set and before the snapshot is updated. The offsets
            // it applies depend on the group and direction just chosen.
            UpdateSpriteLocalPosition();
        }

        // The torch object is repositioned on every call, not only on state changes, so it keeps
        // facing the player's direction each frame.
        if (m_Player.HasTorchedGameObject())
        {
            switch (m_Player.GetDirection())
            {
                // INPUT_DIR_NONE and NORTH share one layout: the upward flash, no rotation, and an
                // offset of 132 straight up.
                case GameDefines.INPUT_DIR_NONE:
                case GameDefines.INPUT_DIR_NORTH:
                    // Cardinal directions use "Flash_Up" and diagonals "Flash_Diag". Each is
                    // rotated about z to face the right way: 0 for north and north-east, -90 for
                    // east and south-east, 180 for south and south-west, 90 for west and
                    // north-west.
                    m_Player.GetTorchedGameObjectTorchSprite().spriteId = m_Player.GetTorchedGameObjectTorchSprite().GetSpriteIdByName("Flash_Up");
                    m_Player.GetTorchedGameObjectTorchSprite().gameObject.transform.rotation = UnityEngine.Quaternion.Euler(0.0f, 0.0f, 0.0f);
                    // Offsets are local to the torch object's parent and mirror in x between
                    // sides. For example EAST gives (78, 76) and WEST (-78, 76); NORTH_EAST gives
                    // (62, 120) and NORTH_WEST (-62, 120).
                    m_Player.GetTorchedGameObject().gameObject.transform.localPosition = new UnityEngine.Vector3(0f, 132f, 0f);
                    break;
                case GameDefines.INPUT_DIR_NORTH_EAST:
                    m_Player.GetTorchedGameObjectTorchSprite().spriteId = m_Player.GetTorchedGameObjectTorchSprite().GetSpriteIdByName("Flash_Diag");
                    m_Player.GetTorchedGameObjectTorchSprite().gameObject.transform.rotation = UnityEngine.Quaternion.Euler(0.0f, 0.0f, 0.0f);
                    m_Player.GetTorchedGameObject().gameObject.transform.localPosition = new UnityEngine.Vector3(62f, 120f, 0f);
                    break;
                case GameDefines.INPUT_DIR_EAST:
                    m_Player.GetTorchedGameObjectTorchSprite().spriteId = m_Player.GetTorchedGameObjectTorchSprite().GetSpriteIdByName("Flash_Up");
                    // A -90 degree z rotation turns the upward flash to point east; the matching
                    // offset moves it 78 to the right.
                    m_Player.GetTorchedGameObjectTorchSprite().gameObject.transform.rotation = UnityEngine.Quaternion.Euler(0.0f, 0.0f, -90.0f);
                    m_Player.GetTorchedGameObject().gameObject.transform.localPosition = new UnityEngine.Vector3(78f, 76f, 0f);
                    break;
                case GameDefines.INPUT_DIR_SOUTH_EAST:
                    m_Player.GetTorchedGameObjectTorchSprite().spriteId = m_Player.GetTorchedGameObjectTorchSprite().GetSpriteIdByName("Flash_Diag");
                    m_Player.GetTorchedGameObjectTorchSprite().gameObject.transform.rotation = UnityEngine.Quaternion.Euler(0.0f, 0.0f, -90.0f);
                    // SOUTH_EAST reuses the diagonal sprite with the -90 rotation and sits low, at
                    // (62, 8).
                    m_Player.GetTorchedGameObject().gameObject.transform.localPosition = new UnityEngine.Vector3(62f, 8f, 0f);
                    break;
                case GameDefines.INPUT_DIR_SOUTH:
                    m_Player.GetTorchedGameObjectTorchSprite().spriteId = m_Player.GetTorchedGameObjectTorchSprite().GetSpriteIdByName("Flash_Up");
                    // SOUTH turns the upward flash by 180 degrees and places it just below the
                    // origin, at (0, -4).
                    m_Player.GetTorchedGameObjectTorchSprite().gameObject.transform.rotation = UnityEngine.Quaternion.Euler(0.0f, 0.0f, 180.0f);
                    m_Player.GetTorchedGameObject().gameObject.transform.localPosition = new UnityEngine.Vector3(0f, -4f, 0f);
                    break;
                case GameDefines.INPUT_DIR_SOUTH_WEST:
                    m_Player.GetTorchedGameObjectTorchSprite().spriteId = m_Player.GetTorchedGameObjectTorchSprite().GetSpriteIdByName("Flash_Diag");
                    m_Player.GetTorchedGameObjectTorchSprite().gameObject.transform.rotation = UnityEngine.Quaternion.Euler(0.0f, 0.0f, 180.0f);
                    m_Player.GetTorchedGameObject().gameObject.transform.localPosition = new UnityEngine.Vector3(-62f, 8f, 0f);
                    break;
                case GameDefines.INPUT_DIR_WEST:
                    m_Player.GetTorchedGameObjectTorchSprite().spriteId = m_Player.GetTorchedGameObjectTorchSprite().GetSpriteIdByName("Flash_Up");
                    m_Player.GetTorchedGameObjectTorchSprite().gameObject.transform.rotation = UnityEngine.Quaternion.Euler(0.0f, 0.0f, 90.0f);
                    m_Player.GetTorchedGameObject().gameObject.transform.localPosition = new UnityEngine.Vector3(-78f, 76f, 0f);
                    break;
                case GameDefines.INPUT_DIR_NORTH_WEST:
                    m_Player.GetTorchedGameObjectTorchSprite().spriteId = m_Player.GetTorchedGameObjectTorchSprite().GetSpriteIdByName("Flash_Diag");
                    m_Player.GetTorchedGameObjectTorchSprite().gameObject.transform.rotation = UnityEngine.Quaternion.Euler(0.0f, 0.0f, 90.0f);
                    m_Player.GetTorchedGameObject().gameObject.transform.localPosition = new UnityEngine.Vector3(-62f, 120f, 0f);
                    break;
            }
            // After the local placement, the world z is overwritten with -3.8 while x and y are
            // kept. The torch's depth is therefore fixed in world space whatever the parent's z
            // is.
            m_Player.GetTorchedGameObject().transform.position = new UnityEngine.Vector3(m_Player.GetTorchedGameObject().transform.position.x, m_Player.GetTorchedGameObject().transform.position.y, -3.8f);
        }

        // The snapshot is refreshed last, after both the icon block and the change block have
        // compared against it. Moving these lines earlier would make those comparisons see no
        // change.
        m_LastFrameDirection = m_Player.GetDirection();
        m_LastFrameWeaponState = m_Player.GetWeaponState();
        m_LastFrameMovingState = m_Player.IsMoving();
        m_LastFrameCarryingState = m_Player.IsCarryingSomeone();
        // The same carried-or-flying combination as in the comparison above, so the two stay
        // consistent.
        m_LastFrameWasCarriedState = m_Player.IsCarried() || m_Player.IsFlying();
        m_LastFrameBurnedState = m_Player.IsBurnedToAshes();

        // The circle is reset every frame: alpha 1 when the player stands on their own, 0 when
        // carried or flying. Copying r, g and b keeps any tint set elsewhere.
        if (!m_Player.IsCarried() && !m_Player.IsFlying())
        {
            m_PlayerCircleSprite.color = new UnityEngine.Color(m_PlayerCircleSprite.color.r, m_PlayerCircleSprite.color.g, m_PlayerCircleSprite.color.b, 1f);
        }
        else
        {
            // Hidden while carried or flying, even if the player is also dying.
            m_PlayerCircleSprite.color = new UnityEngine.Color(m_PlayerCircleSprite.color.r, m_PlayerCircleSprite.color.g, m_PlayerCircleSprite.color.b, 0.0f);
        }

        // Special handling of dying players
        if (m_Player.GetDyingPercentageDone() > 0.0f)
        {
            // Dying fades the body: alpha = 1 - progress. For example, progress 0.4 gives alpha
            // 0.6, and progress 1 makes the sprite fully transparent. This block runs after the
            // circle reset, so its alpha wins for this frame.
            m_PlayerAnimatedSprite.Sprite.color = new UnityEngine.Color(m_PlayerAnimatedSprite.Sprite.color.r, m_PlayerAnimatedSprite.Sprite.color.g, m_PlayerAnimatedSprite.Sprite.color.b, 1f - m_Player.GetDyingPercentageDone());
            if (!m_Player.IsCarried() && !m_Player.IsFlying())
            {
                // The circle fades by the same amount only when grounded. While carried or flying
                // it keeps the alpha 0 set just above.
                m_PlayerCircleSprite.color = new UnityEngine.Color(m_PlayerCircleSprite.color.r, m_PlayerCircleSprite.color.g, m_PlayerCircleSprite.color.b, 1f - m_Player.GetDyingPercentageDone());
            }
        }
    }

    /// <summary>
    /// This method updated the sprite local position when called to fit into the tile
    /// grid layout. Must be called ONCE per state change and NEVER in between!
    /// </summary>
    private void UpdateSpriteLocalPosition()
    {
        // Two-level lookup: character, then clip group, then direction, to an absolute local
        // position with z 0. No direction switch lists INPUT_DIR_NONE, so with no direction the
        // previous position stays, except where a group ignores direction (the Crushed group, and
        // the still group for CHAR_CAPTAIN_GRITT).
        switch (m_PlayerChar)
        {
            // CHAR_CAPTAIN_GRITT table. Group values not listed here, and characters outside the
            // four cases, leave the position unchanged.
            case Constants.CHAR_CAPTAIN_GRITT:
                // The group is the one RenderPlayerState assigned on this same state change.
                switch (m_CurrentAnimation)
                {
                    // For this character the still group uses one position, (0, 78), for every
                    // direction, INPUT_DIR_NONE included.
                    case 7:
                        m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(0f, 78f, 0f);
                        break;

                    case 3:
                        // Only IsCarried is checked, not IsFlying. A burned player who is flying
                        // gets the ground offset of 18; a carried one is raised to 50.
                        if (m_Player.IsCarried())
                        {
                            m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(0f, 50f, 0f);
                        }
                        else
                        {
                            // Ground offset for the Crushed clip. It sits much lower than the
                            // standing offsets around 78.
                            m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(0f, 18f, 0f);
                        }
                        break;

                    // Walking offsets for this character. The east and west x values mirror each
                    // other: EAST (12, 92) and WEST (-12, 92).
                    case 12:
                        switch (m_Player.GetDirection())
                        {
                            case GameDefines.INPUT_DIR_NORTH:
                                // NORTH and SOUTH walking sit at 88 and 90; the diagonals sit
                                // slightly higher, at 94 to 96.
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(0f, 88f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_NORTH_EAST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(0f, 96f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_EAST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(12f, 92f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_SOUTH_EAST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(2f, 94f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_SOUTH:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(0f, 90f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_SOUTH_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(-2f, 94f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(-12f, 92f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_NORTH_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(0f, 96f, 0f);
                                break;
                        }
                        break;

                    // Bait and Freezegun still (groups 1 and 4) share one table. The weapon pushes
                    // the sprite well off-center sideways: EAST (56, 80), WEST (-56, 80),
                    // NORTH_EAST (25, 78).
                    case 1:
                    case 4:
                        // Every listed direction pairs with its mirror by x sign, for example
                        // SOUTH_EAST (29, 90) and SOUTH_WEST (-29, 90).
                        switch (m_Player.GetDirection())
                        {
                            case GameDefines.INPUT_DIR_NORTH:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(0f, 78f, 0f);
                            break;
                            case GameDefines.INPUT_DIR_NORTH_EAST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(25f, 78f, 0f);
                            break;
                            case GameDefines.INPUT_DIR_EAST:
                                // The largest sideways shift in this table is for straight east
                                // and west.
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(56f, 80f, 0f);
                            break;
                            case GameDefines.INPUT_DIR_SOUTH_EAST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(29f, 90f, 0f);
                            break;
                            case GameDefines.INPUT_DIR_SOUTH:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(2f, 80f, 0f);
                            break;
                            case GameDefines.INPUT_DIR_SOUTH_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(-29f, 90f, 0f);
                            break;
                            case GameDefines.INPUT_DIR_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(-56f, 80f, 0f);
                            break;
                            case GameDefines.INPUT_DIR_NORTH_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(-25f, 78f, 0f);
                            break;
                        }
                        break;

                    // Bait and Freezegun walking (groups 2 and 5) share offsets, for example
                    // NORTH_EAST (23, 98) and EAST (54, 88).
                    case 2:
                    case 5:
                        switch (m_Player.GetDirection())
                        {
                            case GameDefines.INPUT_DIR_NORTH:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(0f, 88f, 0f);
                            break;
                            case GameDefines.INPUT_DIR_NORTH_EAST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(23f, 98f, 0f);
                            break;
                            case GameDefines.INPUT_DIR_EAST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(54f, 88f, 0f);
                            break;
                            case GameDefines.INPUT_DIR_SOUTH_EAST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(34f, 96f, 0f);
                            break;
                            case GameDefines.INPUT_DIR_SOUTH:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(0f, 89f, 0f);
                            break;
                            case GameDefines.INPUT_DIR_SOUTH_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(-34f, 96f, 0f);
                            break;
                            case GameDefines.INPUT_DIR_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(-54f, 88f, 0f);
                            break;
                            case GameDefines.INPUT_DIR_NORTH_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(-23f, 98f, 0f);
                            break;
                        }
                        break;

                    // SuperStrength still (group 10) keeps y at 78 and shifts x only slightly:
                    // NORTH_EAST and EAST 9, SOUTH_EAST -3, SOUTH_WEST 3, WEST and NORTH_WEST -9.
                    case 10:
                        switch (m_Player.GetDirection())
                        {
                            case GameDefines.INPUT_DIR_NORTH:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(0f, 78f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_NORTH_EAST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(9f, 78f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_EAST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(9f, 78f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_SOUTH_EAST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(-3f, 78f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_SOUTH:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(0f, 78f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_SOUTH_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(3f, 78f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(-9f, 78f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_NORTH_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(-9f, 78f, 0f);
                                break;
                        }
                        break;

                    // SuperStrength walking (group 11): EAST (22, 88) and WEST (-22, 88); the
                    // north diagonals rise to 96.
                    case 11:
                        switch (m_Player.GetDirection())
                        {
                            case GameDefines.INPUT_DIR_NORTH:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(0f, 88f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_NORTH_EAST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(8f, 96f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_EAST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(22f, 88f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_SOUTH_EAST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(-2f, 92f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_SOUTH:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(0f, 88f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_SOUTH_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(2f, 92f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(-22f, 88f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_NORTH_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(-8f, 96f, 0f);
                                break;
                        }
                        break;

                    // Carrying (group 8) keeps y at 78 with x between -4 and 4, for example EAST
                    // (4, 78) and WEST (-4, 78).
                    case 8:
                        switch (m_Player.GetDirection())
                        {
                            case GameDefines.INPUT_DIR_NORTH:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(0f, 78f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_NORTH_EAST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(2f, 78f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_EAST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(4f, 78f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_SOUTH_EAST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(4f, 78f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_SOUTH:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(0f, 78f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_SOUTH_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(-4f, 78f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(-4f, 78f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_NORTH_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(-2f, 78f, 0f);
                                break;
                        }
                        break;

                    // Held (group 9) places the lifted body by the carrier's direction. It drops
                    // from 84 when facing north to 52 facing south, at (10, 52).
                    case 9:
                        switch (m_Player.GetDirection())
                        {
                            case GameDefines.INPUT_DIR_NORTH:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(0f, 84f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_NORTH_EAST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(22f, 84f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_EAST:
                                // EAST (8, 65) mirrors WEST (-8, 65).
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(8f, 65f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_SOUTH_EAST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(10f, 59f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_SOUTH:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(10f, 52f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_SOUTH_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(-10f, 59f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(-8f, 65f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_NORTH_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(-22f, 84f, 0f);
                                break;
                        }
                        break;
                    // Mini monster (group 6) gives (0, 28) for every listed direction. Its three
                    // direction groups only mirror the clip grouping in RenderPlayerState.
                    case 6:
                        switch (m_Player.GetDirection())
                        {
                            case GameDefines.INPUT_DIR_NORTH:
                            case GameDefines.INPUT_DIR_NORTH_EAST:
                            case GameDefines.INPUT_DIR_NORTH_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(0f, 28f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_EAST:
                            case GameDefines.INPUT_DIR_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(0f, 28f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_SOUTH_EAST:
                            case GameDefines.INPUT_DIR_SOUTH:
                            case GameDefines.INPUT_DIR_SOUTH_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(0f, 28f, 0f);
                                break;
                        }
                        break;
                }
                break;

            // CHAR_POLLY_DEVEAUX table, with the same group numbers as above.
            case Constants.CHAR_POLLY_DEVEAUX:
                switch (m_CurrentAnimation)
                {
                    // This character's still group depends on direction, unlike
                    // CHAR_CAPTAIN_GRITT's: EAST and WEST shift to ±34 and all other listed
                    // directions use (0, 74).
                    case 7:
                        switch (m_Player.GetDirection())
                        {
                            case GameDefines.INPUT_DIR_NORTH:
                            case GameDefines.INPUT_DIR_NORTH_EAST:
                            case GameDefines.INPUT_DIR_SOUTH_EAST:
                            case GameDefines.INPUT_DIR_SOUTH:
                            case GameDefines.INPUT_DIR_SOUTH_WEST:
                            case GameDefines.INPUT_DIR_NORTH_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(0f, 74f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_EAST:
                                // EAST (34, 74) and WEST (-34, 74) mirror each other.
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(34f, 74f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(-34f, 74f, 0f);
                                break;
                        }
                        break;

                    // Crushed: raised to 46 when carried, otherwise at 14.
                    case 3:
                        if (m_Player.IsCarried())
                        {
                            m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(0f, 46f, 0f);
                        }
                        else
                        {
                            m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(0f, 14f, 0f);
                        }
                        break;

                    // Walking (group 12): only EAST and WEST shift sideways, to ±8 at height 88.
                    // The north diagonals sit at 90 and the rest at 86.
                    case 12:
                        switch (m_Player.GetDirection())
                        {
                            case GameDefines.INPUT_DIR_NORTH:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(0f, 86f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_NORTH_EAST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(0f, 90f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_EAST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(8f, 88f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_SOUTH_EAST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(0f, 86f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_SOUTH:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(0f, 86f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_SOUTH_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(0f, 86f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(-8f, 88f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_NORTH_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(0f, 90f, 0f);
                                break;
                        }
                        break;

                    // Bait/Freezegun still (groups 1 and 4) at height 74, with x 16, 32 and 21 on
                    // the north-east, east and south-east side, mirrored on the west.
                    case 1:
                    case 4:
                        switch (m_Player.GetDirection())
                        {
                            case GameDefines.INPUT_DIR_NORTH:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(0f, 74f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_NORTH_EAST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(16f, 74f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_EAST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(32f, 74f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_SOUTH_EAST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(21f, 74f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_SOUTH:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(0f, 74f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_SOUTH_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(-21f, 74f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(-32f, 74f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_NORTH_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(-16f, 74f, 0f);
                                break;
                        }
                        break;

                    // Bait/Freezegun walking (groups 2 and 5), for example EAST (44, 86),
                    // NORTH_EAST (13, 91) and SOUTH (1, 84).
                    case 2:
                    case 5:
                        switch (m_Player.GetDirection())
                        {
                            case GameDefines.INPUT_DIR_NORTH:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(0f, 82f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_NORTH_EAST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(13f, 91f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_EAST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(44f, 86f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_SOUTH_EAST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(18f, 85f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_SOUTH:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(1f, 84f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_SOUTH_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(-18f, 85f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(-44f, 86f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_NORTH_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(-13f, 91f, 0f);
                                break;
                        }
                        break;

                    // SuperStrength still (group 10). Diagonal north positions are ±12 at 74;
                    // east, south-east and south sit at -1 and the west side at 1, all at height
                    // 72.
                    case 10:
                        switch (m_Player.GetDirection())
                        {
                            case GameDefines.INPUT_DIR_NORTH:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(0f, 74f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_NORTH_EAST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(12f, 74f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_EAST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(-1f, 72f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_SOUTH_EAST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(-1f, 72f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_SOUTH:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(-1f, 72f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_SOUTH_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(1f, 72f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(1f, 72f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_NORTH_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(-12f, 74f, 0f);
                                break;
                        }
                        break;

                    // SuperStrength walking (group 11): EAST and WEST both at (0, 86); only the
                    // diagonals shift sideways, by 10 for north and 2 for south.
                    case 11:
                        switch (m_Player.GetDirection())
                        {
                            case GameDefines.INPUT_DIR_NORTH:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(0f, 87f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_NORTH_EAST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(10f, 90f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_EAST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(0f, 86f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_SOUTH_EAST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(2f, 88f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_SOUTH:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(0f, 84f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_SOUTH_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(-2f, 88f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(0f, 86f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_NORTH_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(-10f, 90f, 0f);
                                break;
                        }
                        break;

                    // Carrying (group 8) stays near center at 74, with small shifts such as NORTH
                    // (-3, 74), EAST (5, 74) and SOUTH (-2, 72).
                    case 8:
                        switch (m_Player.GetDirection())
                        {
                            case GameDefines.INPUT_DIR_NORTH:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(-3f, 74f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_NORTH_EAST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(0f, 74f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_EAST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(5f, 74f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_SOUTH_EAST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(0f, 74f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_SOUTH:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(-2f, 72f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_SOUTH_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(0f, 74f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(-5f, 74f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_NORTH_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(0f, 74f, 0f);
                                break;
                        }
                        break;

                    // Held (group 9): the east side sits at x 10 and the west side at -10, except
                    // SOUTH at (-13, 56). Height runs from 46 for the south diagonals to 70 for
                    // the north diagonals.
                    case 9:
                        switch (m_Player.GetDirection())
                        {
                            case GameDefines.INPUT_DIR_NORTH:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(10f, 60f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_NORTH_EAST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(10f, 70f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_EAST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(10f, 60f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_SOUTH_EAST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(10f, 46f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_SOUTH:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(-13f, 56f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_SOUTH_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(-10f, 46f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(-10f, 60f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_NORTH_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(-10f, 70f, 0f);
                                break;
                        }
                        break;
                    // Mini monster again (0, 28) for every listed direction.
                    case 6:
                        switch (m_Player.GetDirection())
                        {
                            case GameDefines.INPUT_DIR_NORTH:
                            case GameDefines.INPUT_DIR_NORTH_EAST:
                            case GameDefines.INPUT_DIR_NORTH_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(0f, 28f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_EAST:
                            case GameDefines.INPUT_DIR_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(0f, 28f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_SOUTH_EAST:
                            case GameDefines.INPUT_DIR_SOUTH:
                            case GameDefines.INPUT_DIR_SOUTH_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(0f, 28f, 0f);
                                break;
                        }
                        break;
                }
                break;

            // CHAR_P30 table, with the same group numbers.
            case Constants.CHAR_P30:
                switch (m_CurrentAnimation)
                {
                    // Still group for this character: most directions at (3, 78). The horizontal
                    // offsets have the opposite sign to CHAR_POLLY_DEVEAUX's: EAST -10 and WEST
                    // 10.
                    case 7:
                        switch (m_Player.GetDirection())
                        {
                            case GameDefines.INPUT_DIR_NORTH:
                            case GameDefines.INPUT_DIR_NORTH_EAST:
                            case GameDefines.INPUT_DIR_SOUTH_EAST:
                            case GameDefines.INPUT_DIR_SOUTH:
                            case GameDefines.INPUT_DIR_SOUTH_WEST:
                            case GameDefines.INPUT_DIR_NORTH_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(3f, 78f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_EAST:
                                // EAST shifts left here, (-10, 78).
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(-10f, 78f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(10f, 78f, 0f);
                                break;
                        }
                        break;

                    // Crushed: 53 when carried, otherwise 21.
                    case 3:
                        if (m_Player.IsCarried())
                        {
                            m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(0f, 53f, 0f);
                        }
                        else
                        {
                            m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(0f, 21f, 0f);
                        }
                        break;

                    // Walking (group 12) shifts the east side left and the west side right: EAST
                    // (-38, 82), WEST (38, 82), NORTH_EAST (-24, 84), NORTH_WEST (24, 84).
                    case 12:
                        switch (m_Player.GetDirection())
                        {
                            case GameDefines.INPUT_DIR_NORTH:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(3f, 82f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_NORTH_EAST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(-24f, 84f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_EAST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(-38f, 82f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_SOUTH_EAST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(-26f, 82f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_SOUTH:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(0f, 82f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_SOUTH_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(26f, 82f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(38f, 82f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_NORTH_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(24f, 84f, 0f);
                                break;
                        }
                        break;

                    // Bait/Freezegun still (groups 1 and 4) at height 78: EAST (61, 78) and WEST
                    // (-61, 78), the widest shift in this table.
                    case 1:
                    case 4:
                        switch (m_Player.GetDirection())
                        {
                            case GameDefines.INPUT_DIR_NORTH:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(1f, 78f, 0f);
                            break;
                            case GameDefines.INPUT_DIR_NORTH_EAST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(20f, 78f, 0f);
                            break;
                            case GameDefines.INPUT_DIR_EAST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(61f, 78f, 0f);
                            break;
                            case GameDefines.INPUT_DIR_SOUTH_EAST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(29f, 78f, 0f);
                            break;
                            case GameDefines.INPUT_DIR_SOUTH:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(2f, 78f, 0f);
                            break;
                            case GameDefines.INPUT_DIR_SOUTH_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(-29f, 78f, 0f);
                            break;
                            case GameDefines.INPUT_DIR_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(-61f, 78f, 0f);
                            break;
                            case GameDefines.INPUT_DIR_NORTH_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(-20f, 78f, 0f);
                            break;
                        }
                        break;

                    // Bait/Freezegun walking (groups 2 and 5), for example EAST (31, 80),
                    // SOUTH_EAST (20, 81) and NORTH (2, 81).
                    case 2:
                    case 5:
                        switch (m_Player.GetDirection())
                        {
                            case GameDefines.INPUT_DIR_NORTH:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(2f, 81f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_NORTH_EAST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(12f, 82f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_EAST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(31f, 80f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_SOUTH_EAST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(20f, 81f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_SOUTH:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(0f, 81f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_SOUTH_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(-20f, 81f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(-31f, 80f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_NORTH_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(-12f, 82f, 0f);
                                break;
                        }
                        break;

                    // SuperStrength still (group 10): EAST (-12, 78) and WEST (12, 78); north
                    // diagonals ±4 at 76.
                    case 10:
                        switch (m_Player.GetDirection())
                        {
                            case GameDefines.INPUT_DIR_NORTH:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(0f, 78f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_NORTH_EAST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(4f, 76f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_EAST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(-12f, 78f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_SOUTH_EAST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(2f, 78f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_SOUTH:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(2f, 78f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_SOUTH_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(-2f, 78f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(12f, 78f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_NORTH_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(-4f, 76f, 0f);
                                break;
                        }
                        break;

                    // SuperStrength walking (group 11): the largest shifts are on the south
                    // diagonals, SOUTH_EAST (-28, 80) and SOUTH_WEST (28, 80).
                    case 11:
                        switch (m_Player.GetDirection())
                        {
                            case GameDefines.INPUT_DIR_NORTH:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(2f, 80f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_NORTH_EAST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(8f, 82f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_EAST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(-3f, 82f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_SOUTH_EAST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(-28f, 80f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_SOUTH:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(2f, 80f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_SOUTH_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(28f, 80f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(3f, 82f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_NORTH_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(-8f, 82f, 0f);
                                break;
                        }
                        break;

                    // Carrying (group 8): mostly (0, 78), with north diagonals at ±4, 76 and SOUTH
                    // at (-2, 78).
                    case 8:
                        switch (m_Player.GetDirection())
                        {
                            case GameDefines.INPUT_DIR_NORTH:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(0f, 78f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_NORTH_EAST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(4f, 76f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_EAST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(0f, 78f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_SOUTH_EAST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(0f, 78f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_SOUTH:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(-2f, 78f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_SOUTH_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(0f, 78f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(0f, 78f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_NORTH_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(-4f, 76f, 0f);
                                break;
                        }
                        break;

                    // Held (group 9) for this character varies widely, from NORTH (26, 73) to WEST
                    // (-28, 38). This is the one table here where EAST (28, 62) and WEST (-28, 38)
                    // differ in height.
                    case 9:
                        switch (m_Player.GetDirection())
                        {
                            case GameDefines.INPUT_DIR_NORTH:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(26f, 73f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_NORTH_EAST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(23f, 74f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_EAST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(28f, 62f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_SOUTH_EAST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(21f, 53f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_SOUTH:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(-11f, 69f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_SOUTH_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(-21f, 47f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(-28f, 38f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_NORTH_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(-23f, 74f, 0f);
                                break;
                        }
                        break;
                    // Mini monster (0, 28) for every listed direction, as for every character.
                    case 6:
                        switch (m_Player.GetDirection())
                        {
                            case GameDefines.INPUT_DIR_NORTH:
                            case GameDefines.INPUT_DIR_NORTH_EAST:
                            case GameDefines.INPUT_DIR_NORTH_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(0f, 28f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_EAST:
                            case GameDefines.INPUT_DIR_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(0f, 28f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_SOUTH_EAST:
                            case GameDefines.INPUT_DIR_SOUTH:
                            case GameDefines.INPUT_DIR_SOUTH_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(0f, 28f, 0f);
                                break;
                        }
                        break;
                }
                break;
            // CHAR_SKIP_SMALLMAN table. Its standing heights are lower, around 64 to 72, than the
            // other characters'.
            case Constants.CHAR_SKIP_SMALLMAN:
                switch (m_CurrentAnimation)
                {
                    // Still group: most directions at (0, 64), SOUTH at (0, 66), and the south
                    // diagonals shifted ∓6: SOUTH_EAST at -6, SOUTH_WEST at +6.
                    case 7:
                        switch (m_Player.GetDirection())
                        {
                            case GameDefines.INPUT_DIR_NORTH:
                            case GameDefines.INPUT_DIR_NORTH_EAST:
                            case GameDefines.INPUT_DIR_EAST:
                            case GameDefines.INPUT_DIR_WEST:
                            case GameDefines.INPUT_DIR_NORTH_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(0f, 64f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_SOUTH_EAST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(-6f, 64f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_SOUTH:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(0f, 66f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_SOUTH_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(6f, 64f, 0f);
                                break;
                        }
                        break;

                    // Crushed: the same 50 carried and 18 grounded as CHAR_CAPTAIN_GRITT.
                    case 3:
                        if (m_Player.IsCarried())
                        {
                            m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(0f, 50f, 0f);
                        }
                        else
                        {
                            m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(0f, 18f, 0f);
                        }
                        break;

                    // Walking (group 12): EAST (8, 78) and WEST (-8, 78); NORTH and SOUTH at 68.
                    case 12:
                        switch (m_Player.GetDirection())
                        {
                            case GameDefines.INPUT_DIR_NORTH:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(0f, 68f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_NORTH_EAST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(0f, 72f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_EAST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(8f, 78f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_SOUTH_EAST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(4f, 74f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_SOUTH:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(0f, 68f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_SOUTH_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(-4f, 74f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(-8f, 78f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_NORTH_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(0f, 72f, 0f);
                                break;
                        }
                        break;

                    // Bait/Freezegun still (groups 1 and 4): NORTH_EAST (-5, 89) and NORTH_WEST
                    // (5, 89) shift opposite to EAST (12, 82) and WEST (-12, 82).
                    case 1:
                    case 4:
                        switch (m_Player.GetDirection())
                        {
                            case GameDefines.INPUT_DIR_NORTH:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(0f, 82f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_NORTH_EAST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(-5f, 89f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_EAST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(12f, 82f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_SOUTH_EAST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(-1f, 84f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_SOUTH:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(-1f, 84f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_SOUTH_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(1f, 84f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(-12f, 82f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_NORTH_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(5f, 89f, 0f);
                                break;
                        }
                        break;

                    // Bait/Freezegun walking (groups 2 and 5): the north diagonals reach height
                    // 100, and EAST and WEST sit at ±15, 91.
                    case 2:
                    case 5:
                        switch (m_Player.GetDirection())
                        {
                            case GameDefines.INPUT_DIR_NORTH:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(-1f, 93f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_NORTH_EAST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(7f, 100f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_EAST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(15f, 91f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_SOUTH_EAST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(12f, 90f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_SOUTH:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(-1f, 87f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_SOUTH_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(-12f, 90f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(-15f, 91f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_NORTH_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(-7f, 100f, 0f);
                                break;
                        }
                        break;

                    // SuperStrength still (group 10): EAST (-14, 64) and WEST (14, 64); NORTH_EAST
                    // (9, 62) and NORTH_WEST (-9, 62).
                    case 10:
                        switch (m_Player.GetDirection())
                        {
                            case GameDefines.INPUT_DIR_NORTH:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(0f, 64f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_NORTH_EAST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(9f, 62f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_EAST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(-14f, 64f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_SOUTH_EAST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(-6f, 64f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_SOUTH:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(0f, 64f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_SOUTH_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(6f, 64f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(14f, 64f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_NORTH_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(-9f, 62f, 0f);
                                break;
                        }
                        break;

                    // SuperStrength walking (group 11): only the north diagonals shift sideways
                    // (±10). EAST and WEST both sit at (0, 72).
                    case 11:
                        switch (m_Player.GetDirection())
                        {
                            case GameDefines.INPUT_DIR_NORTH:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(0f, 66f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_NORTH_EAST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(10f, 68f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_EAST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(0f, 72f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_SOUTH_EAST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(0f, 68f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_SOUTH:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(0f, 65f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_SOUTH_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(0f, 68f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(0f, 72f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_NORTH_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(-10f, 68f, 0f);
                                break;
                        }
                        break;

                    // Carrying (group 8): EAST (-6, 78), WEST (6, 78), and the south diagonals at
                    // ∓9 with height 81.
                    case 8:
                        switch (m_Player.GetDirection())
                        {
                            case GameDefines.INPUT_DIR_NORTH:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(0f, 70f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_NORTH_EAST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(0f, 78f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_EAST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(-6f, 78f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_SOUTH_EAST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(-9f, 81f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_SOUTH:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(-2f, 77f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_SOUTH_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(9f, 81f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(6f, 78f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_NORTH_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(0f, 78f, 0f);
                                break;
                        }
                        break;

                    // Held (group 9): the east side at x 7 and the west side at -7, except SOUTH
                    // at (-9, 63). Height ranges from 50 to 66.
                    case 9:
                        switch (m_Player.GetDirection())
                        {
                            case GameDefines.INPUT_DIR_NORTH:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(7f, 61f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_NORTH_EAST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(7f, 57f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_EAST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(7f, 66f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_SOUTH_EAST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(7f, 50f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_SOUTH:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(-9f, 63f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_SOUTH_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(-7f, 50f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(-7f, 66f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_NORTH_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(-7f, 57f, 0f);
                                break;
                        }
                        break;
                    // Mini monster (0, 28) for every listed direction.
                    case 6:
                        switch (m_Player.GetDirection())
                        {
                            case GameDefines.INPUT_DIR_NORTH:
                            case GameDefines.INPUT_DIR_NORTH_EAST:
                            case GameDefines.INPUT_DIR_NORTH_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(0f, 28f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_EAST:
                            case GameDefines.INPUT_DIR_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(0f, 28f, 0f);
                                break;
                            case GameDefines.INPUT_DIR_SOUTH_EAST:
                            case GameDefines.INPUT_DIR_SOUTH:
                            case GameDefines.INPUT_DIR_SOUTH_WEST:
                                m_PlayerSpriteGameObject.transform.localPosition = new UnityEngine.Vector3(0f, 28f, 0f);
                                break;
                        }
                        break;
                }
                break;
        }
    }

    /// <summary>
    /// This helper methods returns true if a sprite animation needs to be flipped
    /// for a direction change.
    /// </summary>
    /// <param name="oldDir"></param>
    /// <param name="newDir"></param>
    /// <returns></returns>
    private bool DirectionsAreOppositeFlipped(int oldDir, int newDir)
    {
        // South (down) counts as the unmirrored side, matching its own Down clip.
        if (oldDir <= GameDefines.INPUT_DIR_SOUTH)
        {
            // Directions are compared by their integer values against INPUT_DIR_SOUTH. Moving from
            // a value at or below it to one above it reports a side change, for example from SOUTH
            // itself to any larger value.
            if (newDir > GameDefines.INPUT_DIR_SOUTH)
            {
                return true;
            }
        }
        else
        {
            // From above INPUT_DIR_SOUTH back to SOUTH or below, which includes INPUT_DIR_NONE if
            // its value is lower, also counts as a side change.
            if (newDir <= GameDefines.INPUT_DIR_SOUTH)
            {
                return true;
            }
        }
        // Both directions on the same side of INPUT_DIR_SOUTH, including old equal to new, leave
        // FlipX untouched.
        return false;
    }
}

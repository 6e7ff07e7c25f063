/// <summary>
/// Holds one player's state for a match and advances it each frame: weapon and ammo, timed status
/// effects, super-strength carrying and throwing, flight after being thrown, and the dying
/// sequence. Other game code reports events through methods such as CollectWeapon,
/// YouAreHitByWeapon, YouHavePickedUpOne and StartKill. Those calls set flags together with
/// Time.time stamps, and Update compares the stamps against fixed durations to expire the effects.
/// Update then moves a flying or dying player and always finishes by rendering. Rounds won survive
/// ResetForNextRound, but the GameObject does not, so SetAccordingGameObjects must be called after
/// each reset.
/// </summary>
public class IngamePlayer : ICollidable
{
    /// <summary>
    /// A player goes from alive to dying when StartKill runs; Update turns dying into dead 1.5 s
    /// later. StartSkipKill jumps straight to dead.
    /// </summary>
    public const int DYINGSTATE_ALIVE = 0;
    public const int DYINGSTATE_DYING = 1;
    public const int DYINGSTATE_DEAD = 2;

    // Weapon states, as GetWeaponState returns them: the weapon ids of GlobalDefines. Gun and
    // shotgun are the freeze and bait guns; refill gun, fragile shotgun and hyper beam are never
    // held.
    public const int WEAPON_STATE_GRENADE = GlobalDefines.WEAPON_STUNGUN;
    public const int WEAPON_STATE_TEMPERATURE = GlobalDefines.WEAPON_ASSAULTRIFLE;
    public const int WEAPON_STATE_SUPERSTRENGTH = GlobalDefines.WEAPON_SUPERSTRENGTH;
    public const int WEAPON_STATE_MONSTER = GlobalDefines.WEAPON_MONSTER;
    public const int WEAPON_STATE_TORCH = GlobalDefines.WEAPON_TORCH;
    public const int WEAPON_STATE_BAIT = GlobalDefines.WEAPON_BAIT;
    public const int WEAPON_STATE_LASER = GlobalDefines.WEAPON_LASER;
    public const int WEAPON_STATE_GUN = GlobalDefines.WEAPON_ASSAULTRIFLE;
    public const int WEAPON_STATE_SHOTGUN = GlobalDefines.WEAPON_BAIT;
    public const int WEAPON_STATE_REFILL_GUN = 8;
    public const int WEAPON_STATE_FRAGILE_SHOTGUN = 9;
    public const int WEAPON_STATE_HYPER_BEAM = 10;

    private UnityEngine.GameObject m_GameObject;
    /// <summary>
    /// The child named "IngamePlayer" + (character + 1) + "Circle"; GetColliderCenterPos reads its
    /// position.
    /// </summary>
    private UnityEngine.GameObject m_CircleGameObject;
    private int m_PlayerType;
    private int m_InputType;
    private int m_Character;
    private UnityEngine.Vector3 m_SavedPosition;
    private int m_Direction;
    private bool m_Moving;
    private int m_DyingState;
    private float m_DyingStartTime;
    private UnityEngine.GameObject m_DyingMurderer;
    /// <summary>
    /// Local offset from the murderer at the moment StartKill reparents this player; the dying
    /// animation interpolates it to zero.
    /// </summary>
    private UnityEngine.Vector2 m_DyingLocalPosition;
    /// <summary>
    /// Neither round counter is touched by ResetForNextRound, so both carry across rounds.
    /// </summary>
    private int m_RoundsWon;
    private bool m_WonLastRound;
    private IngamePlayerRenderer m_Renderer;
    private IngamePlayerAI m_AI;

    // status stuff
    private int m_CurrentWeaponState;
    /// <summary>
    /// Ammo adds up on each pickup: a second assault rifle while holding one turns 24 rounds into
    /// 48.
    /// </summary>
    private int m_NumberOfBulletsLeft;
    /// <summary>
    /// Time.time of the last shot, used for the 0.25 s cooldown in HasReloaded.
    /// </summary>
    private float m_LastShotTime;

    /// <summary>
    /// Each stamp is written when its flag is set. Update expires freeze after 2 s, bait after 30,
    /// stun after 3.5 and torch after 60.
    /// </summary>
    private float m_WasFreezedTime;
    private float m_WasBaitedTime;
    private float m_WasStunnedTime;
    private float m_WasTorchedTime;
    private float m_WasCarriedTime;
    private float m_WasBurnedTime;

    private bool m_IsFreezed;
    private bool m_IsBaited;
    private bool m_IsStunned;
    private bool m_IsTorched;
    /// <summary>
    /// Only a super-strength carrier's pickup sets this flag, and only YouAreThrownAway clears it
    /// and starts flight.
    /// </summary>
    private bool m_IsCarried;
    private bool m_IsFlying;
    private bool m_IsBurnedToAshes;

    // torched stuff
    private bool m_TorchedGameObjectConnected;
    private UnityEngine.GameObject m_TorchedGameObject;
    private tk2dSprite m_TorchedGameObjectTorchSprite;

    // monster stuff
    private int m_MonsterEatingCounter;

    // superstrength stuff
    private bool m_SuperStrengthCarryingSomeone;
    private int m_SuperStrengthCarryingPlayer;
    private float m_SuperStrengthCarryingSinceTime;
    private bool m_SuperStrengthActionWasReleased;
    /// <summary>
    /// Time.time when this player, as the thrown victim, started flying; the flight lasts 0.8 s.
    /// </summary>
    private float m_StartedThrowingTime;

    public IngamePlayer()
    {
        m_PlayerType = 100;
        m_InputType = 0;
        m_Character = -1;
        m_RoundsWon = 0;
        m_WonLastRound = false;
        m_SavedPosition = UnityEngine.Vector2.zero;
        m_Direction = GameDefines.INPUT_DIR_NONE;
        m_Moving = false;
        m_DyingState = DYINGSTATE_ALIVE;
        m_DyingStartTime = 0;
        m_DyingMurderer = null;
        m_DyingLocalPosition = UnityEngine.Vector2.zero;
        m_GameObject = null;
        m_CircleGameObject = null;
        m_Renderer = new IngamePlayerRenderer(this);
        m_AI = new IngamePlayerAI(this);

        m_CurrentWeaponState = GlobalDefines.WEAPON_NOWEAPON;
        m_NumberOfBulletsLeft = 0;
        m_LastShotTime = 0;

        m_WasFreezedTime = 0;
        m_WasBaitedTime = 0;
        m_WasStunnedTime = 0;
        m_WasTorchedTime = 0;
        m_WasCarriedTime = 0;
        m_WasBurnedTime = 0;

        m_IsFreezed = false;
        m_IsBaited = false;
        m_IsStunned = false;
        m_IsBurnedToAshes = false;
        m_IsTorched = false;
        m_IsCarried = false;
        m_IsFlying = false;
        
        m_TorchedGameObjectConnected = false;
        m_TorchedGameObject = null;
        m_TorchedGameObjectTorchSprite = null;
        
        m_MonsterEatingCounter = 0;

        m_SuperStrengthCarryingSomeone = false;
        m_SuperStrengthCarryingPlayer = -1;
        m_SuperStrengthCarryingSinceTime = 0;
        m_SuperStrengthActionWasReleased = false;
        m_StartedThrowingTime = 0;
    }
    /// <summary>
    /// Keeps player type, input type, character and the round counters, and clears everything else,
    /// including the GameObject, renderer and AI.
    /// </summary>
    public void ResetForNextRound()
    {
        m_SavedPosition = UnityEngine.Vector2.zero;
        m_Direction = GameDefines.INPUT_DIR_NONE;
        m_Moving = false;
        m_DyingState = DYINGSTATE_ALIVE;
        m_DyingStartTime = 0;
        m_DyingMurderer = null;
        m_DyingLocalPosition = UnityEngine.Vector2.zero;
        m_GameObject = null;
        m_CircleGameObject = null;
        m_Renderer = new IngamePlayerRenderer(this);
        m_AI = new IngamePlayerAI(this);

        m_CurrentWeaponState = GlobalDefines.WEAPON_NOWEAPON;
        m_NumberOfBulletsLeft = 0;
        m_LastShotTime = 0;

        m_WasFreezedTime = 0;
        m_WasBaitedTime = 0;
        m_WasStunnedTime = 0;
        m_WasTorchedTime = 0;
        m_WasCarriedTime = 0;
        m_WasBurnedTime = 0;

        m_IsFreezed = false;
        m_IsBaited = false;
        m_IsStunned = false;
        m_IsTorched = false;
        m_IsCarried = false;
        m_IsFlying = false;
        m_IsBurnedToAshes = false;

        m_TorchedGameObjectConnected = false;
        m_TorchedGameObject = null;
        m_TorchedGameObjectTorchSprite = null;
        
        m_MonsterEatingCounter = 0;

        m_SuperStrengthCarryingSomeone = false;
        m_SuperStrengthCarryingPlayer = -1;
        m_SuperStrengthCarryingSinceTime = 0;
        m_SuperStrengthActionWasReleased = false;

        m_StartedThrowingTime = 0;
    }
    public void Update(float timeDelta)
    {
        switch(m_DyingState)
        {
            case DYINGSTATE_ALIVE:
                // Example: a player frozen at t=10 is unfrozen on the first Update after t=12.
                if (m_IsFreezed && (UnityEngine.Time.time - m_WasFreezedTime > 2.0f))
                {
                    Unfreeze();
                }
                if (m_IsBaited && (UnityEngine.Time.time - m_WasBaitedTime > 30.0f))
                {
                    Unbait();
                }
                if (m_IsStunned && (UnityEngine.Time.time - m_WasStunnedTime > 3.5f))
                {
                    Unstun();
                }
                if (m_IsTorched && (UnityEngine.Time.time - m_WasTorchedTime > 60.0f))
                {
                    Untorch();
                }
                // A carrier cannot hold a victim for more than 4 s; the throw is then forced.
                if (m_SuperStrengthCarryingSomeone && (UnityEngine.Time.time - m_SuperStrengthCarryingSinceTime > 4.0f))
                {
                    ThrowVictimAway();
                }
                if (m_IsFlying)
                {
                    // The speed factor falls linearly from 1 to 0 over 0.8 s: at 0.4 s it is 0.5,
                    // so eastward flight runs at 840 × 0.5 = 420 units/s.
                    float timeLeft = (1.0f - (UnityEngine.Time.time - m_StartedThrowingTime) / 0.8f);
                    if (timeLeft > 0)
                    {
                        
                        timeLeft = timeLeft * timeDelta;
                        
                        float xPos = 0;
                        float yPos = 0;
                        // Flight follows this player's own stored direction.
                        switch (m_Direction)
                        {
                            // up
                            case GameDefines.INPUT_DIR_NORTH:
                                yPos = m_GameObject.transform.position.y + (85 * 2f * 4) * timeLeft;
                                m_GameObject.transform.position = new UnityEngine.Vector3(m_GameObject.transform.position.x, yPos, GetZPosition(yPos));
                                break;
                            // up right
                            case GameDefines.INPUT_DIR_NORTH_EAST:
                                xPos = m_GameObject.transform.position.x + (84 * 2f * 4) * timeLeft;
                                yPos = m_GameObject.transform.position.y + (68 * 2f * 4) * timeLeft;
                                m_GameObject.transform.position = new UnityEngine.Vector3(xPos, yPos, GetZPosition(yPos));
                                break;
                            // right
                            case GameDefines.INPUT_DIR_EAST:
                                xPos = m_GameObject.transform.position.x + (105 * 2f * 4) * timeLeft;
                                m_GameObject.transform.position = new UnityEngine.Vector3(xPos, m_GameObject.transform.position.y, GetZPosition(m_GameObject.transform.position.y));
                                break;
                            // down right
                            case GameDefines.INPUT_DIR_SOUTH_EAST:
                                xPos = m_GameObject.transform.position.x + (84 * 2f * 4) * timeLeft;
                                yPos = m_GameObject.transform.position.y - (68 * 2f * 4) * timeLeft;
                                m_GameObject.transform.position = new UnityEngine.Vector3(xPos, yPos, GetZPosition(yPos));
                                break;
                            // down
                            case GameDefines.INPUT_DIR_SOUTH:
                                yPos = m_GameObject.transform.position.y - (85 * 2f * 4) * timeLeft;
                                m_GameObject.transform.position = new UnityEngine.Vector3(m_GameObject.transform.position.x, yPos, GetZPosition(yPos));
                                break;
                            // down left
                            case GameDefines.INPUT_DIR_SOUTH_WEST:
                                xPos = m_GameObject.transform.position.x - (84 * 2f * 4) * timeLeft;
                                yPos = m_GameObject.transform.position.y - (68 * 2f * 4) * timeLeft;
                                m_GameObject.transform.position = new UnityEngine.Vector3(xPos, yPos, GetZPosition(yPos));
                                break;
                            // left
                            case GameDefines.INPUT_DIR_WEST:
                                xPos = m_GameObject.transform.position.x - (105 * 2f * 4) * timeLeft;
                                m_GameObject.transform.position = new UnityEngine.Vector3(xPos, m_GameObject.transform.position.y, GetZPosition(m_GameObject.transform.position.y));
                                break;
                            // up left
                            case GameDefines.INPUT_DIR_NORTH_WEST:
                                xPos = m_GameObject.transform.position.x - (84 * 2f * 4) * timeLeft;
                                yPos = m_GameObject.transform.position.y + (68 * 2f * 4) * timeLeft;
                                m_GameObject.transform.position = new UnityEngine.Vector3(xPos, yPos, GetZPosition(yPos));
                                break;
                        }
                    }
                    else
                    {
                        // Flight ends once 0.8 s have passed; CanMove can then return true again.
                        m_IsFlying = false;
                        m_StartedThrowingTime = 0;
                    }
                }
                break;
            case DYINGSTATE_DYING:
                if (UnityEngine.Time.time - m_DyingStartTime > 1.5f)
                {
                    // A dead player is parked far outside the arena at −10000 on every axis.
                    m_DyingState = DYINGSTATE_DEAD;
                    m_GameObject.transform.position = new UnityEngine.Vector3(-10000, -10000, -10000);
                }
                else
                {
                    float done = GetDyingPercentageDone();
                    // The player is parented to the murderer, so interpolating the local position
                    // to zero pulls it onto the murderer. Halfway through, a start offset of (40,
                    // −20) becomes (20, −10).
                    UnityEngine.Vector2 temp = UnityEngine.Vector2.Lerp(m_DyingLocalPosition, UnityEngine.Vector2.zero, done);
                    m_GameObject.transform.localPosition = new UnityEngine.Vector3(temp.x, temp.y, 0.0f);
                    // z is recomputed from the world y after the local move, keeping depth
                    // consistent with the other moving objects.
                    m_GameObject.transform.position = new UnityEngine.Vector3(m_GameObject.transform.position.x, m_GameObject.transform.position.y, GetZPosition(m_GameObject.transform.position.y));
                }
                break;
            case DYINGSTATE_DEAD:
                break;
        }
        // Rendering runs in every dying state, dead included.
        m_Renderer.RenderPlayerState();
    }
    /// <summary>
    /// 0 while alive, 1 once dead, otherwise the elapsed fraction of the 1.5 s sequence; 0.75 s
    /// into dying gives 0.5.
    /// </summary>
    public float GetDyingPercentageDone()
    {
        if (m_DyingState == DYINGSTATE_ALIVE)
        {
            return 0;
        }
        else if (m_DyingState == DYINGSTATE_DEAD)
        {
            return 1;
        }
        else
        {
            return (UnityEngine.Time.time - m_DyingStartTime) / 1.5f;
        }
    }
    /// <summary>
    /// A living player reports the current time, so it compares as later than any player who is
    /// already dying or dead.
    /// </summary>
    public float GetTimeOfDeath()
    {
        if (m_DyingState == DYINGSTATE_ALIVE)
        {
            return UnityEngine.Time.time;
        }
        return m_DyingStartTime;
    }
    public void SetPlayertype(int newPlayertype)
    {
        m_PlayerType = newPlayertype;
    }
    public bool IsLocalPlayer()
    {
        return ((m_PlayerType == IngameConstants.PLAYERTYPE_LOCAL) || (m_PlayerType == IngameConstants.PLAYERTYPE_LOCAL2) || (m_PlayerType == IngameConstants.PLAYERTYPE_LOCAL3) || (m_PlayerType == IngameConstants.PLAYERTYPE_LOCAL4));
    }
    public void SetInputtype(int newInputtype)
    {
        m_InputType = newInputtype;
    }
    public void SetCharacter(int newCharacter)
    {
		m_Character = newCharacter;
    }
    public UnityEngine.GameObject GetAccordingGameObject()
    {
        return m_GameObject;
    }
    /// <summary>
    /// m_Character must be set first, because the circle child is looked up by name: character 0
    /// looks for "IngamePlayer1Circle".
    /// </summary>
    public void SetAccordingGameObjects(UnityEngine.GameObject accGameObject)
    {
        m_GameObject = accGameObject;
        m_CircleGameObject = m_GameObject.transform.FindChild("IngamePlayer" + (GetCharacter() + 1) + "Circle").gameObject;
        m_Renderer.FindPlayerSprite();
        // recreate AI
        if ((m_PlayerType == IngameConstants.PLAYERTYPE_COMPUTER) || (m_PlayerType == IngameConstants.PLAYERTYPE_COMPUTER_2) || (m_PlayerType == IngameConstants.PLAYERTYPE_COMPUTER_3))
        {
            m_AI = null;
            m_AI = new IngamePlayerAI(this);
        }
    }

    public IngamePlayerAI GetAI()
    {
        return m_AI;
    }

    public int GetCharacter()
    {
        return m_Character;
    }

    /// <summary>
    /// Stun and bait do not block movement here; freeze, carrying, being carried, flying and being
    /// burned to ashes do.
    /// </summary>
    public bool CanMove()
    {
        return (!m_IsFreezed && !IsCarryingSomeone() && !IsCarried() && !IsFlying() && !IsBurnedToAshes());
    }
    public int GetWeaponState()
    {
        return m_CurrentWeaponState;
    }

    public bool HasNoWeapon()
    {
        return (m_CurrentWeaponState == GlobalDefines.WEAPON_NOWEAPON);
    }

    /// <summary>
    /// Stricter than CanCollectGivenWeapon: this requires empty hands.
    /// </summary>
    public bool CanCollectWeapon()
    {
        return (HasNoWeapon() && !m_IsFreezed && !IsBurnedToAshes());
    }
    /// <summary>
    /// With empty hands any item is allowed. Torch, monster and laser are allowed over any weapon.
    /// The three ammo weapons are allowed only when they match the held one, so holding the assault
    /// rifle refuses the stungun, and super strength is refused whenever something is held.
    /// </summary>
    public bool CanCollectGivenWeapon(int itemType)
    {
        if (m_IsFreezed || IsBurnedToAshes())
        {
            return false;
        }
        else if (HasNoWeapon())
        {
            return true;
        }
        else
        {
            switch(itemType)
            {
                // special items
                case GlobalDefines.WEAPON_TORCH:
                case GlobalDefines.WEAPON_MONSTER:
                case GlobalDefines.WEAPON_LASER:
                    return true;
                case GlobalDefines.WEAPON_ASSAULTRIFLE:
                case GlobalDefines.WEAPON_STUNGUN:
                case GlobalDefines.WEAPON_BAIT:
                    return (itemType == m_CurrentWeaponState);
            }
        }

        return false;
    }

    /// <summary>
    /// Laser and torch leave the weapon state as it is and trigger an immediate IngameLogic action;
    /// super strength adds no ammo.
    /// </summary>
    public void CollectWeapon(int newWeapon)
    {
        // sound
        SoundManager.Instance.FireSound("powerup pickup");
        // The per-character sound name uses character + 1, so character 0 plays "p1 powerup".
        SoundManager.Instance.FireSound("p" + (GetCharacter() + 1) + " powerup");

        switch (newWeapon)
        {
            case GlobalDefines.WEAPON_BAIT:
                m_CurrentWeaponState = GlobalDefines.WEAPON_BAIT;
                m_NumberOfBulletsLeft += 6;
                break;
            case GlobalDefines.WEAPON_ASSAULTRIFLE:
                m_CurrentWeaponState = GlobalDefines.WEAPON_ASSAULTRIFLE;
                m_NumberOfBulletsLeft += 24;
                break;
            case GlobalDefines.WEAPON_LASER:
                IngameLogic.Instance.StartLaserBeam(GetCharacter());
                // sound
                SoundManager.Instance.FireSound("the laser aim");
                break;
            case GlobalDefines.WEAPON_MONSTER:
                m_CurrentWeaponState = GlobalDefines.WEAPON_MONSTER;
                // sound
                SoundManager.Instance.FireSound("monster potion transform");
                // remove negative status
                Unfreeze();
                Unbait();
                break;
            case GlobalDefines.WEAPON_STUNGUN:
                m_CurrentWeaponState = GlobalDefines.WEAPON_STUNGUN;
                m_NumberOfBulletsLeft += 3;
                break;
            case GlobalDefines.WEAPON_SUPERSTRENGTH:
                m_CurrentWeaponState = GlobalDefines.WEAPON_SUPERSTRENGTH;
                break;
            case GlobalDefines.WEAPON_TORCH:
                IngameLogic.Instance.DoTorchHit(GetCharacter());
                break;
        }
    }

    public void DecreaseNumberOfBullets()
    {
        m_LastShotTime = UnityEngine.Time.time;
        m_NumberOfBulletsLeft--;
        // The weapon is dropped only when the count reaches exactly 0.
        if (m_NumberOfBulletsLeft == 0)
        {
            m_CurrentWeaponState = GlobalDefines.WEAPON_NOWEAPON;
        }
    }

    public int GetCurrentNumberOfBullets()
    {
        return m_NumberOfBulletsLeft;
    }

    /// <summary>
    /// Strictly more than 0.25 s must pass after the last shot before the next shot counts as
    /// reloaded.
    /// </summary>
    public bool HasReloaded()
    {
        return (UnityEngine.Time.time - m_LastShotTime > 0.25f);
    }
    public void Reload()
    {
        // Setting the stamp to 0 ends the cooldown at once, provided Time.time is past 0.25.
        m_LastShotTime = 0;
    }

    public bool CanThrow()
    {
        return (m_SuperStrengthActionWasReleased);
    }
    public void ReleasedActionButton()
    {
        m_SuperStrengthActionWasReleased = true;
    }

    /// <summary>
    /// Frozen or baited players report false; stunned or torched players can still be hit.
    /// </summary>
    public bool CanBeHitByBullet()
    {
        return (!m_IsFreezed && !m_IsBaited);
    }

    public bool IsCarryingSomeone()
    {
        // Both conditions are needed: the carry flag counts only while super strength is still the
        // held weapon.
        return (IsSuperStrength() && m_SuperStrengthCarryingSomeone);
    }

    // events
    public void YouAreHitByWeapon(int weapon)
    {
        switch (weapon)
        {
            // assault rifle
            case GlobalDefines.WEAPON_ASSAULTRIFLE:
                m_WasFreezedTime = UnityEngine.Time.time;
                m_IsFreezed = true;
                break;
            // bait
            case GlobalDefines.WEAPON_BAIT:
                m_WasBaitedTime = UnityEngine.Time.time;
                m_IsBaited = true;
                break;
            // stungun
            case GlobalDefines.WEAPON_STUNGUN:
                m_WasStunnedTime = UnityEngine.Time.time;
                m_IsStunned = true;
                break;
            // torch
            case GlobalDefines.WEAPON_TORCH:
                m_WasTorchedTime = UnityEngine.Time.time;
                m_IsTorched = true;
                break;
            // laser
            case GlobalDefines.WEAPON_LASER:
                m_WasBurnedTime = UnityEngine.Time.time;
                m_IsBurnedToAshes = true;
                m_CurrentWeaponState = GlobalDefines.WEAPON_NOWEAPON;
                break;
        }
    }
    public void YouArePickedUp()
    {
        // While this flag is set, CanMove returns false.
        m_IsCarried = true;
        m_WasCarriedTime = UnityEngine.Time.time;
    }
    public void Unfreeze()
    {
        // Nothing happens when the player is not frozen, so StartKill and CollectWeapon can call
        // this unconditionally without deleting a bullet-hit effect twice.
        if (m_IsFreezed)
        {
            m_IsFreezed = false;
            IngameLogic.Instance.DeleteBulletHit(m_GameObject, GlobalDefines.WEAPON_ASSAULTRIFLE);
        }
    }
    public void Unbait()
    {
        if (m_IsBaited)
        {
            m_IsBaited = false;
            IngameLogic.Instance.DeleteBulletHit(m_GameObject, GlobalDefines.WEAPON_BAIT);
        }
    }
    public void Unstun()
    {
        if (m_IsStunned)
        {
            m_IsStunned = false;
            // only player can see this animation, because others won't be able to move
            if (IsLocalPlayer())
            {
                IngameLogic.Instance.DeleteBulletHit(m_GameObject, GlobalDefines.WEAPON_STUNGUN);
            }
        }
    }
    public void YouAreThrownAway(int direction)
    {
        // Only a carried player starts flying; for anyone else the call does nothing.
        if (m_IsCarried)
        {
            m_IsCarried = false;
            m_IsFlying = true;
            m_StartedThrowingTime = UnityEngine.Time.time;
        }
    }
    
    public bool IsFlying()
    {
        return m_IsFlying;
    }

    public void ThrowVictimAway()
    {
        m_SuperStrengthCarryingSomeone = false;
        m_SuperStrengthCarryingSinceTime = 0;
        // Super strength is used up by a single throw.
        m_CurrentWeaponState = GlobalDefines.WEAPON_NOWEAPON;
        // SOUND
        SoundManager.Instance.FireSound("super strength throw");
        // The victim index is read before it is reset to −1 on the next line.
        IngameLogic.Instance.GetPlayer(m_SuperStrengthCarryingPlayer).YouAreThrownAway(m_Direction);
        m_SuperStrengthCarryingPlayer = -1;
    }

    public int GetSuperStrengthCarriedPlayer()
    {
        return m_SuperStrengthCarryingPlayer;
    }

    public void Untorch()
    {
        if (m_IsTorched)
        {
            m_IsTorched = false;
            // Only a local player drops the torch references and deletes the hit effect; on other
            // players only the flag is cleared.
            if (IsLocalPlayer())
            {
                DisconnectTorchedObject();
                IngameLogic.Instance.DeleteBulletHit(m_GameObject, GlobalDefines.WEAPON_TORCH);
            }
        }
    }
    public void ConnectTorchedObject()
    {
        if (IsLocalPlayer())
        {
            // Looks up the "Torched" child and, beneath it, the tk2dSprite on
            // "Weapon_TorchSprite".
            m_TorchedGameObject = m_GameObject.transform.FindChild("Torched").gameObject;
            m_TorchedGameObjectTorchSprite = m_TorchedGameObject.transform.FindChild("Weapon_TorchSprite").gameObject.GetComponent<tk2dSprite>();
            m_TorchedGameObjectConnected = true;
        }
    }
    public void DisconnectTorchedObject()
    {
        if (IsLocalPlayer())
        {
            m_TorchedGameObjectConnected = false;
            m_TorchedGameObjectTorchSprite = null;
            m_TorchedGameObject = null;
        }
    }
    public bool HasTorchedGameObject()
    {
        return m_TorchedGameObjectConnected;
    }
    public UnityEngine.GameObject GetTorchedGameObject()
    {
        return m_TorchedGameObject;
    }
    public tk2dSprite GetTorchedGameObjectTorchSprite()
    {
        return m_TorchedGameObjectTorchSprite;
    }
    public void SetDirection(int newDirection)
    {
        m_Direction = newDirection;
    }
    public int GetDirection()
    {
        return m_Direction;
    }
    public void SetMoving(bool moving)
    {
        m_Moving = moving;
    }
    public bool IsMoving()
    {
        return m_Moving;
    }
    public int GetInputType()
    {
        return m_InputType;
    }
    /// <summary>
    /// All four status effects are cleared first so their bullet-hit effects are removed. Setting
    /// the parent keeps the world position in Unity, so the local position read afterwards is the
    /// offset from the murderer, and that offset is what Update interpolates to zero.
    /// </summary>
    public void StartKill(UnityEngine.GameObject murderer)
    {
        Unfreeze();
        Unbait();
        Unstun();
        Untorch();
        m_DyingState = DYINGSTATE_DYING;
        m_DyingStartTime = UnityEngine.Time.time;
        m_DyingMurderer = murderer;
        m_GameObject.transform.parent = murderer.transform;
        m_DyingLocalPosition = new UnityEngine.Vector2(m_GameObject.transform.localPosition.x, m_GameObject.transform.localPosition.y);
        SoundManager.Instance.FireSound("death");
        SoundManager.Instance.FireSound("p" + (GetCharacter() + 1) + " death");
    }
    public void StartSkipKill(float skipDyingTime)
    {
        // No animation, reparenting or status clearing happens here; the given time becomes the
        // time of death that GetTimeOfDeath reports.
        m_DyingStartTime = skipDyingTime;
        m_DyingState = DYINGSTATE_DEAD;
    }
    public void YouLostTheRound()
    {
        m_WonLastRound = false;
    }
    public void YouWonTheRound()
    {
        m_RoundsWon++;
        m_WonLastRound = true;
    }
    public bool WonLastRound()
    {
        return m_WonLastRound;
    }
    public int GetNumberOfRoundsWon()
    {
        return m_RoundsWon;
    }
    public bool IsAlive()
    {
        return m_DyingState == DYINGSTATE_ALIVE;
    }
    public bool IsDying()
    {
        return m_DyingState == DYINGSTATE_DYING;
    }
    public bool IsBaited()
    {
        return m_IsBaited;
    }
    public bool IsStunned()
    {
        return m_IsStunned;
    }
    public bool IsTorched()
    {
        return m_IsTorched;
    }
    public bool IsBurnedToAshes()
    {
        return m_IsBurnedToAshes;
    }
    public bool IsMonster()
    {
        return m_CurrentWeaponState == GlobalDefines.WEAPON_MONSTER;
    }
    public bool IsCarried()
    {
        return m_IsCarried;
    }
    public bool IsSuperStrength()
    {
        return m_CurrentWeaponState == GlobalDefines.WEAPON_SUPERSTRENGTH;
    }

    public void YouHaveEatenOne()
    {
        m_MonsterEatingCounter++;
    }

    public void YouHavePickedUpOne(int playerPickedUp)
    {
        // Starts the 4 s carry timer that Update enforces and blocks throwing until the action
        // button is released.
        m_SuperStrengthCarryingSomeone = true;
        m_SuperStrengthCarryingPlayer = playerPickedUp;
        m_SuperStrengthCarryingSinceTime = UnityEngine.Time.time;
        m_SuperStrengthActionWasReleased = false;
    }

    public void SaveCurrentPosition()
    {
        // Stores z too, so RewindPosition restores depth along with x and y.
        m_SavedPosition = new UnityEngine.Vector3(m_GameObject.transform.position.x, m_GameObject.transform.position.y, m_GameObject.transform.position.z);
    }
    public void RewindPosition()
    {
        m_GameObject.transform.position = m_SavedPosition;
    }
    /// <summary>
    /// Base speeds are 260 units/s vertically (32.5 × 2 × 4) and 320 horizontally; diagonals are
    /// 256 and 208. All are scaled by MonsterSlowdown, so a monster moves east at 320 × 0.4 = 128
    /// units/s. Any direction outside the eight cases does nothing.
    /// </summary>
    public void MoveTowards(int direction, float timeDelta)
    {
        float xPos = 0;
        float yPos = 0;
        switch (direction)
        {
            // up
            case GameDefines.INPUT_DIR_NORTH:
                yPos = m_GameObject.transform.position.y + (32.5f * 2 * 4) * timeDelta * MonsterSlowdown();
                m_GameObject.transform.position = new UnityEngine.Vector3(m_GameObject.transform.position.x, yPos, GetZPosition(yPos));
                break;
            // up right
            case GameDefines.INPUT_DIR_NORTH_EAST:
                xPos = m_GameObject.transform.position.x + (32 * 2f * 4) * timeDelta * MonsterSlowdown();
                yPos = m_GameObject.transform.position.y + (26 * 2f * 4) * timeDelta * MonsterSlowdown();
                m_GameObject.transform.position = new UnityEngine.Vector3(xPos, yPos, GetZPosition(yPos));
                break;
            // right
            case GameDefines.INPUT_DIR_EAST:
                xPos = m_GameObject.transform.position.x + (40 * 2f * 4) * timeDelta * MonsterSlowdown();
                m_GameObject.transform.position = new UnityEngine.Vector3(xPos, m_GameObject.transform.position.y, GetZPosition(m_GameObject.transform.position.y));
                break;
            // down right
            case GameDefines.INPUT_DIR_SOUTH_EAST:
                xPos = m_GameObject.transform.position.x + (32 * 2f * 4) * timeDelta * MonsterSlowdown();
                yPos = m_GameObject.transform.position.y - (26 * 2f * 4) * timeDelta * MonsterSlowdown();
                m_GameObject.transform.position = new UnityEngine.Vector3(xPos, yPos, GetZPosition(yPos));
                break;
            // down
            case GameDefines.INPUT_DIR_SOUTH:
                yPos = m_GameObject.transform.position.y - (32.5f * 2 * 4) * timeDelta * MonsterSlowdown();
                m_GameObject.transform.position = new UnityEngine.Vector3(m_GameObject.transform.position.x, yPos, GetZPosition(yPos));
                break;
            // down left
            case GameDefines.INPUT_DIR_SOUTH_WEST:
                xPos = m_GameObject.transform.position.x - (32 * 2f * 4) * timeDelta * MonsterSlowdown();
                yPos = m_GameObject.transform.position.y - (26 * 2f * 4) * timeDelta * MonsterSlowdown();
                m_GameObject.transform.position = new UnityEngine.Vector3(xPos, yPos, GetZPosition(yPos));
                break;
            // left
            case GameDefines.INPUT_DIR_WEST:
                xPos = m_GameObject.transform.position.x - (40 * 2f * 4) * timeDelta * MonsterSlowdown();
                m_GameObject.transform.position = new UnityEngine.Vector3(xPos, m_GameObject.transform.position.y, GetZPosition(m_GameObject.transform.position.y));
                break;
            // up left
            case GameDefines.INPUT_DIR_NORTH_WEST:
                xPos = m_GameObject.transform.position.x - (32 * 2f * 4) * timeDelta * MonsterSlowdown();
                yPos = m_GameObject.transform.position.y + (26 * 2f * 4) * timeDelta * MonsterSlowdown();
                m_GameObject.transform.position = new UnityEngine.Vector3(xPos, yPos, GetZPosition(yPos));
                break;
        }
    }
    public float MonsterSlowdown()
    {
        if(IsMonster())
        {
            return 0.4f;
        }
        else
        {
            return 1;
        }
    }
    public void Push(UnityEngine.Vector2 pushVector)
    {
        // The push is applied unscaled by frame time, and z follows the new y.
        float yPos = m_GameObject.transform.position.y + pushVector.y;
        m_GameObject.transform.position = new UnityEngine.Vector3(m_GameObject.transform.position.x + pushVector.x, yPos, GetZPosition(yPos));
    }
    /// <summary>
    /// The 2D overload derives z from y, while the 3D overload below writes the given z unchanged.
    /// </summary>
    public void ForcePosition(UnityEngine.Vector2 newPos)
    {
        m_GameObject.transform.position = new UnityEngine.Vector3(newPos.x, newPos.y, GetZPosition(newPos.y));
    }
    public void ForcePosition(UnityEngine.Vector3 newPos)
    {
        m_GameObject.transform.position = newPos;
    }
    /// <summary>
    /// Collisions are centred on the circle child rather than on the root object.
    /// </summary>
    public UnityEngine.Vector2 GetColliderCenterPos()
    {
        return new UnityEngine.Vector2(m_CircleGameObject.transform.position.x, m_CircleGameObject.transform.position.y);
    }
    private float GetZPosition(float yPos)
    {
        if (yPos <= 0)
        {
            return 0;
        }
        // y = 720 gives z = 10; any y at or below 0 gives 0.
        return (yPos / (16 * 45)) * 10;
    }
    public UnityEngine.Vector2 GetBulletCenterPos()
    {
        // Bullets are centred 52 units above the player's root position.
        return new UnityEngine.Vector2(m_GameObject.transform.position.x, m_GameObject.transform.position.y + (26 * 2f));
    }
    public UnityEngine.Vector3 GetCarriedPlayerPos()
    {
        float zPos = GetAccordingGameObject().transform.position.z;

        // The carried player is placed 82 units above the carrier. Its depth is 0.1 higher than
        // the carrier's when the carrier faces north, north-east or north-west, and 0.1 lower
        // otherwise.
        if ((GetDirection() == GameDefines.INPUT_DIR_NORTH) || (GetDirection() == GameDefines.INPUT_DIR_NORTH_EAST) || (GetDirection() == GameDefines.INPUT_DIR_NORTH_WEST))
        {
            zPos = zPos + 0.1f;
        }
        else
        {
            zPos = zPos - 0.1f;
        }

        return new UnityEngine.Vector3(GetAccordingGameObject().transform.position.x, GetAccordingGameObject().transform.position.y + (41 * 2f), zPos);
    }

    public UnityEngine.Rect CollisionRect
    {
        get
        {
            // A 60 × 20 box centred on the root position: 30 units either side horizontally and 10
            // above and below.
            return new UnityEngine.Rect(m_GameObject.transform.position.x - 15 * 2, m_GameObject.transform.position.y - 5 * 2, 30 * 2, 10 * 2);
        }
    }
    
    
}

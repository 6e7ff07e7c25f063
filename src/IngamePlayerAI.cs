/*
 * Produces simulated controller input for a computer-controlled IngamePlayer, one InputPair per
 * GetAIInput call. A new decision is made only once the current hold time has run out; between
 * decisions the AI repeats the player's current heading, and may keep pressing Action or stop for
 * one call, depending on flags set by the last decision. Each decision takes the first matching
 * case: stunned wandering, carrying, fleeing the monster, fleeing a monster player, dodging a
 * laser, using the held item, heading for an item, or random wandering. The helper queries read
 * players, the monster, lasers and the item from the IngameLogic singleton, with player slots 0 to
 * 3.
 */
using UnityEngine;

public class IngamePlayerAI {
	private const int NO_DIRECTION = 0;
	private const int FIRST_DIRECTION = 1;
	private const int LAST_DIRECTION = 8;

	private IngamePlayer m_Player;

	/// <summary>
	/// Time.time of the last decision.
	/// </summary>
	private float m_AI_LastDirChange;
	/// <summary>
	/// Seconds the last decision is held; starting at 1 means the first decision comes only once
	/// Time.time passes one second.
	/// </summary>
	private float m_AI_CurrentTimeToMoveInOneDirection;

	/// <summary>
	/// While set, every call between decisions also presses Action, so a gun keeps firing until the
	/// next decision clears it.
	/// </summary>
	private bool m_AutoFire;

	/// <summary>
	/// Set when a weapon is used, so the next call between decisions sends no direction once and
	/// the player stops after aiming.
	/// </summary>
	private bool m_StopMovingNextFrame;

	/// <summary>
	/// Time.time of the last grenade decision; WantToMakeUseOfItem waits four seconds after it.
	/// </summary>
	private float m_LastGrenadeThrown;

	/// <summary>
	/// Alternates between decisions while carrying: one decision only walks toward the monster, the
	/// next also presses Action, then it flips back.
	/// </summary>
	private bool m_WasCarryingLastTime;

	public IngamePlayerAI (IngamePlayer player) {
		m_AI_LastDirChange = 0.0f;
		m_AI_CurrentTimeToMoveInOneDirection = 1.0f;

		m_Player = player;
		m_AutoFire = false;
		m_StopMovingNextFrame = false;

		m_LastGrenadeThrown = 0.0f;

		m_WasCarryingLastTime = false;
	}

	// Call after the characters have been setup, but before the game starts
	public void SetAccordingPlayer (IngamePlayer accPlayer) {
		m_Player = accPlayer;
	}

	public IngameInputManager.InputPair GetAIInput () {
		IngameInputManager.InputPair returnInput = new IngameInputManager.InputPair ();

		// Each decision clears auto-fire and the stop flag and reseeds the hold to 0.5 to 0.8 s;
		// the branches below may overwrite that hold with their own range.
		if (Time.time - m_AI_LastDirChange > GetTimeToMoveInOneDirection()) {
			m_AutoFire = false;
			m_StopMovingNextFrame = false;
			m_AI_LastDirChange = Time.time;
			ReseedTimeToMoveInOneDirection();

			if (m_Player.IsStunned()) {
				ReseedTimeToMoveInOneDirectionStunned ();
				// 92% chance of a random direction. The int Random.Range excludes its maximum, so
				// LAST_DIRECTION+1 is needed for 8 to be possible.
				if (Random.value > 0.08f) {
					returnInput.Direction = Random.Range (FIRST_DIRECTION, LAST_DIRECTION+1);
				} else {
					returnInput.Direction = NO_DIRECTION;
				}
			} else if (m_Player.IsCarryingSomeone ()) {
				// The walk direction toward the monster is the same in both halves; only the
				// Action press differs.
				if (!m_WasCarryingLastTime) {
					ReseedTimeToMoveInOneDirectionWhileCarryingSuperStrength ();
					m_WasCarryingLastTime = true;
					returnInput.Direction = GlobalDefines.GetDirectionTowards (m_Player.GetAccordingGameObject ().transform.position, IngameLogic.Instance.GetMonster ().GetAccordingGameObject ().transform.position);
				} else {
					m_WasCarryingLastTime = false;
					returnInput.Direction = GlobalDefines.GetDirectionTowards (m_Player.GetAccordingGameObject ().transform.position, IngameLogic.Instance.GetMonster ().GetAccordingGameObject ().transform.position);
					returnInput.Action = true;
				}
			} else if (SeeingMonsterNearby () && Random.value > 0.08f) {
				returnInput.Direction = GlobalDefines.GetOppositeDirection (GlobalDefines.GetDirectionTowards (m_Player.GetAccordingGameObject ().transform.position, IngameLogic.Instance.GetMonster ().GetAccordingGameObject ().transform.position));
			} else {
				// Slot index of a monster player within sight range, or -1.
				int seeingMiniMonster = SeeingMiniMonsterNearby ();
				if (seeingMiniMonster != -1 && Random.value > 0.05f) {
					returnInput.Direction = GlobalDefines.GetOppositeDirection (
						GlobalDefines.GetDirectionTowards (m_Player.GetAccordingGameObject ().transform.position, 
					                                                  IngameLogic.Instance.GetPlayer(seeingMiniMonster).GetAccordingGameObject ().transform.position));
				} else {
					int seeingLaser = SeeingLaserNearby();
					// A laser within range is dodged with a 70% chance.
					if (seeingLaser != -1 && Random.value > 0.3f) {
						returnInput.Direction = GlobalDefines.GetOppositeDirection(
							GlobalDefines.GetDirectionTowards(m_Player.GetAccordingGameObject().transform.position, 
						                                         IngameLogic.Instance.GetLaser(seeingLaser).transform.position));
					} else if (HavingAnItem () && WantToMakeUseOfItem ()) {
						switch (m_Player.GetWeaponState ()) {
						case IngamePlayer.WEAPON_STATE_GUN:
						case IngamePlayer.WEAPON_STATE_REFILL_GUN:
						case IngamePlayer.WEAPON_STATE_SHOTGUN:
						case IngamePlayer.WEAPON_STATE_FRAGILE_SHOTGUN:
							// Guns get a short hold; Action is pressed now and by auto-fire on
							// every call until the next decision, while the stop flag halts
							// movement on the next call so the player fires in place.
							ReseedTimeToMoveInOneDirectionWhileShootingGun (); 
							Vector2 shootAt = GetPlayerPositionToShootAt ();
							returnInput.Direction = GlobalDefines.GetDirectionTowards (m_Player.GetAccordingGameObject ().transform.position, shootAt);
							returnInput.Action = true;
							m_AutoFire = true;
							m_StopMovingNextFrame = true;
							break;
						case IngamePlayer.WEAPON_STATE_GRENADE:
							ReseedTimeToMoveInOneDirectionWhileThrowingGrenade ();
							Vector2 grenadeAt = GetPlayerPositionToThrowGrenadeAt ();
							returnInput.Direction = GlobalDefines.GetDirectionTowards (m_Player.GetAccordingGameObject ().transform.position, grenadeAt);
							returnInput.Action = true;
							// Grenades press Action only once, with no auto-fire, and stamp the
							// throw time for the four-second wait.
							m_StopMovingNextFrame = true;
							m_LastGrenadeThrown = Time.time;
							break;
						case IngamePlayer.WEAPON_STATE_MONSTER:
							ReseedTimeToMoveInOneDirectionWhileBeingAMonster ();
							Vector2 eatAt = GetNearestPlayerPosToEat ();
							// As the monster the AI just chases the nearest player without
							// pressing Action.
							returnInput.Direction = GlobalDefines.GetDirectionTowards (m_Player.GetAccordingGameObject ().transform.position, eatAt);
							break;
						case IngamePlayer.WEAPON_STATE_SUPERSTRENGTH:
							ReseedTimeToMoveInOneDirectionWhileBeingSuperStrength ();
							// Action is pressed only while not yet carrying; once carrying, the
							// IsCarryingSomeone branch above takes over at the next decision.
							if (!m_Player.IsCarryingSomeone ()) {
								Vector2 eatAtSuperStrength = GetNearestPlayerPosToEat ();
								returnInput.Direction = GlobalDefines.GetDirectionTowards (m_Player.GetAccordingGameObject ().transform.position, eatAtSuperStrength);
								returnInput.Action = true;
							}
							break;
						default:
							break;
						}
					} else if (TryToGetAnItem ()) {
						returnInput.Direction = GlobalDefines.GetDirectionTowards (m_Player.GetAccordingGameObject ().transform.position, 
						                                                         IngameLogic.Instance.GetItem ().GetAccordingGameObject ().transform.position);
					} else {
						// Wandering: about 35% of decisions leave Direction unset, 58.5% (0.65
						// times 0.9) pick a random direction and 6.5% set NO_DIRECTION.
						if (Random.value > 0.35f) {
							if (Random.value > 0.1f) {
								returnInput.Direction = Random.Range (FIRST_DIRECTION, LAST_DIRECTION+1);
							} else {
								returnInput.Direction = NO_DIRECTION;
							}

						}
					}
				}
			}
		} else {
			// Between decisions the current heading is repeated, or no direction if the player
			// stands still.
			if (m_Player.IsMoving ()) {
				returnInput.Direction = m_Player.GetDirection ();
			} else {
				returnInput.Direction = NO_DIRECTION;
			}

			if (m_AutoFire) {
				returnInput.Action = true;
			}

			// The stop flag is consumed here and overrides the direction once, while an auto-fire
			// Action press on the same call is kept.
			if (m_StopMovingNextFrame) {
				m_StopMovingNextFrame = false;
				returnInput.Direction = NO_DIRECTION;
			}
		}
		return returnInput;
	}

	/// <summary>
	/// When torched the grenade goes to a free position from IngameLogic; otherwise it goes to the
	/// nearest other player, found with a very large range.
	/// </summary>
	private Vector2 GetPlayerPositionToThrowGrenadeAt () {
		if (m_Player.IsTorched ()) {
			return IngameLogic.Instance.GetFreePosition ();
		}
		int playerIndex = SeeingPlayerNearby(10000.0f);
		return new Vector2 (IngameLogic.Instance.GetPlayer (playerIndex).GetAccordingGameObject ().transform.position.x,
		                    IngameLogic.Instance.GetPlayer (playerIndex).GetAccordingGameObject ().transform.position.y);
	}

	/// <summary>
	/// Picks a random rank among alive players, moves it off this player's own rank, then walks the
	/// slots to turn that rank into a player. Example: three alive, ownNr 2, roll 2 gives rank 1,
	/// the second alive slot.
	/// </summary>
	private Vector2 GetPlayerPositionToShootAt () {
		if (m_Player.IsTorched ()) {
			return IngameLogic.Instance.GetFreePosition ();
		}
		// will return a position the AI wants to shoot the gun at
		int playerNr = Random.Range (0, IngameLogic.Instance.GetNumberOfPlayersAlive());
		// This player's own place among the alive players, in the order the loop below counts them.
		int ownNr = 0;
		// Counting stops at this player's own slot, so ownNr is the number of alive players in
		// lower slots.
		for (int i = 0; IngameLogic.Instance.GetPlayer (i).GetCharacter () != m_Player.GetCharacter (); i++) {
			if (IngameLogic.Instance.GetPlayer (i).IsAlive ())
				ownNr++;
		}
		// The own rank is shifted one down, or up from rank 0; shifting up can leave a rank equal
		// to the alive count, which no slot matches.
		if (playerNr == ownNr) {
			if (playerNr > 0) {
				playerNr--;
			} else {
				playerNr++;
			}
		}

		int counter = 0;
		// Counts alive players slot by slot until the count reaches the chosen rank.
		for (int i = 0; i < 4; i++) {
			if (IngameLogic.Instance.GetPlayer(i).IsAlive()) {
				if (playerNr == counter) {
					return new Vector2 (IngameLogic.Instance.GetPlayer (i).GetAccordingGameObject ().transform.position.x,
					                   IngameLogic.Instance.GetPlayer (i).GetAccordingGameObject ().transform.position.y);
				}
				counter++;
			}
		}
		// Reached when no alive slot matches the rank, for example when this player is the only
		// one alive: roll 0 equals ownNr 0, is shifted to 1 and matches nothing.
		return new Vector2 (640, 360);
	}

	/// <summary>
	/// Both branches pick the nearest other player, ignoring any at 2000 or more. When torched the
	/// target must also be within 90; otherwise, or with no candidate, the fixed point (640, 360)
	/// is returned.
	/// </summary>
	private Vector2 GetNearestPlayerPosToEat () {
		// follow the nearest player
		if (m_Player.IsTorched ()) {
			float distance = 2000.0f;
			int playerNr = -1;
			for (int i = 0; i < 4; i++) {
				if (IngameLogic.Instance.GetPlayer (i).GetCharacter () != m_Player.GetCharacter ()) {
					if (Vector2.Distance ((Vector2)m_Player.GetAccordingGameObject ().transform.position,
					                     (Vector2)IngameLogic.Instance.GetPlayer (i).GetAccordingGameObject ().transform.position) < distance) {
						distance = Vector2.Distance ((Vector2)m_Player.GetAccordingGameObject ().transform.position,
						                             (Vector2)IngameLogic.Instance.GetPlayer (i).GetAccordingGameObject ().transform.position);
						playerNr = i;
					}
				}
			}
			if (playerNr != -1 && distance <= 90.0f) {
				return (Vector2) IngameLogic.Instance.GetPlayer (playerNr).GetAccordingGameObject ().transform.position;
			} else {
				return new Vector2 (640, 360);
			}
		} else {
			float distance = 2000.0f;
			int playerNr = -1;
			for (int i = 0; i < 4; i++) {
				if (IngameLogic.Instance.GetPlayer(i).GetCharacter() != m_Player.GetCharacter()) {
					if (Vector2.Distance((Vector2)m_Player.GetAccordingGameObject().transform.position,
					                     (Vector2)IngameLogic.Instance.GetPlayer(i).GetAccordingGameObject().transform.position) < distance) {
						distance = Vector2.Distance((Vector2)m_Player.GetAccordingGameObject().transform.position,
						                            (Vector2)IngameLogic.Instance.GetPlayer(i).GetAccordingGameObject().transform.position);
						playerNr = i;
					}
				}
			}
			if (playerNr != -1) {
				return (Vector2) IngameLogic.Instance.GetPlayer (playerNr).GetAccordingGameObject ().transform.position;
			} else {
				return new Vector2 (640, 360);
			}
		}
	}

	private bool HavingAnItem () {
		return !m_Player.HasNoWeapon ();
	}

	private bool WantToMakeUseOfItem () {
		// default is false
		bool returnVal = false;

		// The 25% skip applies only to guns and grenades; monster and superstrength pass this gate
		// every time.
		if (Random.value > 0.25f || m_Player.GetWeaponState() == IngamePlayer.WEAPON_STATE_MONSTER || m_Player.GetWeaponState () == 
		    IngamePlayer.WEAPON_STATE_SUPERSTRENGTH) {
			// 75% chance to use the item
			// for monster: always
			switch (m_Player.GetWeaponState ()) {
			case IngamePlayer.WEAPON_STATE_GUN:
			case IngamePlayer.WEAPON_STATE_REFILL_GUN:
			case IngamePlayer.WEAPON_STATE_SHOTGUN:
			case IngamePlayer.WEAPON_STATE_FRAGILE_SHOTGUN:
				// the AI always wants to use the gun
				returnVal = true;
				break;
			case IngamePlayer.WEAPON_STATE_MONSTER:
				returnVal = true;
				break;
			case IngamePlayer.WEAPON_STATE_SUPERSTRENGTH:
				// only if the player is close by
				if (SeeingPlayerNearby(240.0f) != -1) {
					returnVal = true;
				}
				break;
			case IngamePlayer.WEAPON_STATE_GRENADE:
				// only if the player is in range
				if (Time.time - m_LastGrenadeThrown > 4.0f && Random.value > 0.5f && SeeingPlayerNearby (400.0f) != -1) {
					returnVal = true;
				}
				break;
			}
		}

		return returnVal;
	}

	/// <summary>
	/// The item is approached only when one is on the map, the player holds no weapon and can
	/// collect one; it must be within 90 when torched, else 500, and an 80% roll must pass.
	/// </summary>
	private bool TryToGetAnItem () {
		if (IngameLogic.Instance.IsThereAnItemOnMap() && m_Player.HasNoWeapon() && m_Player.CanCollectWeapon()) {
			if (m_Player.IsTorched ()) {
				if (Vector2.Distance (new Vector2 (IngameLogic.Instance.GetItem ().GetAccordingGameObject ().transform.position.x,
			                                   IngameLogic.Instance.GetItem ().GetAccordingGameObject ().transform.position.y),
				                      new Vector2 (m_Player.GetAccordingGameObject ().transform.position.x,
				                                   m_Player.GetAccordingGameObject ().transform.position.y)) < 90.0f
				    && Random.value > 0.2f) {
					return true;
				}
			} else {
				if (Vector2.Distance (new Vector2 (IngameLogic.Instance.GetItem ().GetAccordingGameObject ().transform.position.x,
				                                   IngameLogic.Instance.GetItem ().GetAccordingGameObject ().transform.position.y),
				                      new Vector2 (m_Player.GetAccordingGameObject ().transform.position.x,
				                             m_Player.GetAccordingGameObject ().transform.position.y)) < 500.0f  
				    && Random.value > 0.2f) {
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Returns the first laser, in index order, that lies within 160, not necessarily the nearest
	/// one.
	/// </summary>
	private int SeeingLaserNearby () {
		for (int i = 0; i < IngameLogic.Instance.GetNumberOfLasers(); i++) {
			if (Vector2.Distance (new Vector2 (IngameLogic.Instance.GetLaser (i).transform.position.x,
			                                  IngameLogic.Instance.GetLaser (i).transform.position.y),
			                     new Vector2 (m_Player.GetAccordingGameObject ().transform.position.x,
			                            m_Player.GetAccordingGameObject ().transform.position.y)) < 160.0f) {
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// A player who is the monster never flees from monster players. Otherwise returns the first
	/// monster player within 90 when torched or 180 when not, or -1.
	/// </summary>
	private int SeeingMiniMonsterNearby () {
		if (m_Player.IsMonster ()) {
			return -1;
		}

		for (int i = 0; i < 4; i++) {
			if (IngameLogic.Instance.GetPlayer(i).IsMonster()) {
				if (m_Player.IsTorched()) {
					if (Vector2.Distance(new Vector2(IngameLogic.Instance.GetPlayer(i).GetAccordingGameObject().transform.position.x,
					                                 IngameLogic.Instance.GetPlayer(i).GetAccordingGameObject().transform.position.y),
					                     new Vector2(m_Player.GetAccordingGameObject().transform.position.x,
					            m_Player.GetAccordingGameObject().transform.position.y)) < 90.0f) {
						return i;
					}
				} else {
					if (Vector2.Distance(new Vector2(IngameLogic.Instance.GetPlayer(i).GetAccordingGameObject().transform.position.x,
					                                 IngameLogic.Instance.GetPlayer(i).GetAccordingGameObject().transform.position.y),
					                     new Vector2(m_Player.GetAccordingGameObject().transform.position.x,
					            m_Player.GetAccordingGameObject().transform.position.y)) < 180.0f) {
						return i;
					}
				}
			}
		}
		return -1;
	}

	/// <summary>
	/// Torching halves the range at which the monster is noticed, from 180 to 90.
	/// </summary>
	private bool SeeingMonsterNearby () {
		if (m_Player.IsTorched ()) {
			if(Vector2.Distance(new Vector2(IngameLogic.Instance.GetMonster().GetAccordingGameObject().transform.position.x,
			                                IngameLogic.Instance.GetMonster().GetAccordingGameObject().transform.position.y),
			                    new Vector2(m_Player.GetAccordingGameObject().transform.position.x,
			            m_Player.GetAccordingGameObject().transform.position.y)) < 90.0f) {
				return true;
			}
		} else {
			if(Vector2.Distance(new Vector2(IngameLogic.Instance.GetMonster().GetAccordingGameObject().transform.position.x,
			                                IngameLogic.Instance.GetMonster().GetAccordingGameObject().transform.position.y),
			                    new Vector2(m_Player.GetAccordingGameObject().transform.position.x,
			            m_Player.GetAccordingGameObject().transform.position.y)) < 180.0f) {
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Finds the nearest other player, then returns its slot only if strictly closer than dist.
	/// Example: nearest at 300 with dist 240 gives -1.
	/// </summary>
	private int SeeingPlayerNearby (float dist) {
		int playerIndex = -1;
		float nearestLen = 100000.0f;
		for (int i = 0; i < 4; i++) {
			if (IngameLogic.Instance.GetPlayer(i).GetCharacter() != m_Player.GetCharacter()) {
				float distance = Vector2.Distance(new Vector2(IngameLogic.Instance.GetPlayer(i).GetAccordingGameObject().transform.position.x,
				                                              IngameLogic.Instance.GetPlayer(i).GetAccordingGameObject().transform.position.y),
				                                  new Vector2(m_Player.GetAccordingGameObject().transform.position.x,
				                                              m_Player.GetAccordingGameObject().transform.position.y));
				if (distance < nearestLen) {
					nearestLen = distance;
					playerIndex = i;
				}
			}
		}
		if (nearestLen < dist) {
			return playerIndex;
		}
		return -1;
	}

	private float GetTimeToMoveInOneDirection () {
		return m_AI_CurrentTimeToMoveInOneDirection;
	}

	/// <summary>
	/// Each Reseed variant sets the hold in seconds; shorter ranges such as the grenade's 0.15 to
	/// 0.25 s make the AI decide again sooner.
	/// </summary>
	private void ReseedTimeToMoveInOneDirection () {
		m_AI_CurrentTimeToMoveInOneDirection = Random.Range (0.5f, 0.8f);
	}

	private void ReseedTimeToMoveInOneDirectionWhileShootingGun () {
		m_AI_CurrentTimeToMoveInOneDirection = Random.Range (0.25f, 0.4f);
	}

	private void ReseedTimeToMoveInOneDirectionWhileThrowingGrenade () {
		m_AI_CurrentTimeToMoveInOneDirection = Random.Range (0.15f, 0.25f);
	}

	private void ReseedTimeToMoveInOneDirectionWhileBeingAMonster () {
		m_AI_CurrentTimeToMoveInOneDirection = Random.Range (0.2f, 0.5f);
	}

	private void ReseedTimeToMoveInOneDirectionWhileBeingSuperStrength () {
		m_AI_CurrentTimeToMoveInOneDirection = Random.Range (0.2f, 0.3f);
	}

	private void ReseedTimeToMoveInOneDirectionWhileCarryingSuperStrength () {
		m_AI_CurrentTimeToMoveInOneDirection = Random.Range (0.3f, 0.6f);
	}

	private void ReseedTimeToMoveInOneDirectionStunned () {
		m_AI_CurrentTimeToMoveInOneDirection = Random.Range (0.3f, 0.6f);
	}
}

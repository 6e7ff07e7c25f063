/// <summary>
/// Collects one direction-and-action sample per player, for up to four players, from the input
/// source each player is assigned. RefreshInput asks IngameLogic for each player's input type and
/// calls the matching reader: on-screen stick, gamepad, one of four keyboard layouts, touch or AI.
/// It stores the sample in that player's list, and GetInputPair then takes it back out. Start has
/// to run first, because it allocates the lists. CreateInputForNewLevel spawns the on-screen
/// controller visuals and resets the touch smoothing state. GetInputType separately maps a build
/// platform and a player mapping slot to the input type constant players are configured with.
/// </summary>
public class IngameInputManager : UnityEngine.MonoBehaviour
{
	// CLASS VARIABLES
	private static IngameInputManager instance = null;

	// Directions as IngameLogic names them: 0 is none, 1 to 8 run clockwise from twelve o'clock.
	public const int DIRECTION_STAYING = GameDefines.INPUT_DIR_NONE;
	public const int DIRECTION_TWELVEOCLOCK = GameDefines.INPUT_DIR_NORTH;
	public const int DIRECTION_ONEOCLOCK = GameDefines.INPUT_DIR_NORTH_EAST;
	public const int DIRECTION_THREEOCLOCK = GameDefines.INPUT_DIR_EAST;
	public const int DIRECTION_FOUROCLOCK = GameDefines.INPUT_DIR_SOUTH_EAST;
	public const int DIRECTION_SIXOCLOCK = GameDefines.INPUT_DIR_SOUTH;
	public const int DIRECTION_SEVENOCLOCK = GameDefines.INPUT_DIR_SOUTH_WEST;
	public const int DIRECTION_NINEOCLOCK = GameDefines.INPUT_DIR_WEST;
	public const int DIRECTION_TENOCLOCK = GameDefines.INPUT_DIR_NORTH_WEST;

	public UnityEngine.GameObject VisualController_OnePlayer;
	public UnityEngine.GameObject VisualControllers_TwoPlayers;
	public UnityEngine.GameObject VisualControllers_TwoPlayers_Alternative;

	/// <summary>
	/// One list per player slot, indexed 0 to 3. RefreshInput leaves at most one boxed InputPair in
	/// each list, and GetInputPair removes it from the end.
	/// </summary>
	private System.Collections.ArrayList[] m_NewInputs;
	private bool m_PlayerHasDoneInputThisRound;

	/// <summary>
	/// Touch smoothing state shared across calls of GetInputPairTouchControl: the direction
	/// reported last call and a frame counter. A counter of -1 means no drag is being tracked.
	/// </summary>
	private int m_LastFrameInputDir;
	private int m_InputDirFrameCounter;

	// STRUCTURES

	public struct InputPair
	{
		/// <summary>
		/// A default InputPair (Direction 0, Action false) means no movement and no action. It is
		/// returned for unused players and unknown input types.
		/// </summary>
		public int Direction;
		public bool Action;
	}

	// CLASS FUNCTIONS	

	
	public void Start()
	{
		// Four slots, matching the four players that RefreshInput and CreateInputForNewLevel loop
		// over; 32 is only the initial capacity.
		m_NewInputs = new System.Collections.ArrayList[4];
		for(int i = 0; i < 4; i++)
			m_NewInputs[i] = new System.Collections.ArrayList (32);
		
		m_LastFrameInputDir = GameDefines.INPUT_DIR_NONE;
		m_InputDirFrameCounter = -1;
	}
	
	
	private void OnDestroy()
	{
	}
	
	
	/// <summary>
	/// Instantiates at most one visual controller per call. The flags stop a second copy when
	/// several players use VIRTUAL_CONTROLLER_01. Players on any other type, including
	/// VIRTUAL_CONTROLLER_02, are skipped, so no visual is created unless some player uses the
	/// first virtual controller.
	/// </summary>
	public void CreateInputForNewLevel()
	{
		bool createdController1Visualisation = false;
		bool createdController2Visualisation = false;
		
		m_LastFrameInputDir = GameDefines.INPUT_DIR_NONE;
		m_InputDirFrameCounter = -1;
		
		for(int i = 0; i < 4; i++)
		{
			int inputType = IngameLogic.Instance.GetPlayer(i).GetInputType();
			if(inputType != GameDefines.INPUT_TYPE_VIRTUAL_CONTROLLER_01)
				continue;
			
			// In local multiplayer the two-player prefab is used; every other mode gets the
			// one-player prefab.
			if(IngameLogic.Instance.GetCurrentGameMode() == IngameConstants.GAMEMODE_LOCAL_MULTIPLAYER)
			{
				if(!createdController2Visualisation)
				{
					UnityEngine.Object.Instantiate(VisualControllers_TwoPlayers);
					createdController2Visualisation = true;
				}
			}
			else
			{
				if(!createdController1Visualisation)                
				{
					UnityEngine.Object.Instantiate(VisualController_OnePlayer);
					createdController1Visualisation = true;
				}
			}
		}
	}
	
	
	/// <summary>
	/// Replaces rather than appends, so after each call a used player's list holds exactly one
	/// fresh sample. Lists of players whose type is INPUT_TYPE_NOT_USED are not touched and keep
	/// whatever they held.
	/// </summary>
	public void RefreshInput()
	{
		for(int i = 0; i < 4; i++)
		{
			if(IngameLogic.Instance.GetPlayer(i).GetInputType() != GameDefines.INPUT_TYPE_NOT_USED)
			{
				m_NewInputs[i].Clear();
				m_NewInputs[i].Add(CreateInputPair(i));
			}
		}
	}
	
	
	/// <summary>
	/// Dispatches on the player's input type. All four gamepad types share one reader, which
	/// receives the player id, and so do the four PlayStation types. Any type not listed falls to
	/// the default empty pair.
	/// </summary>
	private IngameInputManager.InputPair CreateInputPair(int playerId)
	{
		if(IngameLogic.Instance.GetPlayer(playerId).GetInputType() == GameDefines.INPUT_TYPE_NOT_USED)
			return new IngameInputManager.InputPair();
		
		switch (IngameLogic.Instance.GetPlayer(playerId).GetInputType())
		{
		case GameDefines.INPUT_TYPE_VIRTUAL_CONTROLLER_01:
			
			return GetInputPairVirtualController(1);
			
		case GameDefines.INPUT_TYPE_VIRTUAL_CONTROLLER_02:
			
			return GetInputPairVirtualController(2);
			
		case GameDefines.INPUT_TYPE_ARTIFICIAL_INTELLIGENCE:
			
			return GetInputPairAI(playerId);
			
		case GameDefines.INPUT_TYPE_GAMEPAD_01:
			
		case GameDefines.INPUT_TYPE_GAMEPAD_02:
			
		case GameDefines.INPUT_TYPE_GAMEPAD_03:
			
		case GameDefines.INPUT_TYPE_GAMEPAD_04:
			
			return GetInputPairOuyaController(playerId);
			
		case GameDefines.INPUT_TYPE_KEYBOARD_01:
			
			return GetInputPairKeyboard01();
			
		case GameDefines.INPUT_TYPE_KEYBOARD_02:
			
			return GetInputPairKeyboard02();
			
		case GameDefines.INPUT_TYPE_KEYBOARD_03: return GetInputPairKeyboard03();
		case GameDefines.INPUT_TYPE_KEYBOARD_04: return GetInputPairKeyboard04();
		case GameDefines.INPUT_TYPE_PLAYSTATION_A:
			
		case GameDefines.INPUT_TYPE_PLAYSTATION_B:
			
		case GameDefines.INPUT_TYPE_PLAYSTATION_C:
			
		case GameDefines.INPUT_TYPE_PLAYSTATION_D:
			
			return GetInputPairPlayStationController(playerId);
			
		case GameDefines.INPUT_TYPE_TOUCH:
			
			return GetInputPairTouchControl();
			
		default:
			
			return new InputPair();
		}
	}
	
	
	/// <summary>
	/// Reads the on-screen stick and button registered for this controller number and merges them
	/// with a keyboard layout: layout 01 for controller 1, and layout 02 otherwise. The stick's
	/// angle wins whenever it is outside the dead zone. The keyboard direction is only a fallback
	/// for a centred stick.
	/// </summary>
	private IngameInputManager.InputPair GetInputPairVirtualController(int ctrlId)
	{
		// The names are built by appending the number, so ctrlId 2 looks up "stick_player_02" and
		// "action_player_02".
		VCAnalogJoystickBase stick = VCAnalogJoystickBase.GetInstance("stick_player_0" + ctrlId);
		VCButtonBase button = VCButtonBase.GetInstance("action_player_0" + ctrlId);
		
		InputPair inputPair;
		inputPair = new InputPair();
		
		InputPair inputPairKeyboard;
		
		if(ctrlId == 1)
			inputPairKeyboard = GetInputPairKeyboard01();
		else
			inputPairKeyboard = GetInputPairKeyboard02();
		                                  
		
		// With no stick found, Direction stays at its default even if keyboard keys are held.
		if(stick != null)
		{
			// Dead zone of 0.05 on each axis. For example, AxisX 0.03 and AxisY -0.04 count as
			// centred, so the keyboard direction is used instead.
			if (stick.AxisX >= -0.05f && stick.AxisX <= 0.05f &&
				stick.AxisY >= -0.05f && stick.AxisY <= 0.05f)
			{
				if(inputPairKeyboard.Direction != GameDefines.INPUT_DIR_NONE)
					inputPair.Direction = inputPairKeyboard.Direction;
				else
					inputPair.Direction = GameDefines.INPUT_DIR_NONE;
			}
			else
			{
				inputPair.Direction = GlobalDefines.GetAngleDirection(stick.AngleDegrees);
			}
		}
		
		// The keyboard action is only merged in when the on-screen button exists; without a
		// button, Action stays false.
		if(button != null)
		{
			if (button.Pressed || inputPairKeyboard.Action)
			{
				inputPair.Action = true;
			}
		}
		
		return inputPair;
	}
	
	
	private IngameInputManager.InputPair GetInputPairAI(int playerId)
	{
		return IngameLogic.Instance.GetPlayer(playerId).GetAI().GetAIInput();
	}
	
	
	/// <summary>
	/// Reads one gamepad's left stick, falling back to the D-pad, and reports any of the A, B, X or
	/// Y face buttons as the action. The gamepad index is remapped before reading. Single-player
	/// always reads index 0; otherwise the index is playerId + 1, so player 1 in multiplayer reads
	/// pad index 2.
	/// </summary>
	private IngameInputManager.InputPair GetInputPairOuyaController(int playerId)
	{
		InputPair inputPair;
		inputPair = new InputPair();
		
		InputPair inputPairKeyboard;
		inputPairKeyboard = new InputPair();
		
		if(IngameLogic.Instance.GetCurrentGameMode() == IngameConstants.GAMEMODE_LOCAL_SINGLEPLAYER)
			playerId = 0;
		else
			playerId++;

		float Left_StickX = GamepadInput.GamePad.GetAxis(GamepadInput.GamePad.Axis.LeftStick, (GamepadInput.GamePad.Index) playerId, false).x;
		float Left_StickY = GamepadInput.GamePad.GetAxis(GamepadInput.GamePad.Axis.LeftStick, (GamepadInput.GamePad.Index) playerId, false).y;
		
		UnityEngine.Vector2 vecLeft_Stick = new UnityEngine.Vector2(Left_StickX, Left_StickY);
		
		// Dead zone of 0.3 per axis. A stick at (0.2, -0.25) counts as centred and leaves the
		// D-pad to decide. Outside it, Atan2 gives the angle in degrees: (0, 1) yields 90 and (-1,
		// 0) yields 180, which GetAngleDirection turns into a direction.
		if (vecLeft_Stick.x >= -0.3f && vecLeft_Stick.x <= 0.3f &&
		    vecLeft_Stick.y >= -0.3f && vecLeft_Stick.y <= 0.3f)
		{
			if(inputPairKeyboard.Direction != GameDefines.INPUT_DIR_NONE)
				inputPair.Direction = inputPairKeyboard.Direction;
			else
				inputPair.Direction = GameDefines.INPUT_DIR_NONE;
		}
		else
		{
			// Calculating the angle:
			inputPair.Direction = GlobalDefines.GetAngleDirection(UnityEngine.Mathf.Atan2(vecLeft_Stick.y, vecLeft_Stick.x) * 180/UnityEngine.Mathf.PI);
		}



		// DPAD HANDLING
		GamepadInput.GamepadState state = GamepadInput.GamePad.GetState( (GamepadInput.GamePad.Index) playerId, false );
		
		
		// The D-pad is only consulted when the stick gave no direction, so the stick takes
		// priority. The checks run Up, then Right, then Down, then Left. For example, Down plus
		// Right enters the Right branch and yields SOUTH_EAST.
		if (inputPair.Direction == GameDefines.INPUT_DIR_NONE) {
			if (state.Up) {
				if (state.Right) {
					inputPair.Direction = GameDefines.INPUT_DIR_NORTH_EAST;
				} else if (state.Left) {
					inputPair.Direction = GameDefines.INPUT_DIR_NORTH_WEST;
				} else {
					inputPair.Direction = GameDefines.INPUT_DIR_NORTH;
				}
			} else if (state.Right) {
				if (state.Down) {
					inputPair.Direction = GameDefines.INPUT_DIR_SOUTH_EAST;
				} else {
					inputPair.Direction = GameDefines.INPUT_DIR_EAST;
				}
			} else if (state.Down) {
				if (state.Left) {
					inputPair.Direction = GameDefines.INPUT_DIR_SOUTH_WEST;
				} else {
					inputPair.Direction = GameDefines.INPUT_DIR_SOUTH;
				}
			} else if (state.Left) {
				if (state.Up) {
					inputPair.Direction = GameDefines.INPUT_DIR_NORTH_WEST;
				} else {
					inputPair.Direction = GameDefines.INPUT_DIR_WEST;
				}
			}
		}

	
		
		// Shooting Button
		if(state.A || state.B || state.X || state.Y || inputPairKeyboard.Action)
		{
			// Any one of the four face buttons is enough to set the action.
			inputPair.Action = true;
		}
		
		return inputPair;
	}
	
	
	/// <summary>
	/// A plain cast from int to the enum, with no range check; ids outside the enum's named values
	/// give unnamed enum values.
	/// </summary>
	private OuyaSDK.OuyaPlayer GetOuyaPlayer(int id)
	{
		return (OuyaSDK.OuyaPlayer)id;
	}
	
	
	/// <summary>
	/// Arrow keys set the direction and Space or L sets the action. Keys are tested in the order
	/// Up, Right, Down, Left, and the first one held picks the branch; a perpendicular key held
	/// with it makes a diagonal. Up with Down gives NORTH, Left with Right gives EAST, and no key
	/// gives the default pair.
	/// </summary>
	private IngameInputManager.InputPair GetInputPairKeyboard01()
	{
		InputPair inputPair;
		inputPair = new InputPair();
		
		if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.Space) || UnityEngine.Input.GetKey(UnityEngine.KeyCode.L))
		{
			inputPair.Action = true;
		}
		
		if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.UpArrow))
		{
			if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.RightArrow)) inputPair.Direction = GameDefines.INPUT_DIR_NORTH_EAST;
			else if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.LeftArrow)) inputPair.Direction = GameDefines.INPUT_DIR_NORTH_WEST;
			else inputPair.Direction = GameDefines.INPUT_DIR_NORTH;
		}
		else if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.RightArrow))
		{
			if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.DownArrow)) inputPair.Direction = GameDefines.INPUT_DIR_SOUTH_EAST;
			else if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.UpArrow)) inputPair.Direction = GameDefines.INPUT_DIR_NORTH_EAST;
			else inputPair.Direction = GameDefines.INPUT_DIR_EAST;
		}
		else if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.DownArrow))
		{
			if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.LeftArrow)) inputPair.Direction = GameDefines.INPUT_DIR_SOUTH_WEST;
			else if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.RightArrow)) inputPair.Direction = GameDefines.INPUT_DIR_SOUTH_EAST;
			else inputPair.Direction = GameDefines.INPUT_DIR_SOUTH;
		}
		else if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.LeftArrow))
		{
			if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.UpArrow)) inputPair.Direction = GameDefines.INPUT_DIR_NORTH_WEST;
			else if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.DownArrow)) inputPair.Direction = GameDefines.INPUT_DIR_SOUTH_WEST;
			else inputPair.Direction = GameDefines.INPUT_DIR_WEST;
		}
		
		return inputPair;
	}
	
	
	/// <summary>
	/// The same scheme as GetInputPairKeyboard01, with W, D, S and A as up, right, down and left,
	/// and LeftShift or G as the action.
	/// </summary>
	private IngameInputManager.InputPair GetInputPairKeyboard02()
	{
		InputPair inputPair;
		inputPair = new InputPair();
		
		if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.LeftShift) || UnityEngine.Input.GetKey(UnityEngine.KeyCode.G))
		{
			inputPair.Action = true;
		}
		
		if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.W))
		{
			if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.D)) inputPair.Direction = GameDefines.INPUT_DIR_NORTH_EAST;
			else if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.A)) inputPair.Direction = GameDefines.INPUT_DIR_NORTH_WEST;
			else inputPair.Direction = GameDefines.INPUT_DIR_NORTH;
		}
		else if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.D))
		{
			if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.S)) inputPair.Direction = GameDefines.INPUT_DIR_SOUTH_EAST;
			else if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.W)) inputPair.Direction = GameDefines.INPUT_DIR_NORTH_EAST;
			else inputPair.Direction = GameDefines.INPUT_DIR_EAST;
		}
		else if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.S))
		{
			if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.A)) inputPair.Direction = GameDefines.INPUT_DIR_SOUTH_WEST;
			else if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.D)) inputPair.Direction = GameDefines.INPUT_DIR_SOUTH_EAST;
			else inputPair.Direction = GameDefines.INPUT_DIR_SOUTH;
		}
		else if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.A))
		{
			if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.W)) inputPair.Direction = GameDefines.INPUT_DIR_NORTH_WEST;
			else if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.S)) inputPair.Direction = GameDefines.INPUT_DIR_SOUTH_WEST;
			else inputPair.Direction = GameDefines.INPUT_DIR_WEST;
		}
		return inputPair;
	}
	
	
	/// <summary>
	/// The same scheme using the numeric keypad, with 8, 6, 5 and 4 as up, right, down and left (5
	/// acts as down), and KeypadEnter or Keypad0 as the action.
	/// </summary>
	private IngameInputManager.InputPair GetInputPairKeyboard03()
	{
		InputPair inputPair;
		inputPair = new InputPair();
		
		if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.KeypadEnter) || UnityEngine.Input.GetKey(UnityEngine.KeyCode.Keypad0))
		{
			inputPair.Action = true;
		}
		
		if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.Keypad8))
		{
			if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.Keypad6)) inputPair.Direction = GameDefines.INPUT_DIR_NORTH_EAST;
			else if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.Keypad4)) inputPair.Direction = GameDefines.INPUT_DIR_NORTH_WEST;
			else inputPair.Direction = GameDefines.INPUT_DIR_NORTH;
		}
		else if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.Keypad6))
		{
			if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.Keypad5)) inputPair.Direction = GameDefines.INPUT_DIR_SOUTH_EAST;
			else if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.Keypad8)) inputPair.Direction = GameDefines.INPUT_DIR_NORTH_EAST;
			else inputPair.Direction = GameDefines.INPUT_DIR_EAST;
		}
		else if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.Keypad5))
		{
			if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.Keypad4)) inputPair.Direction = GameDefines.INPUT_DIR_SOUTH_WEST;
			else if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.Keypad6)) inputPair.Direction = GameDefines.INPUT_DIR_SOUTH_EAST;
			else inputPair.Direction = GameDefines.INPUT_DIR_SOUTH;
		}
		else if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.Keypad4))
		{
			if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.Keypad8)) inputPair.Direction = GameDefines.INPUT_DIR_NORTH_WEST;
			else if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.Keypad5)) inputPair.Direction = GameDefines.INPUT_DIR_SOUTH_WEST;
			else inputPair.Direction = GameDefines.INPUT_DIR_WEST;
		}
		
		return inputPair;
	}
	
	
	/// <summary>
	/// The same scheme with U, K, J and H as up, right, down and left, and F10 or AltGr as the
	/// action.
	/// </summary>
	private IngameInputManager.InputPair GetInputPairKeyboard04()
	{
		InputPair inputPair;
		inputPair = new InputPair();
		
		if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.F10) || UnityEngine.Input.GetKey(UnityEngine.KeyCode.AltGr))
		{
			inputPair.Action = true;
		}
		
		if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.U))
		{
			if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.K)) inputPair.Direction = GameDefines.INPUT_DIR_NORTH_EAST;
			else if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.H)) inputPair.Direction = GameDefines.INPUT_DIR_NORTH_WEST;
			else inputPair.Direction = GameDefines.INPUT_DIR_NORTH;
		}
		else if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.K))
		{
			if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.J)) inputPair.Direction = GameDefines.INPUT_DIR_SOUTH_EAST;
			else if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.U)) inputPair.Direction = GameDefines.INPUT_DIR_NORTH_EAST;
			else inputPair.Direction = GameDefines.INPUT_DIR_EAST;
		}
		else if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.J))
		{
			if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.H)) inputPair.Direction = GameDefines.INPUT_DIR_SOUTH_WEST;
			else if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.K)) inputPair.Direction = GameDefines.INPUT_DIR_SOUTH_EAST;
			else inputPair.Direction = GameDefines.INPUT_DIR_SOUTH;
		}
		else if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.H))
		{
			if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.U)) inputPair.Direction = GameDefines.INPUT_DIR_NORTH_WEST;
			else if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.J)) inputPair.Direction = GameDefines.INPUT_DIR_SOUTH_WEST;
			else inputPair.Direction = GameDefines.INPUT_DIR_WEST;
		}
		
		return inputPair;
	}
	
	
	private IngameInputManager.InputPair GetInputPairPlayStationController(int playerId)
	{
		InputPair inputPair;
		inputPair = new InputPair();
		
		return inputPair;
	}
	
	
	/// <summary>
	/// Steers player 0 toward the pointer while mouse button 0 is held, and treats two or more
	/// simultaneous touches as the action with no direction. The direction is smoothed through
	/// m_LastFrameInputDir and m_InputDirFrameCounter.
	/// </summary>
	private IngameInputManager.InputPair GetInputPairTouchControl()
	{
		InputPair inputPair;
		inputPair = new InputPair();
		
		InputPair inputPairKeyboard;
		inputPairKeyboard = GetInputPairKeyboard01();
		
		if(UnityEngine.Input.touchCount < 2)
		{
			if(UnityEngine.Input.GetMouseButton(0))
			{
				UnityEngine.Vector2 vecPlayerOnePos = IngameLogic.Instance.GetPlayer(0).GetColliderCenterPos();
				UnityEngine.Vector2 vecMousePos = InputHelper.Instance.GetMouseScreenPosition();
				
				
				
				// Within 16 units of player 0's collider centre the direction stays none and
				// tracking resets. This stops jitter when the pointer sits on the player.
				if(UnityEngine.Vector2.Distance(vecPlayerOnePos, vecMousePos) > 16)
				{				
					inputPair.Direction = GlobalDefines.GetAngleDirection(GlobalDefines.Angle(vecPlayerOnePos, vecMousePos));
					// Once tracking has started, a changed direction is held off until the counter
					// reaches 10. Trace: a drag starts at counter -1 and shows N for 4 frames
					// (counter 3). Switching to NE then keeps reporting N while the counter rises.
					// At the frame where the counter would pass 9, it resets to 0 and NE is
					// accepted. After that, the next change is held off again.
					if(inputPair.Direction == m_LastFrameInputDir)
					{
						m_InputDirFrameCounter++;
					}
					else if(m_InputDirFrameCounter < 10)
					{
						m_InputDirFrameCounter++;
						
						// On the first frame of a drag the last direction is none, so the new
						// direction is reported instead of being replaced by none.
						if(m_LastFrameInputDir != GameDefines.INPUT_DIR_NONE)
							inputPair.Direction = m_LastFrameInputDir;
					}
					else
					{
						m_InputDirFrameCounter = 0;
					}
				}
				else
					m_InputDirFrameCounter = -1;
			}
			else
				m_InputDirFrameCounter = -1;
		}
		else
		{
			m_InputDirFrameCounter = -1;
			inputPair.Action = true;
		}
		
		// Stored on every path, including none, so the next call compares against what was
		// actually reported.
		m_LastFrameInputDir = inputPair.Direction;
		
		return inputPair;
	}
	
	
	
	// public FUNCTIONS
	public bool HasInputPair(int playerId)
	{
		// True only while RefreshInput has stored a sample that GetInputPair has not yet taken.
		// playerId must be 0 to 3; other values throw IndexOutOfRangeException.
		if(m_NewInputs[playerId].Count > 0)
			return true;
		
		return false;
	}
	
	
	/// <summary>
	/// Removes and returns the newest stored sample. A second call before the next RefreshInput
	/// finds the list empty and returns a default pair.
	/// </summary>
	public IngameInputManager.InputPair GetInputPair(int playerId)
	{
		if(m_NewInputs[playerId].Count == 0)
			return new IngameInputManager.InputPair();
		
		IngameInputManager.InputPair inputPair = (IngameInputManager.InputPair)m_NewInputs[playerId][m_NewInputs[playerId].Count - 1];
		m_NewInputs[playerId].RemoveAt(m_NewInputs[playerId].Count - 1);
		
		return inputPair;
	}
	
	
	/// <summary>
	/// Maps the build platform and a GameManager player mapping slot to an input type. Mobile
	/// builds use a gamepad when the matching controller is enabled and the virtual controller
	/// otherwise. Console builds give slots one to four gamepads 01 to 04, and both PC builds give
	/// them keyboards 01 to 04. The AI slots always map to INPUT_TYPE_ARTIFICIAL_INTELLIGENCE. Any
	/// platform or slot not listed leaves returnValue at 0.
	/// </summary>
	public int GetInputType(int playerType)
	{
		int returnValue = 0;
		
		switch(GameManager.Instance.CURRENT_BUILDPLATFORM)
		{
			case (int)Constants.BUILD_PLATFORM.iOS_FREE: case (int)Constants.BUILD_PLATFORM.iOS_FULL: case (int)Constants.BUILD_PLATFORM.ANDROID_FREE: case (int)Constants.BUILD_PLATFORM.ANDROID_FULL:
			
				switch(playerType)
				{
				
					case GameManager.INPUTMAPPING_PLAYERONE:
						if(GameManager.Instance.ControllerOneEnabled())
							returnValue = GameDefines.INPUT_TYPE_GAMEPAD_01;
						else
							returnValue = GameDefines.INPUT_TYPE_VIRTUAL_CONTROLLER_01;
						break;
						
					case GameManager.INPUTMAPPING_PLAYERTWO:
						if(GameManager.Instance.ControllerTwoEnabled())
							returnValue = GameDefines.INPUT_TYPE_GAMEPAD_01;
						else
							returnValue = GameDefines.INPUT_TYPE_VIRTUAL_CONTROLLER_02;
						break;
						
					case GameManager.INPUTMAPPING_AI_ONE:
					case GameManager.INPUTMAPPING_AI_TWO:
					case GameManager.INPUTMAPPING_AI_THREE:
						
						returnValue = GameDefines.INPUT_TYPE_ARTIFICIAL_INTELLIGENCE;
						break;
						
					// On mobile and PC_TWO builds, online slots get no local input.
					case GameManager.INPUTMAPPING_ONLINE_PLAYERONE:
					case GameManager.INPUTMAPPING_ONLINE_PLAYERTWO:
					case GameManager.INPUTMAPPING_ONLINE_PLAYERTHREE:
						
						returnValue = GameDefines.INPUT_TYPE_NOT_USED;
						break;
				}
				break;
			
			case (int)Constants.BUILD_PLATFORM.OUYA: case (int)Constants.BUILD_PLATFORM.GAMESTICK: case (int)Constants.BUILD_PLATFORM.AMAZON_CONSOLE: case (int)Constants.BUILD_PLATFORM.PS3:
				
				switch(playerType)
				{
					case GameManager.INPUTMAPPING_PLAYERONE:
						returnValue = GameDefines.INPUT_TYPE_GAMEPAD_01;
						break;
					
					case GameManager.INPUTMAPPING_PLAYERTWO:
						returnValue = GameDefines.INPUT_TYPE_GAMEPAD_02;
						break;
						
					case GameManager.INPUTMAPPING_PLAYERTHREE:
						returnValue = GameDefines.INPUT_TYPE_GAMEPAD_03;
						break;
					
					case GameManager.INPUTMAPPING_PLAYERFOUR:
						returnValue = GameDefines.INPUT_TYPE_GAMEPAD_04;
						break;
						
					case GameManager.INPUTMAPPING_AI_ONE:
					case GameManager.INPUTMAPPING_AI_TWO:
					case GameManager.INPUTMAPPING_AI_THREE:
						returnValue = GameDefines.INPUT_TYPE_ARTIFICIAL_INTELLIGENCE;
						break;
				}
				break;
		
			case (int)Constants.BUILD_PLATFORM.PC_ONE:
			
				switch(playerType)
				{
					case GameManager.INPUTMAPPING_PLAYERONE:
						returnValue = GameDefines.INPUT_TYPE_KEYBOARD_01;
						break;
					
					case GameManager.INPUTMAPPING_PLAYERTWO:
						returnValue = GameDefines.INPUT_TYPE_KEYBOARD_02;
						break;
					case GameManager.INPUTMAPPING_PLAYERTHREE: returnValue = GameDefines.INPUT_TYPE_KEYBOARD_03; break;
					case GameManager.INPUTMAPPING_PLAYERFOUR: returnValue = GameDefines.INPUT_TYPE_KEYBOARD_04; break;

	
					case GameManager.INPUTMAPPING_AI_ONE:
					case GameManager.INPUTMAPPING_AI_TWO:
					case GameManager.INPUTMAPPING_AI_THREE:
						returnValue = GameDefines.INPUT_TYPE_ARTIFICIAL_INTELLIGENCE;
						break;
				}
				break;		
			
			case (int)Constants.BUILD_PLATFORM.PC_TWO:
			
				UnityEngine.Debug.Log("TODO! CHECK INPUT");
				
				switch(playerType)
				{
					case GameManager.INPUTMAPPING_PLAYERONE:
						returnValue = GameDefines.INPUT_TYPE_KEYBOARD_01;
						break;
					
					case GameManager.INPUTMAPPING_PLAYERTWO:
						returnValue = GameDefines.INPUT_TYPE_KEYBOARD_02;
						break;
					case GameManager.INPUTMAPPING_PLAYERTHREE: returnValue = GameDefines.INPUT_TYPE_KEYBOARD_03; break;
					case GameManager.INPUTMAPPING_PLAYERFOUR: returnValue = GameDefines.INPUT_TYPE_KEYBOARD_04; break;
							
					case GameManager.INPUTMAPPING_AI_ONE:
					case GameManager.INPUTMAPPING_AI_TWO:
					case GameManager.INPUTMAPPING_AI_THREE:
						returnValue = GameDefines.INPUT_TYPE_ARTIFICIAL_INTELLIGENCE;
						break;
						
					case GameManager.INPUTMAPPING_ONLINE_PLAYERONE:
					case GameManager.INPUTMAPPING_ONLINE_PLAYERTWO:
					case GameManager.INPUTMAPPING_ONLINE_PLAYERTHREE:
						returnValue = GameDefines.INPUT_TYPE_NOT_USED;
						break;
				}
				break;	
			
			case GameDefines.BUILD_ANDROID_GOOGLE_PLAY_AMAZON_OUYA:
				break;
		}
		
		return returnValue;
	}
	
	
	public bool GetActionButtonHit(int inputType)
	{
		return false;
	}
	
	
	/// <summary>
	/// Lazily looks up the GameObject named "IngameLogic" and caches its IngameInputManager
	/// component. If that object is missing, Find returns null and the GetComponent call throws.
	/// </summary>
	public static IngameInputManager Instance
	{
		get
		{
			if (instance == null)
			{
				instance = UnityEngine.GameObject.Find("IngameLogic").GetComponent<IngameInputManager>();
			}
			return instance;
		}
		
	}

	
	/// <summary>
	/// Clears the static cache so a later Instance access searches the scene again instead of
	/// returning a destroyed component.
	/// </summary>
	public void OnApplicationQuit()
	{
		instance = null;
	}
	
}

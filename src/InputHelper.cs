using UnityEngine;

/// <summary>
/// Menu input from the game controllers only; callers add the keyboard themselves. A controller
/// index of 0 means any pad, 1 to 4 that pad; higher indices give false. Every query answers for
/// the frame it is asked in: buttons and stick directions count in the frame they go down. The
/// stick state is refreshed once per frame, on the first query.
/// </summary>
public class InputHelper {
	private const int MAX_CONTROLLERS = 4;
	private const float DIRECTION_THRESHOLD = 0.5f;

	private const int BUTTON_ACCEPT = 0;
	private const int BUTTON_BACK = 1;
	private const int BUTTON_TOP = 3;

	private const int DIR_UP = 0;
	private const int DIR_DOWN = 1;
	private const int DIR_LEFT = 2;
	private const int DIR_RIGHT = 3;

	private static InputHelper s_Instance;

	// Indexed [controller, direction]; controller 0 is unused.
	private bool[,] m_DirHeld = new bool[MAX_CONTROLLERS + 1, 4];
	private bool[,] m_DirPressed = new bool[MAX_CONTROLLERS + 1, 4];
	private int m_LastFrame = -1;

	private bool m_SkipLatched;
	private int m_SkipFrame;

	public static InputHelper Instance {
		get {
			if (s_Instance == null) {
				s_Instance = new InputHelper();
			}
			return s_Instance;
		}
	}

	public bool ControllerButtonAccept () {
		return ControllerButtonAccept(0);
	}

	public bool ControllerButtonAccept (int controller) {
		return ButtonDown(controller, BUTTON_ACCEPT);
	}

	public bool ControllerButtonBack (int controller) {
		return ButtonDown(controller, BUTTON_BACK);
	}

	/// <summary>
	/// The top face button of any pad. IngameLogic asks from FixedUpdate, so a press stays latched
	/// until it is read, but no longer than the frame after it.
	/// </summary>
	public bool ControllerButtonSkip () {
		Refresh();
		bool skip = m_SkipLatched && Time.frameCount - m_SkipFrame <= 1;
		m_SkipLatched = false;
		return skip;
	}

	public bool ControllerButtonDirUp () {
		return DirPressed(0, DIR_UP);
	}

	public bool ControllerButtonDirUp (int controller) {
		return DirPressed(controller, DIR_UP);
	}

	public bool ControllerButtonDirDown () {
		return DirPressed(0, DIR_DOWN);
	}

	public bool ControllerButtonDirDown (int controller) {
		return DirPressed(controller, DIR_DOWN);
	}

	public bool ControllerButtonDirLeft () {
		return DirPressed(0, DIR_LEFT);
	}

	public bool ControllerButtonDirLeft (int controller) {
		return DirPressed(controller, DIR_LEFT);
	}

	public bool ControllerButtonDirRight () {
		return DirPressed(0, DIR_RIGHT);
	}

	public bool ControllerButtonDirRight (int controller) {
		return DirPressed(controller, DIR_RIGHT);
	}

	/// <summary>
	/// The pointer in the game's 1280x720 world (origin bottom left, y up).
	/// </summary>
	public Vector2 GetMouseScreenPosition () {
		Vector3 mouse = Input.mousePosition;
		return new Vector2(mouse.x * 1280.0f / Screen.width, mouse.y * 720.0f / Screen.height);
	}

	private bool ButtonDown (int controller, int button) {
		if (controller == 0) {
			return Input.GetKeyDown(ParseKeyCode("JoystickButton" + button));
		}
		if (controller < 1 || controller > MAX_CONTROLLERS) {
			return false;
		}
		return Input.GetKeyDown(ParseKeyCode("Joystick" + controller + "Button" + button));
	}

	private static KeyCode ParseKeyCode (string name) {
		return (KeyCode)System.Enum.Parse(typeof(KeyCode), name);
	}

	private bool DirPressed (int controller, int direction) {
		Refresh();
		if (controller == 0) {
			for (int i = 1; i <= MAX_CONTROLLERS; i++) {
				if (m_DirPressed[i, direction]) {
					return true;
				}
			}
			return false;
		}
		if (controller < 1 || controller > MAX_CONTROLLERS) {
			return false;
		}
		return m_DirPressed[controller, direction];
	}

	private void Refresh () {
		int frame = Time.frameCount;
		if (frame == m_LastFrame) {
			return;
		}
		m_LastFrame = frame;

		for (int i = 1; i <= MAX_CONTROLLERS; i++) {
			float x = Input.GetAxisRaw("Joy" + i + " X");
			float y = Input.GetAxisRaw("Joy" + i + " Y");
			SetDirection(i, DIR_UP, y > DIRECTION_THRESHOLD);
			SetDirection(i, DIR_DOWN, y < -DIRECTION_THRESHOLD);
			SetDirection(i, DIR_LEFT, x < -DIRECTION_THRESHOLD);
			SetDirection(i, DIR_RIGHT, x > DIRECTION_THRESHOLD);
		}

		if (Input.GetKeyDown(ParseKeyCode("JoystickButton" + BUTTON_TOP))) {
			m_SkipLatched = true;
			m_SkipFrame = frame;
		}
	}

	private void SetDirection (int controller, int direction, bool held) {
		m_DirPressed[controller, direction] = held && !m_DirHeld[controller, direction];
		m_DirHeld[controller, direction] = held;
	}
}

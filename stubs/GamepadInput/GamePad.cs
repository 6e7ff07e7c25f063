// Stand-in for the GamepadInput wrapper (GamePad, GamepadState): reads the pads through the engine's
// Input. Buttons are KeyCode.Joystick{n}Button{m} (Index.Any reads JoystickButton{m}, any pad):
// A = 0, B = 1, X = 2, Y = 3, and the D-pad as buttons Up = 8, Down = 9, Left = 10, Right = 11.
// The left stick is the axes "Joy{n} X" and "Joy{n} Y"; Index.Any takes the pad 1-4 pushed furthest.
using System;
using UnityEngine;

namespace GamepadInput {
	public static class GamePad {
		public enum Axis {
			LeftStick
		}

		public enum Index {
			Any = 0,
			One = 1,
			Two = 2,
			Three = 3,
			Four = 4
		}

		public static Vector2 GetAxis (Axis axis, Index controlIndex, bool raw) {
			if (controlIndex != Index.Any)
				return ReadStick((int)controlIndex);
			Vector2 best = new Vector2(0f, 0f);
			for (int pad = 1; pad <= 4; ++pad) {
				Vector2 stick = ReadStick(pad);
				if (stick.x * stick.x + stick.y * stick.y > best.x * best.x + best.y * best.y)
					best = stick;
			}
			return best;
		}

		public static GamepadState GetState (Index controlIndex, bool raw) {
			int pad = (int)controlIndex;
			GamepadState state = new GamepadState();
			state.A = Button(pad, 0);
			state.B = Button(pad, 1);
			state.X = Button(pad, 2);
			state.Y = Button(pad, 3);
			state.Up = Button(pad, 8);
			state.Down = Button(pad, 9);
			state.Left = Button(pad, 10);
			state.Right = Button(pad, 11);
			return state;
		}

		static Vector2 ReadStick (int pad) {
			return new Vector2(Input.GetAxisRaw("Joy" + pad + " X"), Input.GetAxisRaw("Joy" + pad + " Y"));
		}

		static bool Button (int pad, int button) {
			string name = pad == 0 ? "JoystickButton" + button : "Joystick" + pad + "Button" + button;
			return Input.GetKey((KeyCode)Enum.Parse(typeof(KeyCode), name));
		}
	}

	public class GamepadState {
		public bool A, B, X, Y;
		public bool Up, Down, Left, Right;
	}
}

using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

// Boots the game in the stand-in engine and plays a script of input, one line a step:
//   wait N               N frames with nothing held
//   keys K1 K2 ... [xN]  hold the keys (KeyCode names; Joy1Left/Right/Up/Down for a pad's stick) for N frames, then release for one
//   click NAME           click the object of that name, then one frame
//   gui LABEL            press the GUI button with that label, then one frame
//   mouse X Y [xN]       hold the mouse button (a touch) at screen position X Y for N frames, then release for one
//   stick X Y [xN]       push player one's on-screen stick to X Y (each -1..1, y up) for N frames, then let go for one
//   action [xN]          hold player one's on-screen action button for N frames, then let go for one
//   pad NAME             plug in a pad
//   pause | resume       the app is paused or resumed, then one frame
//   show                 print the current scene
//   # ...                a comment
public static class Runner
{
	public static int Run(Options options, TextReader script, TextWriter output)
	{
		Host.Reset();
		Host.Out = output;
		UnityEngine.Random.seed = options.Seed;
		Scenes.Register(options);
		Host.LoadScene(options.StartScene == Options.SCENE_BOOT ? Scenes.BOOT : options.StartScene);

		string line;
		int number = 0;
		while ((line = script.ReadLine()) != null && !Host.QuitRequested)
		{
			number++;
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#"))
				continue;
			try
			{
				Step(line);
			}
			catch (ScriptException e)
			{
				output.WriteLine("[script] line " + number + ": " + e.Message);
				return 2;
			}
		}
		return 0;
	}

	class ScriptException : Exception
	{
		public ScriptException(string message) : base(message) { }
	}

	static void Step(string line)
	{
		string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		string rest = line.Substring(words[0].Length).Trim();
		switch (words[0])
		{
			case "wait":
				Host.Frames(words.Length > 1 ? Count(words[1]) : 1);
				break;
			case "keys":
				HoldKeys(words);
				break;
			case "click":
				GameObject target = GameObject.Find(rest);
				if (target == null)
					throw new ScriptException("no object " + rest + " to click");
				Host.Click(target);
				Host.Frame();
				break;
			case "gui":
				Host.PressGuiButton(rest);
				Host.Frame();
				break;
			case "mouse":
				if (words.Length < 3)
					throw new ScriptException("mouse needs X and Y");
				Vector3 at = new Vector3(Number(words[1]), Number(words[2]), 0f);
				Hold(words.Length > 3 ? Repeat(words[3]) : 1, held => Input.SetMouse(held, held ? at : Input.mousePosition));
				break;
			case "stick":
				if (words.Length < 3)
					throw new ScriptException("stick needs X and Y");
				VCAnalogJoystickBase stick = VCAnalogJoystickBase.GetInstance("stick_player_01");
				if (stick == null)
					throw new ScriptException("no on-screen stick");
				float x = Number(words[1]), y = Number(words[2]);
				Hold(words.Length > 3 ? Repeat(words[3]) : 1, held => stick.SetAxes(held ? x : 0f, held ? y : 0f));
				break;
			case "action":
				VCButtonBase button = VCButtonBase.GetInstance("action_player_01");
				if (button == null)
					throw new ScriptException("no on-screen button");
				Hold(words.Length > 1 ? Repeat(words[1]) : 1, button.SetPressed);
				break;
			case "pad":
				Input.PlugJoystick(rest);
				Host.Frame();
				break;
			case "pause":
			case "resume":
				Host.Pause(words[0] == "pause");
				Host.Frame();
				break;
			case "show":
				Host.Show();
				break;
			default:
				throw new ScriptException("unknown step " + words[0]);
		}
	}

	static void HoldKeys(string[] words)
	{
		List<KeyCode> keys = new List<KeyCode>();
		Dictionary<string, float> axes = new Dictionary<string, float>();
		int frames = 1;
		for (int i = 1; i < words.Length; i++)
		{
			string word = words[i];
			if (word.StartsWith("x") && i == words.Length - 1 && word.Length > 1 && char.IsDigit(word[1]))
				frames = Repeat(word);
			else if (word.StartsWith("Joy") && word.Length > 4 && char.IsDigit(word[3]))
				StickDirection(word, axes);
			else
			{
				KeyCode key;
				if (!Enum.TryParse(word, out key))
					throw new ScriptException("unknown key " + word);
				keys.Add(key);
			}
		}
		Hold(frames, held => {
			Input.SetHeld(held ? keys : new List<KeyCode>());
			foreach (KeyValuePair<string, float> axis in axes)
				Input.SetAxis(axis.Key, held ? axis.Value : 0f);
		});
	}

	// Sets what a step holds (held true) for the frames, then undoes it (false) for one more frame.
	static void Hold(int frames, Action<bool> set)
	{
		set(true);
		Host.Frames(frames);
		set(false);
		Host.Frame();
	}

	static void StickDirection(string word, Dictionary<string, float> axes)
	{
		string pad = "Joy" + word[3];
		switch (word.Substring(4))
		{
			case "Left": axes[pad + " X"] = -1f; break;
			case "Right": axes[pad + " X"] = 1f; break;
			case "Up": axes[pad + " Y"] = 1f; break;
			case "Down": axes[pad + " Y"] = -1f; break;
			default: throw new ScriptException("unknown stick direction " + word);
		}
	}

	static int Repeat(string word)
	{
		return Count(word.Substring(1));
	}

	static int Count(string word)
	{
		int n;
		if (!int.TryParse(word, out n) || n < 0)
			throw new ScriptException("not a count: " + word);
		return n;
	}

	static float Number(string word)
	{
		float f;
		if (!float.TryParse(word, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out f))
			throw new ScriptException("not a number: " + word);
		return f;
	}
}

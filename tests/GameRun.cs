using System;
using System.IO;
using UnityEngine;

// Runs the example (its boot scene, scene table and script reader) with a script, each test with a
// PlayerPrefs file of its own, and returns what the run printed.
public static class GameRun
{
	public static string NewPrefsFile()
	{
		string path = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".prefs");
		UsePrefs(path);
		return path;
	}

	public static void UsePrefs(string path)
	{
		PlayerPrefs.FilePath = path;
		PlayerPrefs.Reload();
	}

	public static string Play(string script, params string[] args)
	{
		StringWriter output = new StringWriter();
		int code = Runner.Run(Options.Parse(args), new StringReader(script), output);
		if (code != 0)
			throw new InvalidOperationException("the run ended with " + code + ":\n" + output);
		return output.ToString();
	}

	public static string PlayFresh(string script, params string[] args)
	{
		NewPrefsFile();
		return Play(script, args);
	}

	// The script step that picks the character (1 to 4) and waits out the next player's turn.
	public static string Pick(int character)
	{
		return "click Character_0" + character + "\nclick CharacterSelection_ContinueButtonSprite\nwait 75\n";
	}

	// The text the named object's text mesh shows now.
	public static string Shown(string name)
	{
		return GameObject.Find(name).GetComponent<tk2dTextMesh>().ShownText;
	}

	// What the engine prints from here on.
	public static StringWriter Listen()
	{
		StringWriter log = new StringWriter();
		Host.Out = log;
		return log;
	}
}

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
}

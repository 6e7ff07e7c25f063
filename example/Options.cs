/*
 * Turns command-line words into an Options object that starts from the field defaults, with each
 * recognised flag overwriting its field, so a repeated flag keeps the last value. An unknown flag,
 * a flag missing its value, or an unknown platform or scene throws ArgumentException, which
 * Program prints with the usage line before exiting with 2.
 */
using System;

// What Unity's inspector and the editor's play button would set: the build platform, Photon included
// or not, and the scene to start in.
public class Options
{
	public const string SCENE_BOOT = "boot";
	public const string SCENE_CONTROLLER_TEST = "ControllerTest";
	public const string SCENE_SERVICE_TEST = "ServiceTest";

	public int Platform = (int)Constants.BUILD_PLATFORM.PC_TWO;
	public bool IncludePhoton = false;
	public string StartScene = SCENE_BOOT;
	public int Seed = 1;

	public static Options Parse(string[] args)
	{
		Options options = new Options();
		for (int i = 0; i < args.Length; i++)
		{
			switch (args[i])
			{
				case "--platform":
					options.Platform = int.Parse(Next(args, ref i));
					// IsDefined checks the number against the values of BUILD_PLATFORM, so
					// --platform 300 passes as OUYA but 301 throws.
					if (!Enum.IsDefined(typeof(Constants.BUILD_PLATFORM), options.Platform))
						throw new ArgumentException("unknown platform " + options.Platform);
					break;
				case "--photon":
					options.IncludePhoton = true;
					break;
				case "--scene":
					options.StartScene = Next(args, ref i);
					if (options.StartScene != SCENE_BOOT && options.StartScene != SCENE_CONTROLLER_TEST && options.StartScene != SCENE_SERVICE_TEST)
						throw new ArgumentException("unknown scene " + options.StartScene);
					break;
				case "--seed":
					options.Seed = int.Parse(Next(args, ref i));
					break;
				default:
					throw new ArgumentException("unknown option " + args[i]);
			}
		}
		return options;
	}

	static string Next(string[] args, ref int i)
	{
		if (i + 1 >= args.Length)
			throw new ArgumentException(args[i] + " needs a value");
		// The pre-increment moves i onto the value, so the caller's loop skips over it. For --seed
		// 7, i goes from 0 to 1 here, and the loop's i++ then lands on 2.
		return args[++i];
	}
}

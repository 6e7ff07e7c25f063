using System;

// Starts the game in the stand-in engine: dotnet run --project example -- [options] < script
public static class Program
{
	public static int Main(string[] args)
	{
		Options options;
		try
		{
			options = Options.Parse(args);
		}
		catch (ArgumentException e)
		{
			Console.Error.WriteLine(e.Message);
			Console.Error.WriteLine("usage: Example [--platform N] [--photon] [--scene boot|ControllerTest|ServiceTest] [--seed N] < script");
			return 2;
		}
		return Runner.Run(options, Console.In, Console.Out);
	}
}

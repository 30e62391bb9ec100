using System;

/// <summary>
/// The start: loads the scene named on the command line (City_Theme by default) and runs the
/// commands read from standard input. The game's log goes to standard error.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		Host.Start(args.Length > 0 ? args[0] : "City_Theme");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Console.Write(Host.Run(line));
		}
		return 0;
	}
}

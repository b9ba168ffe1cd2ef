// Starts the game on a data folder (./save by default) and runs the commands read from standard input.
using System;

public static class Program
{
	public static void Main(string[] args)
	{
		Host.Start(args.Length > 0 ? args[0] : "save");
		string line;
		while ((line = Console.ReadLine()) != null) Host.Run(line);
	}
}

// The start: runs the game with commands from FILE or standard input (see README).
using System;
using System.IO;

public static class Program
{
	public static int Main(string[] args)
	{
		bool debugInfo = args.Length > 0 && args[0] == "--debug-info";
		if (debugInfo) args = args[1..];
		TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
		Game game = new Game(Console.Out) { debugInfo = debugInfo };
		game.Start();
		string line;
		while (!game.Ended && (line = input.ReadLine()) != null)
			game.Run(line);
		if (!game.Ended) game.Quit();
		return 0;
	}
}

// Yatzy without Unity: runs the game on the engine stand-in, reading typed commands from standard input
// (wait S, click "Label" | X Y | @Name, down, up, key NAME, hold NAME S, type TEXT, scroll DX DY,
// size W H, seed N, screen, quit). At the end of input the program quits.
using System;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Host.Start();
		string line;
		while (!Engine.hasQuit && (line = Console.ReadLine()) != null)
			Console.Write(Host.Run(line));
		if (!Engine.hasQuit) Host.Run("quit");
	}
}

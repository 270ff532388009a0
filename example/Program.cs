using System;

/// <summary>
/// Starts the game and plays it from the commands typed on standard input.
/// </summary>
public static class Program
{
	public static void Main()
	{
		GameHost.Start();
		GameHost.Run(Console.In);
	}
}

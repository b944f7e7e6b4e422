using System;
using UnityEngine;

/// <summary>
/// Loads the main menu and reads commands from standard input, one a line, until the input ends
/// or the game quits.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Host.Start();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			Host.Execute(line);
		}
	}
}

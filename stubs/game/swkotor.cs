// Stand-in for the game, swkotor.exe, which cannot be had: it prints the screen mode that it
// reads from the swkotor.ini in its own folder, then exits.
using System;
using System.IO;

static class Game
{
	static void Main()
	{
		string ini = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "swkotor.ini");
		foreach (string line in File.ReadAllLines(ini))
		{
			string key = line.Split('=')[0].Trim();
			if (key == "Width" || key == "Height" || key == "RefreshRate" || key == "FullScreen")
				Console.WriteLine(line.Trim());
		}
	}
}

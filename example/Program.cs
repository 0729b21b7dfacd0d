// Starts the game as the engine would: registers the levels, loads "StageSelect" and runs typed commands
// (tap X Y, drag X1 Y1 X2 Y2 ..., wait S, show, quit), one a line, at 30 steps a second of game time.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main (string[] args)
	{
		Application.persistentDataPath = Directory.CreateDirectory(args.Length > 0 ? args[0] : ".").FullName;
		Levels.RegisterAll();
		Application.LoadLevel("StageSelect");
		Play.Wait(0.1f);
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			float[] numbers = words.Skip(1).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out float n) ? n : float.NaN).ToArray();
			int count = numbers.Contains(float.NaN) ? -1 : numbers.Length;
			switch (words.Length > 0 ? words[0] : "")
			{
				case "tap" when count == 2: Play.Tap(numbers[0], numbers[1]); break;
				case "drag" when count >= 2 && count % 2 == 0: Play.Drag(numbers); break;
				case "wait" when count == 1: Play.Wait(numbers[0]); break;
				case "show": Play.Show(); break;
				case "quit": Application.Quit(); break;
				case "": break;
				default: Console.WriteLine("Commands: tap X Y | drag X1 Y1 X2 Y2 ... | wait S | show | quit"); break;
			}
		}
		if (!Host.quit)
		{
			Application.Quit();
		}
	}
}

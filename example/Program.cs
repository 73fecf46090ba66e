/*
 * Main builds the scene once, runs one frame, then loops over stdin lines. A line that does not
 * match tap, key or wait prints the usage and skips the display, and so does one that fails to
 * parse. quitRequested is checked before each read and again after each command.
 */
using System;
using System.Globalization;
using UnityEngine;

// The console start: builds the scene, runs frames and turns each stdin line into input,
// printing the text display after each.
public static class Program
{
	/// <summary>
	/// Uses the invariant culture, so "0.5" parses the same under any system locale.
	/// </summary>
	static float number(string s)
	{
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	public static void Main()
	{
		GameScene.Build();
		EngineHost.Frame();
		string line;
		while (!EngineHost.quitRequested && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			try
			{
				// float.Parse throws FormatException on a bad number, and Enum.Parse throws
				// ArgumentException on an unknown key name; both are caught below.
				if (words.Length == 3 && words[0] == "tap") EngineHost.Tap(number(words[1]), number(words[2]));
				else if (words.Length == 2 && words[0] == "key") EngineHost.Key(Enum.Parse<KeyCode>(words[1]));
				else if (words.Length == 2 && words[0] == "wait") EngineHost.Wait(number(words[1]));
				else
				{
					Console.WriteLine("Commands: tap X Y | key NAME | wait S");
					continue;
				}
			}
			catch (FormatException e)
			{
				Console.WriteLine(e.Message);
				continue;
			}
			catch (ArgumentException e)
			{
				Console.WriteLine(e.Message);
				continue;
			}
			// Checked again so that a command which asked to quit prints no display.
			if (EngineHost.quitRequested) break;
			Console.WriteLine("-- display --");
			Console.Write(EngineHost.Display());
		}
	}
}

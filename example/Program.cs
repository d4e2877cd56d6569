/*
 * Drives the game from standard input. It seeds the random generator when a number is given, then
 * loads the main menu with one frame. It then reads command lines until end of input, feeding
 * Input, running Engine.Frame on demand and printing the scene when asked.
 */
using System;
using UnityEngine;

/// <summary>
/// Does the host's part: loads level 0, reads typed commands, runs frames and prints the screen.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		// A non-numeric first argument makes int.Parse throw before anything runs.
		if (args.Length > 0)
			UnityEngine.Random.seed = int.Parse(args[0]);
		Levels.Register();
		Application.LoadLevel(0);
		Engine.Frame();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			// Text after # is dropped and runs of spaces collapse, so "frames 5  # wait" gives the
			// words frames and 5.
			string[] words = line.Split('#')[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			switch (words[0])
			{
				case "frames":
					// A missing or non-numeric count throws out of Main. A count of zero or less
					// runs no frames.
					for (int i = int.Parse(words[1]); i > 0; i--)
						Engine.Frame();
					break;
				case "hold":
					Input.Hold(words[1]);
					break;
				case "release":
					Input.Release(words[1]);
					break;
				case "press":
					Input.Press(words[1]);
					break;
				case "click":
					Input.Click(float.Parse(words[1]), float.Parse(words[2]));
					break;
				case "show":
					Show();
					break;
				default:
					Console.WriteLine("unknown command: " + line);
					break;
			}
		}
	}

	static void Show()
	{
		Console.WriteLine("frame " + Engine.frameCount + ", time scale " + Time.timeScale);
		foreach (string drawn in GUI.drawn)
			Console.WriteLine(drawn);
		foreach (GameObject go in Engine.objects)
		{
			if (go.guiText != null)
				Console.WriteLine(go.name + " \"" + go.guiText.text + "\" " + Shown(go.guiText.enabled));
			if (go.guiTexture != null)
				Console.WriteLine(go.name + " width " + go.guiTexture.pixelInset.width + " " + Shown(go.guiTexture.enabled));
			if (go.GetComponent<TextMesh>() != null)
				Console.WriteLine(go.name + " \"" + go.GetComponent<TextMesh>().text + "\"");
			// Positions print with at most two decimals, so 13.456 shows as 13.46 and -10 as -10.
			if (go.renderer != null || go.audio != null)
				Console.WriteLine(go.name + " at " + go.transform.position.x.ToString("0.##") + ", " + go.transform.position.y.ToString("0.##")
					+ (go.renderer != null ? ", renderer " + (go.renderer.enabled ? "on" : "off") : "")
					+ (go.audio != null ? ", audio " + (go.audio.enabled ? "on" : "off") : ""));
		}
	}

	static string Shown(bool enabled)
	{
		return enabled ? "shown" : "hidden";
	}
}

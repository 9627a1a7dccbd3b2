// Starts the game as Unity would: builds the scene, drives the frames, and turns the commands typed
// on standard input into clicks and waits, one a line, until the input ends.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static void Main()
	{
		Scene.Build();
		Host.Advance(0.1f);
		string line;
		while ((line = Console.ReadLine()) != null)
			Command(line);
	}

	/// <summary>
	/// click NAME: the active object's Button, else its OnMouseUpAsButton, then one frame.
	/// wait SECONDS: frames for that much time. show: every active Text as name: text.
	/// </summary>
	public static void Command(string line)
	{
		var words = line.Trim().Split(' ', 2);
		switch (words[0]) {
		case "click":
			var target = GameObject.Find(words.Length > 1 ? words[1] : string.Empty);
			if (target == null)
				Console.WriteLine("No active object named " + (words.Length > 1 ? words[1] : string.Empty));
			else if (target.GetComponent<Button>() != null)
				target.GetComponent<Button>().onClick.Invoke();
			else
				target.SendMessage("OnMouseUpAsButton");
			Host.Frame(Host.FrameTime);
			break;
		case "wait":
			Host.Advance(float.Parse(words[1], CultureInfo.InvariantCulture));
			break;
		case "show":
			foreach (var text in UnityEngine.Object.FindObjectsOfType<Text>())
				Console.WriteLine(text.name + ": " + text.text);
			break;
		case "":
			break;
		default:
			Console.WriteLine("Commands: click NAME, wait SECONDS, show");
			break;
		}
	}
}

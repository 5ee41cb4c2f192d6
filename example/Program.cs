// The program: plays Unity's part for the game's scripts. It registers the build list, loads the
// first scene (or the one named as the argument) and plays its first frame, then runs the typed
// commands, one a line.
using System;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		Scenes.Register();
		Engine.LoadNow(args.Length > 0 ? args[0] : 0);
		Engine.Frame();
		string line;
		while ((line = Console.ReadLine()) != null)
			Commands.Run(line);
	}
}

public static class Commands
{
	public static void Run(string line)
	{
		string[] words = line.Trim().Split(' ', 2);
		string argument = words.Length > 1 ? words[1].Trim() : "";
		switch (words[0])
		{
			case "frames":
				for (int i = int.Parse(argument); i > 0; i--)
					Engine.Frame();
				break;
			case "press":
				Engine.Press();
				Engine.Frame();
				break;
			case "release":
				Engine.Release();
				Engine.Frame();
				break;
			case "tap":
				Run("press");
				Run("release");
				break;
			case "click":
			case "touch":
				GameObject target = Scenes.Find(argument), bird = Scenes.Find("Bird");
				if (target == null || (bird == null && words[0] == "touch"))
					Console.WriteLine("no object " + (target == null ? argument : "Bird"));
				else if (words[0] == "click")
				{
					Engine.Click(target);
					Engine.Frame();
				}
				else
					Engine.Contact(bird, target);
				Engine.Frame();
				break;
			case "show":
				Show();
				break;
			case "":
				break;
			default:
				Console.WriteLine("commands: frames N, press, release, tap, click PATH, touch PATH, show");
				break;
		}
	}

	// The scene's name, then each active object's label text and sprite name, and where the bodies
	// (the bird) are.
	static void Show()
	{
		Console.WriteLine("[" + Application.loadedLevelName + "]" + (Time.timeScale != 1 ? " time scale " + Time.timeScale : ""));
		foreach (GameObject g in Engine.Objects)
		{
			if (!g.activeInHierarchy)
				continue;
			UILabel label = g.GetComponent<UILabel>();
			UISprite sprite = g.GetComponent<UISprite>();
			if (label != null)
				Console.WriteLine(Scenes.PathOf(g) + ": \"" + label.text + "\"");
			if (sprite != null)
				Console.WriteLine(Scenes.PathOf(g) + ": [" + sprite.spriteName + "]");
			if (g.GetComponent<Rigidbody2D>() is Rigidbody2D body)
				Console.WriteLine(Scenes.PathOf(g) + ": at " + g.transform.position + ", scale " + g.transform.localScale + ", velocity " + body.velocity);
		}
	}
}

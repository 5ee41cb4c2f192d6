using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the program as a player does: a scene from the example's build list, the typed
// commands, and what is shown, printed or stored. Each starts from an empty PlayerPrefs folder.
public abstract class Play : IDisposable
{
	readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;

	static Play() => Scenes.Register();

	protected Play()
	{
		Environment.SetEnvironmentVariable("BIRD_GAME_DATA", Path.Combine(Path.GetTempPath(), "bird-game-tests", Guid.NewGuid().ToString()));
		Time.timeScale = 1;
		AudioListener.volume = 1;
		Console.SetOut(output);
	}

	public void Dispose() => Console.SetOut(console);

	protected string Output => output.ToString();

	protected static void Start(string scene) => Engine.LoadNow(scene);

	protected static void Run(params string[] commands)
	{
		foreach (string command in commands)
			Commands.Run(command);
	}

	protected static GameObject Find(string path) => Scenes.Find(path);

	protected static bool Active(string path) => Find(path).activeInHierarchy;

	protected static T Get<T>(string path) where T : class => Find(path).GetComponent<T>();

	protected static string Text(string path) => Get<UILabel>(path).text;

	protected static Vector3 Position(string path) => Find(path).transform.position;

	protected static void NoLives(DateTime stamp)
	{
		PlayerPrefs.SetInt("Game_lifes", 0);
		PlayerPrefs.SetInt("TimeSetted", 1);
		PlayerPrefs.SetString("LIFE_UPDATE_TIME", stamp.ToString());
	}
}

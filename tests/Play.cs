using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as a new install would and plays the player's commands through the host.
/// </summary>
static class Play
{
	public const string Menu = "wait 3.1";
	public const string Vehicles = Menu + "\nclick Menu on_ply";
	public const string Levels = Vehicles + "\nclick Vehicle_Selection Select_Vehicle";
	public const string Level1 = Levels + "\nclick Level_Selection level_1_Click\nwait 3.1";
	static StringWriter log;

	public static void New(string commands)
	{
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "taxi-game-tests", Guid.NewGuid() + ".txt");
		SoundManager.instance = null;
		AudioLoad.instance = null;
		Loading.LeveltoLoad = 1;
		Console.SetOut(log = new StringWriter());
		Host.Start();
		Do(commands);
	}

	public static void Do(string commands)
	{
		foreach (string command in commands.Split('\n'))
		{
			Host.Run(command);
		}
	}

	/// <summary>
	/// What the game logged since the last call.
	/// </summary>
	public static string Log()
	{
		string text = log.ToString();
		log.GetStringBuilder().Clear();
		return text;
	}

	public static T Get<T>(string name)
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	public static bool Shown(string name)
	{
		return GameObject.Find(name) != null;
	}
}

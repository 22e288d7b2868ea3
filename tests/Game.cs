using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the start does (its scenes, its commands) on a PlayerPrefs file of the test's own.
/// </summary>
static class Game
{
	static bool registered;

	public static string Start(string prefsText = null)
	{
		if (!registered)
		{
			Scenes.RegisterAll();
			registered = true;
		}
		Host.Reset();
		Host.PlayerPrefsPath = Path.GetTempFileName();
		File.WriteAllText(Host.PlayerPrefsPath, prefsText ?? "");
		Host.LoadScene("GameLoading");
		Host.RunFrames(Program.Settle + 30);
		return Host.Dump();
	}

	/// <summary>Runs one start command and its frames; returns the text dump.</summary>
	public static string Run(string command)
	{
		Assert.Null(Program.Run(command));
		return Host.Dump();
	}
}

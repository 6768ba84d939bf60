using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the scenes as the start does and sends its clicks.</summary>
public static class Game
{
	/// <summary>A new menu after a first run: saved data gone but for RESET.</summary>
	public static mainMenu Menu()
	{
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt("RESET", 1);
		return Load(0);
	}

	public static mainMenu Load(int level)
	{
		Application.levelBuilder = Scenes.Build;
		Application.LoadLevelNow(level);
		Application.RunFrame(0.1f);
		return Scenes.menu;
	}

	/// <summary>Sends the clicks and returns what was printed.</summary>
	public static string Click(params string[] lines)
	{
		TextWriter console = Console.Out;
		StringWriter printed = new StringWriter();
		Console.SetOut(printed);
		try
		{
			foreach (string line in lines) printed.Write(Commands.Run(line));
		}
		finally
		{
			Console.SetOut(console);
		}
		return printed.ToString();
	}
}

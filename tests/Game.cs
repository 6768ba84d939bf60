using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the scenes as the start does and sends its clicks.</summary>
public static class Game
{
	/// <summary>A new run after the first: saved data gone but for RESET, the sound device at 1.</summary>
	static void Fresh()
	{
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt("RESET", 1);
		AudioController.SetGlobalVolume(1);
	}

	public static mainMenu Menu()
	{
		Fresh();
		Load(0);
		return Scenes.menu;
	}

	/// <summary>A round of that mode and card, after its first frame; a match where an id is given.</summary>
	public static gameLogic Round(int mode, int card, string match = null)
	{
		Fresh();
		gameLogic.GAMEMODE = mode;
		gameLogic.GAMECARD = card;
		if (match != null) PlayerPrefs.SetString("CurrentMatch", match);
		Load(1);
		return Scenes.round;
	}

	/// <summary>Builds the level and runs its first frame; returns what was printed.</summary>
	public static string Load(int level)
	{
		Application.levelBuilder = Scenes.Build;
		Application.LoadLevelNow(level);
		return Click("wait 0.1");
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

	/// <summary>Marks the boxes and claims bingo.</summary>
	public static string Claim(params int[] boxes)
	{
		foreach (int box in boxes) Scenes.round.setWildSpotClick(box);
		return Click("checkCardForBingo");
	}

	public static string Shown(int box)
	{
		return Commands.Centred(Scenes.tiles[box]).FindChild("Label").GetComponent<UILabel>().text;
	}

	/// <summary>Runs frames until a tile of the called column that pick allows shows the called number, and taps it.</summary>
	public static int Hit(Func<int, bool> pick)
	{
		for (int frame = 0; frame < 5000; frame++)
		{
			for (int box = 0; box < 25; box++)
			{
				rollingTiles tile = Scenes.tiles[box];
				if (box / 5 != gameLogic.LetterSet || box == 12 || tile.CORRECT || tile.wrongSelection.gameObject.activeSelf || !pick(box)) continue;
				if (Shown(box) != gameLogic.activeBall.ToString()) continue;
				Click("tap " + box);
				return box;
			}
			Application.RunFrame(0.1f);
		}
		throw new Exception("the called number never showed");
	}

	public static int[] Bonuses()
	{
		return (int[])typeof(gameLogic).GetField("bonusObject", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Scenes.round);
	}
}

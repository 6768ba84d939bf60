// The start: it does the engine's part for the scripts in src/. It builds level 0 (the menu) and
// level 1 (the round) with every field wired, runs frames and takes typed clicks, one a line,
// printing the screen after each.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// The current level's scripts. Build sets all four to null first, so the fields of the level
	/// not built stay null, and Commands skips or checks those nulls.
	/// </summary>
	public static mainMenu menu;
	public static highlightCard cards;
	public static gameLogic round;
	public static rollingTiles[] tiles;

	/// <summary>
	/// Level 0 builds the menu; any other number builds the round.
	/// </summary>
	public static void Build(int level)
	{
		menu = null;
		cards = null;
		round = null;
		tiles = null;
		if (level == 0) BuildMenu();
		else BuildRound();
	}

	/// <summary>
	/// Setting transform.parent adds the object to the parent's child list, which FindChild and
	/// child enumeration read. A null parent leaves the object at the root.
	/// </summary>
	static GameObject Child(string name, Transform parent)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent;
		return child;
	}

	/// <summary>
	/// Each component gets an object of its own, named after it, and Screen prints these names.
	/// </summary>
	static T Add<T>(string name, Transform parent = null) where T : Component, new()
	{
		return Child(name, parent).AddComponent<T>();
	}

	/// <summary>
	/// The rect starts at from, and its TweenAlpha runs from it to to. For example, mainScreen
	/// starts at 1 and fades to 0, while howToPlay starts at 0. Screen lists only rects with alpha
	/// above 0, so a new menu prints MAINmenuPANEL and mainScreen.
	/// </summary>
	static T Faded<T>(string name, float from, float to) where T : UIRect, new()
	{
		T rect = Add<T>(name);
		TweenAlpha tween = rect.gameObject.AddComponent<TweenAlpha>();
		tween.from = rect.alpha = from;
		tween.to = to;
		return rect;
	}

	static void BuildMenu()
	{
		GameObject menuObject = new GameObject("MENU");
		// Both menu scripts share the MENU object, and Commands.Click tries menu before cards.
		menu = menuObject.AddComponent<mainMenu>();
		cards = menuObject.AddComponent<highlightCard>();
		menu.MAINmenuPANEL = Faded<UIPanel>("MAINmenuPANEL", 1, 0);
		menu.mainScreen = Faded<UIWidget>("mainScreen", 1, 0);
		menu.howToPlay = Faded<UIWidget>("howToPlay", 0, 1);
		menu.gameModes = Faded<UIWidget>("gameModes", 0, 1);
		menu.cardSelect = Faded<UIWidget>("cardSelect", 0, 1);
		menu.loadingScreen = Faded<UIWidget>("loadingScreen", 0, 1);
		menu.highScores = Faded<UIWidget>("highScores", 0, 1);
		menu.loadingTExt = Faded<UITexture>("loadingText", 0, 1);
		menu.audioOn = Add<UIButton>("audioOn");
		menu.audioOff = Add<UIButton>("audioOff");
		// Needs mainMenu's THESCORES and THETIME arrays to exist with ten slots; Screen prints
		// them as rows 1 to 10.
		for (int i = 0; i < 10; i++)
		{
			menu.THESCORES[i] = Add<UILabel>("score" + i);
			menu.THETIME[i] = Add<UILabel>("time" + i);
		}
		// card1 to card6. The selectCard n command passes cardHighlights[n - 1], so cards are
		// numbered from 1.
		cards.cardHighlights = Enumerable.Range(1, 6).Select(n => new GameObject("card" + n)).ToList();
		cards.letsPlayAction = new GameObject("letsPlayAction");
	}

	static GameObject Popup(string name)
	{
		GameObject popup = Add<UIWidget>(name).gameObject;
		popup.AddComponent<TweenAlpha>();
		popup.AddComponent<TweenScale>();
		return popup;
	}

	static void BuildRound()
	{
		round = new GameObject("CODE").AddComponent<gameLogic>();
		// Screen finds the LETTER and NMBER labels by these names, so the names must stay as they
		// are.
		UISprite target = Add<UISprite>("target");
		Add<UILabel>("LETTER", target.transform);
		Add<UILabel>("NMBER", target.transform);
		round.targetSet = new List<UISprite> { target };
		round.timerNextCall = Add<UISlider>("timerNextCall");
		round.timerSlider = Add<UISlider>("timerSlider");
		round.heartSlider = Add<UISlider>("heartSlider");
		round.pointsSlider = Add<UISlider>("pointsSlider");
		round.bonusSlider = Add<UISlider>("bonusSlider");
		round.timerLabel = Add<UILabel>("timerLabel");
		round.heartLabel = Add<UILabel>("heartLabel");
		round.pointsLabel = Add<UILabel>("pointsLabel");
		round.bonusLabel = Add<UILabel>("bonusLabel");
		round.powerUpIcons = new List<UISprite>();
		// Icons start at alpha 0, and Screen lists only icons raised to 1.
		for (int i = 0; i < 6; i++)
		{
			round.powerUpIcons.Add(Add<UISprite>("powerUp" + i));
			round.powerUpIcons[i].alpha = 0;
		}
		round.bonusHeart = Popup("bonusHeart");
		round.penalityDisplay = Popup("penalityDisplay");
		round.theBingoPatternCard = Faded<UISprite>("theBingoPatternCard", 0, 1);
		round.gameScreen = Faded<UIPanel>("gameScreen", 1, 0);
		// Ball n counts as called when history[n - 1] is active.
		round.history = Enumerable.Range(1, 75).Select(n => new GameObject("history" + n)).ToList();
		round.GameOverObject = new GameObject("GameOver");
		// Its children keep activeSelf true but are inactive in the hierarchy until the group is
		// shown.
		round.GameOverObject.SetActive(false);
		Transform gameOver = round.GameOverObject.transform;
		round.GameOverSuccess = Child("GameOverSuccess", gameOver);
		round.GameOverFail = Child("GameOverFail", gameOver);
		round.nextLevelButton = Child("nextLevelButton", gameOver);
		round.gameOverScore = Add<UILabel>("gameOverScore", gameOver);
		round.timerResultLabel = Add<UILabel>("timerResultLabel", gameOver);
		round.foldButton = new GameObject("foldButton");
		round.exitButton = new GameObject("exitButton");
		round.audioOn = Add<UIButton>("audioOn");
		round.audioOff = Add<UIButton>("audioOff");
		GameObject board = new GameObject("board");
		round.gameOverHideObjects = new List<GameObject> { board };
		tiles = new rollingTiles[25];
		// Boxes run down the columns: b / 5 + 1 is the column, so boxes 0-4 are column 1, and
		// Screen prints box column * 5 + row. Box 12, column 3 row 3, is the wild centre.
		for (int b = 0; b < 25; b++)
		{
			GameObject tile = Child("tile" + b, board.transform);
			generateNumbers numbers = tile.AddComponent<generateNumbers>();
			numbers.BOXID = b;
			numbers.setColumn = b / 5 + 1;
			numbers.count = 15;
			tiles[b] = tile.AddComponent<rollingTiles>();
			tiles[b].direction = 1;
			tiles[b].isWild = b == 12;
			tiles[b].scrollView = Add<UIScrollView>("Scroll View", tile.transform);
			// The wrap content is what UICenterOnClick moves and what Centred compares item
			// positions with.
			numbers.tileHolder = Child("UIWrap Content", tiles[b].scrollView.transform);
			for (int i = 0; i < 15; i++)
			{
				GameObject item = Child("item" + i, numbers.tileHolder.transform);
				item.AddComponent<UIButton>();
				item.AddComponent<UICenterOnClick>();
				Add<UILabel>("Label", item.transform);
				Add<UISprite>("bonus", item.transform);
			}
			tiles[b].correctSelection = Add<UISprite>("correctSelection", tile.transform);
			Add<UILabel>("NMBER", tiles[b].correctSelection.transform);
			tiles[b].wrongSelection = Add<UIWidget>("wrongSelection", tile.transform);
		}
	}
}

public static class Commands
{
	public static string Run(string line)
	{
		string[] word = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (word.Length == 0) return Screen();
		if (word[0] == "wait")
		{
			// wait s runs round(s * 10) frames of 0.1 s, so wait 4.8 is 48 frames.
			for (int frame = 0; frame < Math.Round(double.Parse(word[1]) * 10); frame++) Application.RunFrame(0.1f);
			return Screen();
		}
		// Without a second word, n is 0 and a clicked method gets no argument; when a second word
		// is given, it must parse as an integer.
		int n = word.Length > 1 ? int.Parse(word[1]) : 0;
		if (word[0] == "tap") Tap(Scenes.tiles[n]);
		else if (word[0] == "selectCard") Scenes.cards.selectCard(Scenes.cards.cardHighlights[n - 1], n);
		else Click(word[0], word.Length > 1 ? new object[] { n } : new object[0]);
		// One more frame lets Update react. A level asked for by LoadLevel is built at the end of
		// that frame, before Screen reads the scene.
		Application.RunFrame(0.1f);
		return Screen();
	}

	/// <summary>Calls a public method of a script in the scene, as an NGUI button does.</summary>
	static void Click(string method, object[] arguments)
	{
		foreach (MonoBehaviour script in new MonoBehaviour[] { Scenes.menu, Scenes.round, Scenes.cards })
		{
			if (script == null) continue;
			var info = script.GetType().GetMethod(method);
			// The first script, in the order menu, round, cards, that has a public method of that
			// name and argument count is the one called.
			if (info == null || info.GetParameters().Length != arguments.Length) continue;
			info.Invoke(script, arguments);
			return;
		}
		Console.WriteLine("no button calls " + method + " here");
	}

	/// <summary>The item of the tile's wrap content that sits at the centre now.</summary>
	public static Transform Centred(rollingTiles tile)
	{
		Transform wrap = tile.GetComponent<generateNumbers>().tileHolder.transform;
		foreach (Transform item in wrap)
		{
			// UICenterOnClick sets the wrap to minus the item's position, so the centred item's x
			// and y are the negated wrap's x and y. z is not compared, and with no match the first
			// item is returned.
			if (item.localPosition.x == -wrap.localPosition.x && item.localPosition.y == -wrap.localPosition.y) return item;
		}
		return wrap.GetChild(0);
	}

	static void Tap(rollingTiles tile)
	{
		Transform item = Centred(tile);
		// An item under an inactive parent is not tapped.
		if (item.gameObject.activeInHierarchy) tile.stopScroll(item.FindChild("Label").GetComponent<UILabel>());
	}

	public static string Screen()
	{
		StringBuilder screen = new StringBuilder();
		mainMenu menu = Scenes.menu;
		gameLogic round = Scenes.round;
		if (menu != null)
		{
			screen.Append("screens:");
			foreach (UIRect shown in new UIRect[] { menu.MAINmenuPANEL, menu.mainScreen, menu.howToPlay, menu.gameModes,
				menu.cardSelect, menu.loadingScreen, menu.highScores, menu.loadingTExt })
			{
				if (shown.alpha > 0) screen.Append(" " + shown.name);
			}
			screen.AppendLine().AppendLine("audio button: " + (menu.audioOn.gameObject.activeSelf ? "audioOn" : "audioOff"));
			// These rows print only while highScores is visible.
			for (int i = 0; i < 10 && menu.highScores.alpha > 0; i++)
			{
				screen.AppendLine((i + 1) + ". " + menu.THESCORES[i].text + " " + menu.THETIME[i].text);
			}
		}
		if (round != null)
		{
			// Just after level 1 is built no Start has run, so the heart label is still empty and
			// only this line prints.
			if (round.heartLabel.text == "") return screen.AppendLine("level 1 loaded").ToString();
			Transform target = round.targetSet[0].transform;
			screen.AppendLine("time " + round.timerLabel.text + "  hearts " + round.heartLabel.text + "  points " + round.pointsLabel.text);
			if (target.gameObject.activeSelf)
			{
				screen.AppendLine("call: " + target.FindChild("LETTER").GetComponent<UILabel>().text + " "
					+ target.FindChild("NMBER").GetComponent<UILabel>().text + " (" + round.targetSet[0].spriteName + ")");
			}
			screen.AppendLine("called: " + string.Join(" ", Enumerable.Range(1, 75).Where(n => round.history[n - 1].activeSelf)));
			for (int row = 0; row < 5; row++)
			{
				for (int column = 0; column < 5; column++)
				{
					rollingTiles tile = Scenes.tiles[column * 5 + row];
					Transform label = Centred(tile).FindChild("Label");
					// Each cell is the centred number padded to four, or .. when hidden, then *
					// for a correct tile and x for a wrong one.
					string number = label.gameObject.activeInHierarchy ? label.GetComponent<UILabel>().text : "..";
					screen.Append(number.PadLeft(4) + (tile.CORRECT ? "*" : tile.wrongSelection.gameObject.activeSelf ? "x" : " "));
				}
				screen.AppendLine();
			}
			screen.AppendLine("powerups: " + string.Join(" ", round.powerUpIcons.Where(icon => icon.alpha >= 1).Select(icon => icon.spriteName)));
			if (round.GameOverObject.activeSelf)
			{
				screen.AppendLine((round.GameOverSuccess.activeSelf ? "BINGO" : "GAME OVER") + "  score " + round.gameOverScore.text
					+ (round.timerResultLabel.gameObject.activeSelf ? "  " + round.timerResultLabel.text : ""));
			}
		}
		return screen.ToString();
	}
}

public static class Program
{
	public static void Main()
	{
		Application.levelBuilder = Scenes.Build;
		Application.LoadLevelNow(0);
		// One frame runs Start on the menu scripts before the first screen prints.
		Application.RunFrame(0.1f);
		Console.Write(Commands.Screen());
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Console.WriteLine("> " + line);
			Console.Write(Commands.Run(line));
		}
	}
}

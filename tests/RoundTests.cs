/*
 * Tests the round scripts. Each test starts a round with Game.Round for a mode, a card and an
 * optional match id, then runs frames, taps tiles or marks boxes and claims. It then reads
 * bonuses, tile labels, sliders, labels and saved keys. Boxes go down the columns, so box / 5 is
 * the column and 12 is the wild centre. colours gives the sprite for each column, and Mark reads
 * an item's shown bonus sprite, or null.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class RoundTests
{
	static readonly string[] colours = { "purple", "blue", "orange", "red", "green" };

	static string Mark(Transform item)
	{
		Transform bonus = item.FindChild("bonus");
		return bonus.gameObject.activeSelf ? bonus.GetComponent<UISprite>().spriteName : null;
	}

	[Fact]
	public void RoundStartShufflesTheNumbersLaysOutTheBonusesAndFillsTheTiles()
	{
		gameLogic round = Game.Round(2, 1);
		int[] bonus = Enumerable.Range(0, 25).Select(round.doIHaveABonus).ToArray();
		Assert.InRange(bonus[12], 101, 104);
		for (int column = 0; column < 5; column++)
		{
			Assert.Single(Enumerable.Range(column * 5, 5).Where(box => bonus[box] == 1 || bonus[box] == 2));
		}
		Assert.Equal(19, bonus.Count(value => value == 0));

		Game.Click("wait 5");
		for (int box = 0; box < 25; box++)
		{
			List<Transform> items = Scenes.tiles[box].GetComponent<generateNumbers>().tileHolder.transform.Cast<Transform>().ToList();
			// Each tile's 15 items hold its column's numbers in some order, so box 7 in column 1
			// holds 16 to 30. They are laid 90 apart from x = 0, and every item shows the tile's
			// mark.
			Assert.Equal(Enumerable.Range(box / 5 * 15 + 1, 15), items.Select(item => int.Parse(item.FindChild("Label").GetComponent<UILabel>().text)).OrderBy(n => n));
			Assert.Equal(Enumerable.Range(0, 15).Select(n => n * 90f), items.Select(item => item.localPosition.x));
			string mark = bonus[box] == 1 ? "star" : bonus[box] == 2 ? "powerup2" : bonus[box] > 100 ? "chess-close" : null;
			Assert.All(items, item => Assert.Equal(mark, Mark(item)));
		}

		// A second target reads one call ahead, past the 75th at the last call.
		round.targetSet.Add(round.targetSet[0]);
		List<int> calls = new List<int>();
		// 5000 frames of 0.1 s leave room for all 75 calls, and matching the sorted list to 1-75
		// shows each number is called once.
		for (int frame = 0; frame < 5000 && calls.Count < 75; frame++)
		{
			if (calls.LastOrDefault() != gameLogic.activeBall) calls.Add(gameLogic.activeBall);
			Application.RunFrame(0.1f);
		}
		Assert.Equal(Enumerable.Range(1, 75), calls.OrderBy(n => n));
	}

	[Fact]
	public void NumbersAreCalledEveryFiveSecondsOnAClockThatStandsOnlyInModeTwo()
	{
		gameLogic round = Game.Round(2, 1);
		int ball = gameLogic.activeBall;
		// The column follows the number: ball 47 gives (47 - 1) / 15 = 3, the G column, with the
		// red sprite.
		Assert.Equal((ball - 1) / 15, gameLogic.LetterSet);
		Assert.Equal(colours[gameLogic.LetterSet], round.targetSet[0].spriteName);
		Assert.Contains("call: " + "BINGO"[gameLogic.LetterSet] + " " + ball + " (", Game.Click("wait 4.8"));
		Assert.True(round.history[ball - 1].activeSelf);
		// At 0.1 + 4.8 + 0.4 = 5.3 s the call has moved on and its sound has printed, while mode
		// 2's clock still shows 04:00.
		string printed = Game.Click("wait 0.4");
		Assert.NotEqual(ball, gameLogic.activeBall);
		Assert.Contains("audio: " + gameLogic.activeBall + "\n", printed);
		Assert.Contains("time 04:00", printed);

		foreach (int mode in new[] { 3, 1 })
		{
			round = Game.Round(mode, 1);
			// In modes 3 and 1 the clock runs: 0.1 + 9.5 = 9.6 s off four minutes leaves 230.4 s,
			// shown as 03:50. Running past four minutes in mode 1 then ends in GAME OVER with no
			// score saved.
			Assert.Contains("time 03:50", Game.Click("wait 9.5"));
		}
		Assert.Contains("GAME OVER", Game.Click("wait 231"));
		Assert.False(PlayerPrefs.HasKey("1-1-0-score"));
	}

	[Fact]
	public void TilesOfTheCalledColumnStepWhileTheOthersHoldAndTheWildTileStepsEveryOneAndAHalfSeconds()
	{
		Game.Round(2, 1);
		Game.Click("wait 5.5");
		string[] before = Enumerable.Range(0, 25).Select(Game.Shown).ToArray();
		Game.Click("wait 1");
		for (int box = 0; box < 25; box++)
		{
			// Over that second only tiles of the called column change their number; the wild tile
			// is left out here.
			if (box != 12) Assert.Equal(box / 5 == gameLogic.LetterSet, before[box] != Game.Shown(box));
		}

		Transform wild = Commands.Centred(Scenes.tiles[12]);
		// Waits for the wild tile to step, then checks that it holds for 1.3 s and has stepped
		// again by 1.6 s.
		for (int frame = 0; frame < 20 && wild == Commands.Centred(Scenes.tiles[12]); frame++) Application.RunFrame(0.1f);
		wild = Commands.Centred(Scenes.tiles[12]);
		Game.Click("wait 1.3");
		Assert.Same(wild, Commands.Centred(Scenes.tiles[12]));
		Game.Click("wait 0.3");
		Assert.NotSame(wild, Commands.Centred(Scenes.tiles[12]));
	}

	[Fact]
	public void TapsMarkTheCalledNumberCostHeartsForMissesAndOpenABonusWindow()
	{
		gameLogic round = Game.Round(2, 1);
		Game.Click("wait 5.5");
		// This is the first box of the next column, which is not called; for LetterSet 4 that is
		// (4 + 1) % 5 * 5 = 0.
		int other = (gameLogic.LetterSet + 1) % 5 * 5;
		Game.Click("tap " + other);
		Assert.False(Scenes.tiles[other].CORRECT || Scenes.tiles[other].wrongSelection.gameObject.activeSelf);

		// A miss in the called column marks the tile wrong and costs a heart. A second tap clears
		// the mark and costs another heart.
		int miss = Enumerable.Range(gameLogic.LetterSet * 5, 5).First(box => box != 12 && Game.Shown(box) != gameLogic.activeBall.ToString());
		Game.Click("tap " + miss);
		Assert.True(Scenes.tiles[miss].wrongSelection.gameObject.activeSelf);
		Assert.Equal("9 / 10", round.heartLabel.text);
		Game.Click("tap " + miss);
		Assert.False(Scenes.tiles[miss].wrongSelection.gameObject.activeSelf);
		Assert.Equal("8 / 10", round.heartLabel.text);

		// A hit on a plain tile marks it correct in its number's colour, gives 10 points and moves
		// the call on. A star or power-up hit adds 100 more points and gives back a heart.
		rollingTiles hit = Scenes.tiles[Game.Hit(box => round.doIHaveABonus(box) == 0)];
		string number = hit.correctSelection.transform.FindChild("NMBER").GetComponent<UILabel>().text;
		Assert.True(hit.CORRECT && hit.correctSelection.gameObject.activeSelf);
		Assert.Equal(colours[(int.Parse(number) - 1) / 15], hit.correctSelection.spriteName);
		Assert.NotEqual(number, gameLogic.activeBall.ToString());
		Assert.Equal(10, round.points);
		Game.Hit(box => round.doIHaveABonus(box) == 1 || round.doIHaveABonus(box) == 2);
		Assert.Equal(110, round.points);
		Assert.Equal("9 / 10", round.heartLabel.text);

		// Misses until the hearts run out end the round, and a tile tapped after that keeps its
		// state.
		for (int taps = 0; taps < 20 && !round.GameOverObject.activeSelf; taps++)
		{
			Game.Click("tap " + Enumerable.Range(gameLogic.LetterSet * 5, 5).First(box => box != 12 && !Scenes.tiles[box].CORRECT && Game.Shown(box) != gameLogic.activeBall.ToString()));
		}
		Assert.True(round.GameOverFail.activeSelf);
		rollingTiles late = Enumerable.Range(gameLogic.LetterSet * 5, 5).Where(box => box != 12).Select(box => Scenes.tiles[box]).First(tile => !tile.CORRECT);
		bool wrong = late.wrongSelection.gameObject.activeSelf;
		late.stopScroll(Commands.Centred(late).FindChild("Label").GetComponent<UILabel>());
		Assert.Equal(wrong, late.wrongSelection.gameObject.activeSelf);
		Assert.False(late.CORRECT);
	}

	[Fact]
	public void TimeBonusPausesBothClocks()
	{
		gameLogic round = Game.Round(1, 1);
		// A star or power-up hit in mode 1 is expected to hold both clocks: they are unchanged
		// after one second and running again two seconds later.
		Game.Hit(box => round.doIHaveABonus(box) == 1 || round.doIHaveABonus(box) == 2);
		Game.Click("wait 0.1");
		float[] clocks = { round.timerSlider.value, round.timerNextCall.value };
		Game.Click("wait 1");
		Assert.Equal(clocks, new[] { round.timerSlider.value, round.timerNextCall.value });
		Game.Click("wait 2");
		Assert.True(round.timerSlider.value < clocks[0] && round.timerNextCall.value < clocks[1]);
	}

	[Fact]
	public void ChestsCompoundAtGameOverFireOnceAndFillTheIconsInOrder()
	{
		gameLogic round = Game.Round(2, 1);
		// bonusObject is private, so it is reached by reflection and set to chests for boxes 0 to
		// 4; from 110 points these chests are expected to bring the win to 600.
		int[] bonus = Game.Bonuses();
		bonus[0] = bonus[1] = 101;
		bonus[2] = 102;
		bonus[3] = 103;
		bonus[4] = 104;
		round.points = 110;
		// Each chest fires once, and the icons fill in firing order, leaving the sixth hidden.
		Assert.True(new[] { 0, 1, 2, 3, 4 }.All(box => round.bonusActionCheck(box, true)));
		Assert.False(round.bonusActionCheck(0, true));
		Assert.Equal(new[] { "chess-2x", "chess-2x", "chees-3x", "chess-5x", "chess-100", null },
			round.powerUpIcons.Select(icon => icon.alpha >= 1 ? icon.spriteName : null));
		Assert.Contains("BINGO  score 600", Game.Claim(0, 5, 10, 15, 20));
	}

	[Fact]
	public void TheWildCentreRevealsItsChestCountsForTheCardAndTheGameOverChestEndsTheRound()
	{
		string[] chests = { "chess-2x", "chees-3x", "chess-5x", "chess-100", "chess-game-over" };
		gameLogic round = Game.Round(2, 1);
		Game.Click("wait 5", "tap 12");
		string chest = chests[round.doIHaveABonus(12) - 101];
		Assert.Equal(chest, Mark(Commands.Centred(Scenes.tiles[12])));
		Assert.Equal(chest, round.powerUpIcons[0].spriteName);
		// The tapped wild counts as marked, so with boxes 2, 7, 17 and 22 it completes the third
		// row.
		Assert.Contains("BINGO", Game.Claim(2, 7, 17, 22));

		Game.Round(2, 1);
		Game.Bonuses()[12] = 105;
		Assert.Contains("GAME OVER", Game.Click("wait 5", "tap 12"));
	}

	[Fact]
	public void ClaimsCheckEachCardsPatternAndTheMatchRuleAndWrongClaimsCostPoints()
	{
		// row is the second row (box % 5 == 1) and column the second column, boxes 5-9. diagonal
		// runs from box 4, bottom left as Screen prints, through the centre to box 20.
		int[] row = { 1, 6, 11, 16, 21 }, column = { 5, 6, 7, 8, 9 }, diagonal = { 4, 8, 12, 16, 20 };
		// Card n is expected to win with winning[n - 1] and not with losing[n - 1]: card 1 with a
		// row, 2 with a column, 3 with a diagonal, then pairs of these.
		int[][] winning = { row, column, diagonal, row.Concat(column).ToArray(), diagonal.Concat(column).ToArray(), diagonal.Concat(row).ToArray() };
		int[][] losing = { column, row, row, row, diagonal.Concat(row).ToArray(), diagonal.Concat(column).ToArray() };
		for (int card = 1; card <= 6; card++)
		{
			gameLogic round = Game.Round(2, card);
			Game.Claim(losing[card - 1]);
			Assert.False(round.GameOverObject.activeSelf);
			Game.Claim(winning[card - 1]);
			Assert.True(round.GameOverSuccess.activeSelf);
		}

		gameLogic match = Game.Round(1, 3, "match-x");
		Game.Claim(diagonal);
		Assert.False(match.GameOverObject.activeSelf);
		Game.Claim(column);
		Assert.True(match.GameOverSuccess.activeSelf);

		gameLogic wrong = Game.Round(2, 4);
		// A wrong claim costs 100 points and shows card 4's pattern and the penalty. A second
		// wrong claim takes the 50 points left down to 0.
		wrong.points = 150;
		Game.Claim(row);
		Assert.Equal(50, wrong.points);
		Assert.True(wrong.theBingoPatternCard.gameObject.activeSelf && wrong.penalityDisplay.activeSelf);
		Assert.Equal("card04", wrong.theBingoPatternCard.spriteName);
		Game.Claim();
		Assert.Equal(0, wrong.points);
	}

	[Fact]
	public void GameOverShowsTheResultByModeSavesUnderThePlayedCardAndAsksForAnAd()
	{
		gameLogic round = Game.Round(1, 1);
		string printed = Game.Claim(0, 5, 10, 15, 20);
		// Mode 1 shows the time, one 0.1 s frame since load, hides next level, saves under mode 1,
		// card 1, index 0, and asks for an ad.
		Assert.Contains("BINGO  score 0  your time was: 0.10 seconds", printed);
		Assert.False(round.nextLevelButton.activeSelf);
		Assert.True(PlayerPrefs.HasKey("1-1-0-score"));
		Assert.Contains("interstitial asked for", printed);

		round = Game.Round(2, 1);
		PlayerPrefs.SetString("BrainyAdsRemoved", "true");
		printed = Game.Claim(0, 5, 10, 15, 20);
		Assert.False(round.timerResultLabel.gameObject.activeSelf);
		Assert.True(PlayerPrefs.HasKey("2-1-0-score"));
		Assert.DoesNotContain("interstitial", printed);

		// Mode 3 on card 6 shows the time and next level, and moves GAMECARD to 1 while saving
		// under card 6.
		round = Game.Round(3, 6);
		Assert.Contains("your time was", Game.Claim(0, 6, 12, 18, 24, 1, 6, 11, 16, 21));
		Assert.True(round.nextLevelButton.activeSelf);
		Assert.Equal(1, gameLogic.GAMECARD);
		Assert.True(PlayerPrefs.HasKey("3-6-0-score"));
		Assert.False(PlayerPrefs.HasKey("3-1-0-score"));
	}

	[Fact]
	public void AfterTheRoundPlayersRetryMoveOnFadeOutOrForfeitToTheMenu()
	{
		Game.Menu();
		gameLogic.GAMEMODE = 3;
		gameLogic.GAMECARD = 6;
		Game.Load(1);
		gameLogic round = Scenes.round;
		Game.Click("startFadeOut");
		Assert.Equal(0, round.gameScreen.alpha);
		foreach (string click in new[] { "tryAgain", "nextLevel" })
		{
			Game.Click(click);
			Assert.NotSame(round, Scenes.round);
			round = Scenes.round;
		}
		Game.Click("nextLevelFold");
		Assert.Equal(new[] { 1, 1 }, new[] { gameLogic.GAMECARD, Application.loadedLevel });
		Assert.Contains("Returned", Game.Click("endGameNow"));
		Assert.Equal(0, Application.loadedLevel);
	}
}

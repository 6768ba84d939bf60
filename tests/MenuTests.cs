/*
 * Tests the menu scripts through Game and Commands: each test builds level 0, sends clicks by
 * method name and checks alphas, active flags, saved preferences and printed lines. Preferences,
 * the sound volume, gameLogic's static mode and card, and the store's paid flag all outlive a
 * test. For that reason each test first sets what it reads, and the paid flag is cleared in a
 * finally block.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void MenuStartClearsTheFirstRunRestoresTheSoundAndSetsUpAdsMusicAndMainScreen()
	{
		// DeleteAll removes RESET, so this load meets a first run with a stale score and sound
		// saved off.
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetFloat("AUDIOCONTROLL", 0);
		PlayerPrefs.SetInt("1-1-0-score", 5);
		AudioController.SetGlobalVolume(1);
		string printed = Game.Load(0);
		Assert.False(PlayerPrefs.HasKey("1-1-0-score"));
		Assert.Equal(1, PlayerPrefs.GetInt("RESET"));
		Assert.Equal(1, PlayerPrefs.GetFloat("AUDIOCONTROLL"));
		Assert.Contains("Init AL", printed);
		Assert.Contains("music: gameMusic", printed);
		// The trailing newline shows that no other rect has alpha above 0.
		Assert.Contains("screens: MAINmenuPANEL mainScreen\n", printed);

		// RESET is now 1, so the saved 0 is kept and applied, giving volume 0 with the audioOn
		// button shown. The ads flag skips the ad init.
		PlayerPrefs.SetFloat("AUDIOCONTROLL", 0);
		PlayerPrefs.SetString("BrainyAdsRemoved", "true");
		Assert.DoesNotContain("Init AL", Game.Load(0));
		Assert.Equal(0, AudioController.GetGlobalVolume());
		Assert.True(Scenes.menu.audioOn.gameObject.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetFloat("AUDIOCONTROLL"));

		PlayerPrefs.SetFloat("AUDIOCONTROLL", 1);
		Game.Load(0);
		Assert.Equal(1, AudioController.GetGlobalVolume());
	}

	[Fact]
	public void SoundTurnsOffAndOnInTheMenuAndTheRound()
	{
		mainMenu menu = Game.Menu();
		Game.Click("turnAudioOff");
		Assert.Equal(0, AudioController.GetGlobalVolume());
		Assert.True(menu.audioOn.gameObject.activeSelf);
		Assert.False(menu.audioOff.gameObject.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetFloat("AUDIOCONTROLL"));
		// At volume 0 AudioController prints no sound lines, so this checks that the volume was
		// applied.
		Assert.DoesNotContain("audio: ", Game.Click("letsPlayGame"));

		Game.Load(1);
		Assert.True(Scenes.round.audioOn.gameObject.activeSelf);
		Game.Click("turnAudoioOn");
		Assert.Equal(1, AudioController.GetGlobalVolume());
		Assert.True(Scenes.round.audioOff.gameObject.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetFloat("AUDIOCONTROLL"));
	}

	[Fact]
	public void HowToPlayShowsAndHides()
	{
		mainMenu menu = Game.Menu();
		Game.Click("showHowToplay");
		Assert.Equal(new[] { 0f, 1f }, new[] { menu.mainScreen.alpha, menu.howToPlay.alpha });
		Game.Click("hideHowToPlay");
		Assert.Equal(new[] { 1f, 0f }, new[] { menu.mainScreen.alpha, menu.howToPlay.alpha });
	}

	[Fact]
	public void SoloGameLoadsTheRoundWithTheChosenModeAndCard()
	{
		mainMenu menu = Game.Menu();
		Game.Click("letsPlayGame", "backFromLetsPlayToMenu");
		Assert.Equal(1, menu.mainScreen.alpha);
		Game.Click("letsPlayGame", "gameModeSelect 2", "backToGameMoveScreenLetsplay");
		Assert.Equal(new[] { 1f, 0f }, new[] { menu.gameModes.alpha, menu.cardSelect.alpha });
		// Selecting 5 then 2 leaves only highlight index 1 active.
		Game.Click("gameModeSelect 3", "selectCard 5", "selectCard 2");
		Assert.Equal(new[] { false, true, false, false, false, false }, Scenes.cards.cardHighlights.Select(h => h.activeSelf));
		Assert.True(Scenes.cards.letsPlayAction.activeSelf);
		Game.Click("loadGame");
		Assert.Equal(new[] { 1f, 0f }, new[] { menu.loadingScreen.alpha, menu.cardSelect.alpha });
		// The load asked for by loadGameNow is built at the end of its frame, before Screen runs.
		Assert.Contains("level 1 loaded", Game.Click("loadGameNow"));
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(new[] { 3, 2 }, new[] { gameLogic.GAMEMODE, gameLogic.GAMECARD });
	}

	[Fact]
	public void HighScoresKeepTheTopTenByTimeInModeOneAndByScoreElsewhere()
	{
		Game.Menu();
		gameLogic.GAMEMODE = 1;
		// Mode 1 ranks by time, shortest first, so 60 s prints 1:00 and 125.7 s prints 2:05. The
		// call with false is expected to save nothing, and unused rows print an empty score and
		// time.
		mainMenu.updateScores(2, 125.7f, 1234, true);
		mainMenu.updateScores(2, 60f, 50, true);
		mainMenu.updateScores(2, 10f, 9999, false);
		string screen = Game.Click("showHighScores 2");
		Assert.Contains(" highScores\n", screen);
		Assert.Contains("1. 00000050 1:00\n2. 00001234 2:05\n3.  \n", screen);
		Assert.Contains("10.  \n", Game.Click("hideHighScores", "showHighScores 1"));

		gameLogic.GAMEMODE = 2;
		// Mode 2 ranks by score: of scores 10 to 110, the top ten run from 110 down to 20, and no
		// eleventh key is written.
		for (int score = 1; score <= 11; score++) mainMenu.updateScores(2, 0, score * 10);
		screen = Game.Click("showHighScores 2");
		Assert.Contains("1. 00000110 0:00\n", screen);
		Assert.Contains("10. 00000020 0:00\n", screen);
		Assert.False(PlayerPrefs.HasKey("2-2-10-score"));
	}

	[Fact]
	public void RemoveAdsTakesEffectOnlyWhenTheStoreReportsItPaid()
	{
		Game.Menu();
		Game.Click("onRemoveAds", "onRestore");
		Assert.False(PlayerPrefs.HasKey("BrainyAdsRemoved"));
		Game.Round(2, 1);
		Assert.Contains("interstitial asked for", Game.Claim(0, 5, 10, 15, 20));

		Game.Load(0);
		// paid is set only around this click, so later tests find the store unpaid even if the
		// click throws.
		SmartIAP.Instance().paid = true;
		try
		{
			Game.Click("onRemoveAds");
		}
		finally
		{
			SmartIAP.Instance().paid = false;
		}
		Assert.Equal("true", PlayerPrefs.GetString("BrainyAdsRemoved"));
		Game.Load(1);
		Assert.DoesNotContain("interstitial", Game.Claim(0, 5, 10, 15, 20));
	}

	[Fact]
	public void CashMatchPlaysCardFourInModeOneInTheMatchOrderAndReportsTheScore()
	{
		Game.Menu();
		gameLogic.GAMEMODE = 2;
		Game.Click("startMultiplayer");
		string match = PlayerPrefs.GetString("CurrentMatch");
		Assert.StartsWith("match-", match);
		Assert.Equal(new[] { 1, 4, 1 }, new[] { gameLogic.GAMEMODE, gameLogic.GAMECARD, Application.loadedLevel });
		// The numbers called at 2, 7 and 12 seconds are expected to repeat after the level is
		// reloaded with the same saved match.
		int[] calls = Calls();
		// Exactly one box has a bonus, and its value is 101.
		Assert.Equal(new[] { 101 }, Enumerable.Range(0, 25).Select(Scenes.round.doIHaveABonus).Where(bonus => bonus != 0));
		Game.Load(1);
		Assert.Equal(calls, Calls());

		// The claim reports score 0 for the open match, asks for no ad, drops CurrentMatch and
		// returns to level 0.
		string printed = Game.Claim(0, 1, 2, 3, 4);
		Assert.Contains("cashplay: score 0 reported for " + match, printed);
		Assert.DoesNotContain("interstitial", printed);
		Assert.False(PlayerPrefs.HasKey("CurrentMatch"));
		Assert.Equal(0, Application.loadedLevel);
	}

	static int[] Calls()
	{
		List<int> calls = new List<int>();
		foreach (string wait in new[] { "wait 2", "wait 5", "wait 5" })
		{
			Game.Click(wait);
			calls.Add(gameLogic.activeBall);
		}
		return calls.ToArray();
	}

	[Fact]
	public void MoreGamesAsksForAnInterstitial()
	{
		Game.Menu();
		Assert.Contains("applovin: interstitial asked for", Game.Click("showMoreGames"));
	}
}

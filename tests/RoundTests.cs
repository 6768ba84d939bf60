using System.Linq;
using UnityEngine;
using Xunit;

public class RoundTests
{
	[Fact]
	public void GameOverShowsTheResultByModeSavesUnderThePlayedCardAndAsksForAnAd()
	{
		gameLogic round = Game.Round(1, 1);
		string printed = Game.Claim(0, 5, 10, 15, 20);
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

		round = Game.Round(3, 6);
		Assert.Contains("your time was", Game.Claim(0, 6, 12, 18, 24, 1, 6, 11, 16, 21));
		Assert.True(round.nextLevelButton.activeSelf);
		Assert.Equal(1, gameLogic.GAMECARD);
		Assert.True(PlayerPrefs.HasKey("3-6-0-score"));
		Assert.False(PlayerPrefs.HasKey("3-1-0-score"));
	}
}

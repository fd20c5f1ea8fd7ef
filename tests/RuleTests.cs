/*
 * Checks the rules that the jobs rest on, each from a fresh launch: a coin check that spends
 * nothing, speed tiers by level, a payout only on the first clear, the level the top bar shows, no
 * pause after a loss, no interstitial once ads are removed, and how each rate-prompt answer
 * changes ShowRate.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules and branches that the jobs rest on.</summary>
public class RuleTests : GameTest
{
	[Fact]
	public void CharacterShop_TooFewCoinsSpendNothingAndOpenTheSuggestion()
	{
		// 99 coins is one short of the 100 that character 1 costs.
		Manager.addDaimond(99);
		Run("MenuController.LoadLevelShop", "ShopController.NextPlayer", "ShopController.BuyCharacter");
		Assert.Contains("\"Not enough coins. Get more?\"", Program.Screen());
		Assert.Equal(99, PlayerPrefs.GetInt("Money"));
		Assert.False(Manager.GetCharacterStatus(1));
		Run("ShopController.ClickCancle");
		Assert.DoesNotContain("Not enough", Program.Screen());
		Run("ShopController.BuyCharacter", "ShopController.ClickOK");
		Assert.Equal("BuyMoney", Scene);
	}

	[Fact]
	public void SpeedTier_GrowsAfterLevelsFifteenAndTwentyFive()
	{
		foreach ((int level, float speed) in new[] { (15, 3f), (16, 5f), (25, 5f), (26, 8f) })
		{
			Relaunch("CurrentMap", level);
			Run("MenuController.Play");
			float x = Position.x;
			Run("wait 0.5");
			// Half a second covers speed / 2 units: 1.5 at level 15, 2.5 at levels 16 and 25, and
			// 4 at level 26.
			Assert.Equal(speed / 2, Position.x - x, 1);
		}
	}

	[Fact]
	public void FirstClearOfALevel_PaysOnce()
	{
		Run("MenuController.Play");
		RunBothTracks();
		Run("PauseController.BackToHome", "MenuController.LoadLevelMapchose", "MapchoseController.ClickMap 1");
		RunBothTracks();
		// Clearing level 1 twice pays 10 coins only once and leaves Maps at 2.
		Assert.Equal(("Level 2", 10, 2), (Scene, PlayerPrefs.GetInt("Money"), PlayerPrefs.GetInt("Maps")));
	}

	[Fact]
	public void TopBar_ShowsTheLevelPlayedNotTheHighestUnlocked()
	{
		PlayerPrefs.SetInt("Maps", 3);
		Relaunch("CurrentMap", 1);
		Assert.Contains("\"LEVEL : 1\"", Program.Screen());
		Run("MenuController.Play");
		Assert.Contains("\"Level: 1\"", Program.Screen());
	}

	[Fact]
	public void Background_DoesNotPauseAfterALoss()
	{
		Relaunch("MaxLife", 1);
		Run("MenuController.Play");
		Lose();
		Run("pause");
		// A loss blocks the background pause, so no PAUSED screen appears.
		Assert.DoesNotContain("PAUSED", Program.Screen());
	}

	[Fact]
	public void Interstitial_NeverWithAdsRemoved()
	{
		Relaunch("MaxLife", 1);
		PlayerPrefs.SetInt("RemoveAds", 1);
		Run("MenuController.Play");
		Log();
		Lose();
		Run("GameoverController.Replay");
		Lose();
		Assert.DoesNotContain("AdMob", Log());
	}

	[Fact]
	public void RatePrompt_RemindAsksAgainRateAndNoThanksStopItLevelOneNeverAsks()
	{
		Relaunch("MaxLife", 1);
		Run("MenuController.Play");
		Lose();
		Assert.DoesNotContain("Rate Us", Log());

		Run("GameoverController.BackToHome");
		PlayerPrefs.SetInt("Maps", 2);
		Run("MenuController.LoadLevelMapchose", "MapchoseController.ClickMap 2");
		// Answer 3 keeps ShowRate at 1, so the prompt comes again. Answer 4 sets it to 0, and the
		// third loss then asks nothing.
		foreach ((int answer, int showRate) in new[] { (3, 1), (4, 0), (0, 0) })
		{
			Lose();
			Assert.Equal(answer != 0, Log().Contains("Rate Us"));
			if (answer != 0) Run("AndroidRateUsPopUp.Answer " + answer);
			Assert.Equal(showRate, PlayerPrefs.GetInt("ShowRate"));
			Run("GameoverController.Replay");
		}
		PlayerPrefs.SetInt("ShowRate", 1);
		Lose();
		// Answer 2 opens the store page and also sets ShowRate to 0.
		Run("AndroidRateUsPopUp.Answer 2");
		Assert.Contains("Application.OpenURL market://", Log());
		Assert.Equal(0, PlayerPrefs.GetInt("ShowRate"));
	}
}

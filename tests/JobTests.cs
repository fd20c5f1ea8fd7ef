/*
 * Runs each job of the game end to end with GameTest's command runner. Every test starts from a
 * fresh launch with cleared prefs and purchases. It then sends button handlers, taps, keys and
 * waits through Run. Afterwards it checks the loaded scene, saved PlayerPrefs, the manager's
 * state, the stdout lines that the stubs and services write, and the text that Program.Screen
 * draws. Some tests set up state first, such as CurrentMap, Maps, coins or paid and owned SKUs,
 * and then relaunch or press Play so the game reads that state.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>One test a job of the game.</summary>
public class JobTests : GameTest
{
	[Fact]
	public void Launch_StartsServicesAndOneGameManagerKeepsProgressAndEscapeQuits()
	{
		// The first Log call returns everything the constructor's launch wrote, so these checks
		// see the startup output of services, banner and music.
		string log = Log();
		Assert.Contains("Analytics: tracking started", log);
		Assert.Contains("AdMob: banner 1 shown", log);
		Assert.Contains("AudioSource.Play music", log);
		Assert.Contains("\"LEVEL : 1\"", Program.Screen());
		// SQ_0 is saved as 1 on launch, so the first character is owned from the start.
		Assert.Equal(1, PlayerPrefs.GetInt("SQ_0"));

		Manager.addDaimond(70);
		AndroidInAppPurchaseManager.owned.Add(Sku("unlockallcharactor"));
		// A second launch must leave exactly one GameManagerController and read back the 70 coins
		// and the owned unlock SKU, which makes character 21 available.
		Launch();
		Assert.Single(Object.FindObjectsOfType<GameManagerController>());
		Assert.Equal(70, Manager.gameMoney);
		Assert.True(Manager.GetCharacterStatus(21));

		AnimationPlayerMenu square = Object.FindObjectsOfType<AnimationPlayerMenu>()[0];
		float x = square.transform.position.x, top = 0;
		// The overlay test counts 30 draws per half second, so 60 frames is one second; in that
		// time the menu square must move right and rise above y 1.
		for (int i = 0; i < 60; i++)
		{
			Run("wait 0");
			top = System.Math.Max(top, square.transform.position.y);
		}
		Assert.True(square.transform.position.x > x && top > 1);

		// Escape on the menu quits the app.
		Run("escape");
		Assert.True(EngineHost.quit);
	}

	[Fact]
	public void MenuButtons_OpenTheCurrentLevelAndEachScreen()
	{
		// With CurrentMap at 2, Play opens Level 2. A relaunch after each button brings the test
		// back to the menu.
		PlayerPrefs.SetInt("CurrentMap", 2);
		foreach ((string button, string scene) in new[] { ("Play", "Level 2"), ("LoadLevelMapchose", "MapChose"), ("LoadLevelSetting", "Setting"), ("LoadLevelShop", "Shop") })
		{
			Run("MenuController." + button);
			Assert.Equal(scene, Scene);
			Launch();
		}
		// Clearing the log first means the check below sees only what Rate wrote.
		Log();
		Run("MenuController.Rate");
		Assert.Contains("Application.OpenURL market://details?id=", Log());
	}

	[Fact]
	public void LevelSelect_OpensUnlockedMapsOnly()
	{
		PlayerPrefs.SetInt("Maps", 2);
		Run("MenuController.LoadLevelMapchose");
		// With Maps at 2, only maps 1 and 2 get number labels and the other 28 show the lock
		// sprite, which makes 30 maps in all.
		Assert.Equal(new[] { "1", "2" }, Object.FindObjectsOfType<Text>().Select(t => t.text));
		Assert.Equal(28, Object.FindObjectsOfType<Image>().Count(i => i.sprite.name == "lock"));

		// Clicking locked map 3 stays on MapChose, while unlocked map 2 loads and becomes
		// CurrentMap.
		Run("MapchoseController.ClickMap 3");
		Assert.Equal("MapChose", Scene);
		Run("MapchoseController.ClickMap 2");
		Assert.Equal("Level 2", Scene);
		Assert.Equal(2, PlayerPrefs.GetInt("CurrentMap"));
		// Inside a level the label reads "Level: 2", while the menu shows "LEVEL : 2".
		Assert.Contains("\"Level: 2\"", Program.Screen());

		Run("PauseController.BackToHome", "MenuController.LoadLevelMapchose", "MapchoseController.ClickBack");
		Assert.StartsWith("Menu | \"LEVEL : 2\"", Program.Screen());
		// Escape on the map screen goes back to the menu, as ClickBack does.
		Run("MenuController.LoadLevelMapchose", "escape");
		Assert.Equal("Menu", Scene);
	}

	[Fact]
	public void Settings_TogglesSwitchSpritesTakeEffectAndAreSaved()
	{
		Run("MenuController.LoadLevelSetting");
		Assert.Contains("[sound on] | [music on] | [vibration on]", Program.Screen());
		Run("SettingController.ClickSound", "SettingController.ClickMusic", "SettingController.ClickVibration");
		Assert.Contains("[sound off] | [music off] | [vibration off]", Program.Screen());
		Run("SettingController.ClickBack");
		Assert.Equal("Menu", Scene);
		// All three settings are saved as 0 once switched off, so their sum is 0.
		Assert.Equal(0, PlayerPrefs.GetInt("OnSound") + PlayerPrefs.GetInt("OnMusic") + PlayerPrefs.GetInt("OnVibration"));

		Log();
		Run("MenuController.LoadLevelShop", "escape", "MenuController.Play");
		// The square jumps once and then dies until the game is lost. With sound, music and
		// vibration off, none of this may play audio or vibrate.
		Until(() => !Player.bLanded, jump: true);
		Lose();
		string log = Log();
		Assert.DoesNotContain("AudioSource.Play", log);
		Assert.DoesNotContain("Handheld.Vibrate", log);

		// Escape on the settings screen returns to the menu.
		Run("GameoverController.BackToHome", "MenuController.LoadLevelSetting", "escape");
		Assert.Equal("Menu", Scene);
	}

	[Fact]
	public void CharacterShop_WrapsBuysAndChoosesTheCharacter()
	{
		// PrePlayer from the first character wraps round to the last one, SQ_21. Characters run
		// from 0 to 21, as the unlock-all check shows.
		Run("MenuController.LoadLevelShop", "ShopController.PrePlayer");
		Assert.Contains("[SQ_21] | [SQ_21]", Program.Screen());
		// Two NextPlayer presses from 21 wrap to 0 and then 1. Character 1 is not owned, so the
		// button reads BUY.
		Run("ShopController.NextPlayer", "ShopController.NextPlayer");
		Assert.Contains("\"BUY\"", Program.Screen());

		Manager.addDaimond(150);
		Run("ShopController.BuyCharacter");
		// 150 coins minus the price leaves 50, so character 1 costs 100. RuleTests shows that 99
		// is too few.
		Assert.Equal(50, PlayerPrefs.GetInt("Money"));
		Assert.Equal(1, PlayerPrefs.GetInt("SQ_1"));
		Assert.Contains("\"CHOOSE\"", Program.Screen());
		Run("ShopController.ChoseCharacter", "ShopController.Back");
		Assert.Equal("Menu", Scene);

		Run("MenuController.Play");
		// The chosen skin is the one the level spawns for the square.
		Assert.Contains("player SQ_1 ", Program.Screen());
		Run("PauseController.BackToHome", "MenuController.LoadLevelShop", "escape");
		Assert.Equal("Menu", Scene);
	}

	[Fact]
	public void CoinStore_AddsCoinsOnlyForConfirmedPurchases()
	{
		// With no coins, BuyCharacter brings up the suggestion, and ClickOK opens BuyMoney after
		// one frame.
		Run("MenuController.LoadLevelShop", "ShopController.NextPlayer", "ShopController.BuyCharacter", "ShopController.ClickOK", "wait 0");
		Assert.Equal("BuyMoney", Scene);
		Assert.Contains("\"100\" | \"500\" | \"1500\" | \"0\"", Program.Screen());

		// Nothing is marked paid, so the 1500 pack on button 4 fails and no coins are added.
		Run("CoinShopController.ClickButton_4", "wait 0.1");
		Assert.Contains("Dialog: Product Purchase Failed: The payment was not made", Log());
		Assert.Equal(0, Manager.gameMoney);

		// Coin packs add up: 100, then 100 + 500 = 600, then 600 + 1500 = 2100.
		int[] coins = { 100, 600, 2100 };
		for (int i = 0; i < 3; i++)
		{
			AndroidInAppPurchaseManager.paid.Add(Sku(new[] { "100gem", "500gem", "1500gem" }[i]));
			Run("CoinShopController.ClickButton_" + (i + 2), "wait 0.1");
			Assert.Equal(coins[i], Manager.gameMoney);
		}
		// Coin packs are consumed, so nothing is left owned.
		Assert.Empty(AndroidInAppPurchaseManager.owned);

		AndroidInAppPurchaseManager.paid.Add(Sku("removeads"));
		AndroidInAppPurchaseManager.paid.Add(Sku("unlockallcharactor"));
		Run("CoinShopController.ClickButton_1", "CoinShopController.ClickButton_5", "wait 0.1");
		// Button 1 buys removeads and button 5 unlocks every character, 0 to 21. Going back, the
		// menu then shows no banner.
		Assert.True(Enumerable.Range(0, 22).All(Manager.GetCharacterStatus));
		Run("CoinShopController.Back");
		Assert.DoesNotContain("banner", Log());

		Run("MenuController.LoadLevelShop", "ShopController.NextPlayer");
		// Character 1 is now owned through the unlock, so the button reads CHOOSE.
		Assert.Contains("\"CHOOSE\"", Program.Screen());
		Run("ShopController.ClickOK", "escape");
		Assert.Equal("Menu", Scene);
	}

	[Fact]
	public void PlayingALevel_JumpsLandsTurnsAndWinsIntoTheNextLevel()
	{
		Run("MenuController.Play");
		// A level starts with 3 lives, the level number and 0 coins.
		Assert.Contains("\"3\" | \"Level: 1\" | \"0\"", Program.Screen());
		Run("tap", "wait 0.1");
		Assert.True(Position.y > 1);
		Log();
		// A tap while airborne must not jump again, so no jump sound is logged.
		Run("tap");
		Assert.DoesNotContain("jump", Log());
		Until(() => Player.bLanded);
		// Landing on the upper track puts the square at y 0.5.
		Assert.Equal(0.5f, Position.y);

		Until(() => Position.y < -1, jump: true);
		// Once on the lower track, below y -1, the square takes the color of the LandBot renderer.
		Assert.Equal(GameObject.FindObjectsOfType<SpriteRenderer>().First(r => r.name == "LandBot").color, Player.GetComponent<SpriteRenderer>().color);
		Until(() => Scene == "Level 2", jump: true);
		// Finishing level 1 unlocks map 2 and pays 10 coins.
		Assert.Equal(2, PlayerPrefs.GetInt("Maps"));
		Assert.Contains("\"3\" | \"Level: 2\" | \"10\"", Program.Screen());
	}

	[Fact]
	public void Dying_CostsALifeAfterAMomentAndRestartsTheTrack()
	{
		Run("MenuController.Play");
		string log = "";
		// The log is collected every frame until the death sound, so the vibration line in the
		// same frames is kept as well.
		Until(() => (log += Log()).Contains("AudioSource.Play dead"));
		Assert.Contains("Handheld.Vibrate", log);
		Assert.False(Player.GetComponent<SpriteRenderer>().enabled);
		Assert.Contains(Object.FindObjectsOfType<SpriteRenderer>(), r => r.name == "Pieces");
		// A life is taken only after a moment: still 3 at death, 2 after 0.3 s. After another 0.25
		// s the square is back near the track start, x < -7, and visible.
		Assert.Equal(3, Manager.life);
		Run("wait 0.3");
		Assert.Equal(2, Manager.life);
		Run("wait 0.25");
		Assert.True(Position.x < -7);
		Assert.True(Player.GetComponent<SpriteRenderer>().enabled);

		Lose();
		Assert.Equal(1, Manager.life);
		// After the loss the manager reads 1 life, and the game-over bar is down with time
		// stopped.
		Assert.Contains("GameOverBar down | timeScale 0", Program.Screen());
	}

	[Fact]
	public void Obstacles_ActivatorSwitchesBricksAndTeleporterMovesTheSquare()
	{
		PlayerPrefs.SetInt("CurrentMap", 6);
		Run("MenuController.Play");
		// On level 6 one disappearing brick starts at y 0.5. After the square passes x -4.5 and
		// half a second more, it sits at 3.5 and the activator is gone.
		Assert.Equal(new[] { 0.5f }, Object.FindObjectsOfType<BrickDisappearController>().Select(b => b.transform.position.y));
		Until(() => Position.x > -4.5f);
		Run("wait 0.5");
		Assert.Equal(new[] { 3.5f }, Object.FindObjectsOfType<BrickDisappearController>().Select(b => b.transform.position.y));
		Assert.Empty(Object.FindObjectsOfType<ActivatorController>());
		Assert.NotEqual(0, Object.FindObjectsOfType<BrickMoveController>()[0].transform.position.x);
		Assert.NotEqual(1, Object.FindObjectsOfType<BrickScaleController>().First(b => b.name == "ScalingBrick").transform.localScale.y);
		// Moving and scaling bricks have left their rest values. Of the two PairBricks, only the
		// first has bIsStart.
		Assert.Equal(new[] { true, false }, Object.FindObjectsOfType<BrickScaleController>().Where(b => b.name == "PairBrick").Select(b => b.bIsStart));

		Until(() => Player.bIsTele, jump: true);
		// The teleporter drops the square at (-5.0, -2.5), which is the stub's two-axis ToString
		// format.
		Assert.Equal("(-5.0, -2.5)", Position.ToString());
	}

	[Fact]
	public void PauseAndResume_StopTimeAndCountDownBeforeItRunsAgain()
	{
		Run("MenuController.Play", "wait 0.5", "escape");
		float x = Position.x;
		Run("wait 1");
		// While paused, a second of waiting leaves the pause screen up with time stopped.
		Assert.Contains("\"PAUSED\" | [black] | timeScale 0", Program.Screen());
		Run("escape", "escape", "wait 2.5");
		Assert.DoesNotContain("PAUSED", Program.Screen());
		// The countdown runs while timeScale is 0. At 2.5 s it still shows 1 and the square has
		// not moved, and by 3.1 s time runs again and the countdown object is gone.
		Assert.Contains("\"1\" | timeScale 0", Program.Screen());
		Assert.Equal(x, Position.x);
		Run("wait 0.6");
		Assert.Equal(1, Time.timeScale);
		Assert.Empty(Object.FindObjectsOfType<CountDownResumeController>());
		Run("wait 0.5");
		Assert.True(Position.x > x);

		Run("pause");
		// The host's pause command, for going to the background, stops time.
		Assert.Equal(0, Time.timeScale);
		Run("PauseController.DeActiveThis", "CountDownResumeController.ActiveThis", "wait 3");
		Assert.Equal(1, Time.timeScale);
		Run("PauseController.ActiveThis", "PauseController.ReStart");
		Assert.Equal(("Level 1", 1f), (Scene, Time.timeScale));
		// ReStart reloads Level 1 at full time scale with the square back near x -8.5.
		Assert.Equal(-8.5f, Position.x, 0.1f);
		Run("PauseController.ActiveThis", "PauseController.BackToHome");
		Assert.Equal(("Menu", 1f), (Scene, Time.timeScale));
	}

	[Fact]
	public void GameOver_DropsTheBarAsksForARatingAndOffersHomeShopAndReplay()
	{
		// MaxLife of 1 makes a single death lose the game. Level 2 is used because level 1 never
		// asks for a rating.
		Relaunch("MaxLife", 1);
		PlayerPrefs.SetInt("CurrentMap", 2);
		Run("MenuController.Play");
		Log();
		Lose();
		Assert.Contains("GameOverBar down | timeScale 0", Program.Screen());
		Assert.Contains("Dialog: Rate Us:", Log());

		Run("GameoverController.Replay");
		Assert.Equal(("Level 2", 1f), (Scene, Time.timeScale));
		// Replay restores time and raises the bar again, so no "down" appears.
		Assert.DoesNotContain("down", Program.Screen());
		Lose();
		Run("GameoverController.LoadLevelShop");
		Assert.Equal("Shop", Scene);
		Run("ShopController.Back", "MenuController.Play");
		Lose();
		Run("GameoverController.BackToHome");
		Assert.Equal(("Menu", 1f), (Scene, Time.timeScale));
	}

	[Fact]
	public void WinningEveryLevel_DropsTheWonBarAndEveryLevelCanBePlayedAfter()
	{
		PlayerPrefs.SetInt("CurrentMap", 30);
		Run("MenuController.Play");
		// Level 30 is the last one. Running both tracks there wins the whole game instead of
		// loading a next level.
		RunBothTracks();
		Log();
		Run("wait 0.5");
		// Winning everything plays no win sound, and the won bar is down with time stopped.
		Assert.DoesNotContain("AudioSource.Play win", Log());
		Assert.Contains("WonBar down | timeScale 0", Program.Screen());
		Run("BarWonController.Back");
		Assert.Equal(("Menu", 1f), (Scene, Time.timeScale));

		Run("MenuController.Play", "wait 0.5");
		Assert.Contains("timeScale 1", Program.Screen());
		// Playing after winning everything runs normally, with time at 1 and no bar down.
		Assert.DoesNotContain("down", Program.Screen());
		RunBothTracks();
		Log();
		Run("BarWonController.Rate");
		Assert.Contains("Application.OpenURL market://", Log());
		Assert.Equal(("Menu", 1f), (Scene, Time.timeScale));
	}

	[Fact]
	public void Ads_BannerOnlyOnTheMenuInterstitialOnEverySecondGameOver()
	{
		Relaunch("MaxLife", 1);
		Assert.Contains("AdMob: banner 1 shown", Log());
		Run("MenuController.Play");
		// The menu's banner is destroyed as soon as a level opens.
		Assert.Contains("AdMob: banner 1 destroyed", Log());
		Lose();
		Assert.DoesNotContain("AdMob", Log());
		Run("GameoverController.Replay");
		Lose();
		// The first game over shows no ad. The second shows exactly one AdMob line, the
		// interstitial.
		Assert.Equal("AdMob: interstitial shown", Log().Split('\n').Single(l => l.StartsWith("AdMob")));
	}

	[Fact]
	public void Analytics_EachScreenSendsItsViewAndEachButtonItsEvent()
	{
		// Each screen visited logs its view and each button logs its event. Button 1 in the coin
		// store is "Purchase Product 1".
		Run("MenuController.LoadLevelMapchose", "MapchoseController.ClickBack", "MenuController.LoadLevelShop", "ShopController.BuyCharacter",
			"ShopController.ClickOK", "wait 0", "CoinShopController.ClickButton_1", "escape", "MenuController.LoadLevelSetting", "SettingController.ClickBack");
		string log = Log();
		foreach (string line in new[] { "view: Mapchose Screen", "event: Button Click Map chose", "event: Button Click BackToMenuFromMapchose",
			"view: Shop Screen", "event: Button Click Buy Character", "event: Button Click Go to inapp Screen", "view: Inapp Screen",
			"event: Button Click Purchase Product 1", "event: Button Click Setting", "event: Button Click BackToMenuFromSetting" })
			Assert.Contains("Analytics " + line, log);
	}

	[Fact]
	public void LogOverlay_IsDrawnEveryFrame()
	{
		Reporter reporter = Object.FindObjectsOfType<Reporter>()[0];
		int drawn = reporter.drawCount;
		Run("wait 0.5");
		// 30 more draws in half a second is one draw per frame, at 60 frames a second.
		Assert.Equal(drawn + 30, reporter.drawCount);
	}

	[Fact]
	public void JumpEffect_ShowsOnAJumpAndItsAnimationEventHidesIt()
	{
		Run("MenuController.Play", "wait 0.5", "tap");
		DisableGameobjectController effect = Object.FindObjectsOfType<DisableGameobjectController>().Single();
		// The jump effect appears at the square's x, within one decimal place. Calling its
		// animation-event handler deactivates it.
		Assert.Equal(Position.x, effect.transform.position.x, 1);
		Run("DisableGameobjectController.DisableThisGameobject");
		Assert.Empty(Object.FindObjectsOfType<DisableGameobjectController>());
	}
}

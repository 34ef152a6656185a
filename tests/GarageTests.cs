/*
 * Drives the bike garage through typed commands and checks its printed tree and the saved prefs:
 * browsing bikes, buying with coins, unlocking by share or video, and starting a level with the
 * chosen bike. Each test first reruns itself in a fresh load context, so statics such as
 * GameManager.SavedCoins and PlayerPrefs start at their first values, then reaches the garage with
 * Game.ToGarage or Game.ToLevelSelection.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GarageTests
{
	[Fact]
	public void ShowsOneBikeAndItsLockerWithPrevAndNextOffAtTheEnds ()
	{
		// In the runner's context Restart has already run this same test in a fresh one and
		// answers true, so the outer call stops here; inside, it answers false and the body runs.
		if (Fresh.Restart (this))
			return;
		using (Game game = new Game ()) {
			game.Do (Game.ToGarage);
			string bike1 = game.Do ("show Upgrade");
			// Bike 1 starts open, and prev is marked off at the first bike.
			Assert.Contains ("Upgrade\n  lockrs1\n    open\n  bikes1\n  nxt\n  prev (off)\n", bike1);
			string bike2 = game.Do ("Upgrade.OnNextBikeClick", "show Upgrade");
			Assert.Contains ("Upgrade\n  lockrs2\n    locked\n      vtext2 \"Watch 2 Video's to Unlock\"\n  bikes2\n  nxt\n  prev\n", bike2);
			// Three more clicks go from bike 2 to bike 5, the last, where nxt is marked off.
			string bike5 = game.Do ("Upgrade.OnNextBikeClick", "Upgrade.OnNextBikeClick", "Upgrade.OnNextBikeClick", "show Upgrade");
			Assert.Contains ("  bikes5\n  nxt (off)\n  prev\n", bike5);
			Assert.EndsWith ("[Menu] LevelSelection\n", game.Do ("Upgrade.OnBackClick"));
		}
	}

	[Fact]
	public void ABikeCostsItsPriceAndTooFewCoinsBuyNothing ()
	{
		if (Fresh.Restart (this))
			return;
		using (Game game = new Game ()) {
			game.Do (Game.ToGarage);
			GameManager.SavedCoins = 999;
			// Two clicks reach bike 3; with 999 coins the buy must change nothing and save no lock
			// key, so GetString hands back the default it was given.
			game.Do ("Upgrade.OnNextBikeClick", "Upgrade.OnNextBikeClick", "Upgrade.OnBuyClick 3");
			Assert.Equal (999, GameManager.SavedCoins);
			Assert.Equal ("10000", PlayerPrefs.GetString ("BMXBIKEUNLOCKERSKEY", "10000"));
			GameManager.SavedCoins = 1500;
			// With 1500 coins the buy goes through: 1500 less the price leaves 500, and the third
			// character turns to 1, giving "10100".
			Assert.EndsWith ("lockrs3\n  open\n[Menu] Upgrade\n", game.Do ("Upgrade.OnBuyClick 3", "show lockrs3"));
			Assert.Equal (500, GameManager.SavedCoins);
			Assert.Equal ("10100", PlayerPrefs.GetString ("BMXBIKEUNLOCKERSKEY"));
		}
	}

	[Fact]
	public void ASharedBikeUnlocksThreeSecondsLater ()
	{
		if (Fresh.Restart (this))
			return;
		using (Game game = new Game ()) {
			game.Do (Game.ToGarage);
			// The share prints at once but the unlock waits: after 2.9 seconds the key is still
			// unsaved, and 0.2 more, 3.1 in all, opens bike 2.
			Assert.Contains ("[facebook] shared", game.Do ("Upgrade.OnNextBikeClick", "Upgrade.ShareSecondBike", "wait 2.9"));
			Assert.Equal ("10000", PlayerPrefs.GetString ("BMXBIKEUNLOCKERSKEY", "10000"));
			Assert.EndsWith ("lockrs2\n  open\n[Menu] Upgrade\n", game.Do ("wait 0.2", "show lockrs2"));
			// From bike 2 two clicks reach bike 4, whose share sets the fourth character: "11000"
			// becomes "11010".
			game.Do ("Upgrade.OnNextBikeClick", "Upgrade.OnNextBikeClick", "Upgrade.ShareFourthBike", "wait 3.1");
			Assert.Equal ("11010", PlayerPrefs.GetString ("BMXBIKEUNLOCKERSKEY"));
		}
	}

	[Fact]
	public void VideosCountABikeDownAndUnlockIt ()
	{
		if (Fresh.Restart (this))
			return;
		using (Game game = new Game ()) {
			game.Do (Game.ToGarage);
			// Bike 2 needs two videos: the first leaves its text at 1, the second opens it and
			// saves "11000".
			Assert.EndsWith ("vtext2 \"Watch 1 Video's to Unlock\"\n[Menu] Upgrade\n", game.Do ("Upgrade.OnNextBikeClick", "Upgrade.WatchVideoUnlock 2", "show lockrs2"));
			Assert.EndsWith ("lockrs2\n  open\n[Menu] Upgrade\n", game.Do ("Upgrade.WatchVideoUnlock 2", "show lockrs2"));
			Assert.Equal ("11000", PlayerPrefs.GetString ("BMXBIKEUNLOCKERSKEY"));
		}
	}

	[Fact]
	public void Level1GoesThroughHelpOnceAndRidesInTheBikesColour ()
	{
		if (Fresh.Restart (this))
			return;
		using (Game game = new Game ()) {
			game.Do (Game.ToGarage);
			// With no help key saved, bike 1 leads to the help page, whose image is fully opaque
			// by 1.2 seconds; 1.3 more, 2.5 in all, load level 1 and save the key.
			Assert.EndsWith ("[Help]\n", game.Do ("Upgrade.UsingBike 1", "wait 1.2"));
			Assert.True (Engine.Behaviours ().OfType<Help> ().Single ().helpimg.color.a >= 1f);
			Assert.EndsWith ("[Level 1]\n", game.Do ("wait 1.3"));
			Assert.True (PlayerPrefs.HasKey ("bmxracerhelpkey"));
			Assert.Equal (UpgradeColors.obj.col1, UpgradeColors.obj.mat.color);
			Assert.Contains ("RPlayer playing music", game.Do ("show RPlayer"));
		}
	}

	[Fact]
	public void Level1AfterHelpWaitsOnTheLoadingPage ()
	{
		if (Fresh.Restart (this))
			return;
		using (Game game = new Game ("bmxracerhelpkey keysetted")) {
			game.Do (Game.ToGarage);
			Assert.EndsWith ("[Menu] Loading\n", game.Do ("Upgrade.UsingBike 1"));
			Assert.EndsWith ("[Level 1]\n", game.Do ("wait 1"));
		}
	}

	[Fact]
	public void AnotherLevelLoadsAtOnceWithTheChosenBike ()
	{
		if (Fresh.Restart (this))
			return;
		// Levels 1 to 3 and bikes 1 and 2 are open beforehand; level 3 with bike 2 loads at once,
		// with no wait, in bike 2's colour.
		using (Game game = new Game ("BMXRACERLEVELLOCKS 1110000000000000000000000", "BMXBIKEUNLOCKERSKEY 11000")) {
			game.Do (Game.ToLevelSelection);
			Assert.EndsWith ("[Level 3]\n", game.Do ("SelectLevel.OnIconClick 3", "Upgrade.OnNextBikeClick", "Upgrade.UsingBike 2"));
			Assert.Equal (UpgradeColors.obj.col2, UpgradeColors.obj.mat.color);
		}
	}
}

/*
 * Covers the main menu and the pages it opens: the first page, the move of an old 20-level save,
 * sound, settings, the shop and its purchases, coin videos, and the more-games and rate links.
 * Purchases go through GoogleIAB from Prime31; a purchase made without payNextPurchase first
 * prints unpaid, so the tests check both paths against the saved prefs.
 */
using Prime31;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void OpensOnTheMenuPage ()
	{
		if (Fresh.Restart (this))
			return;
		using (Game game = new Game ()) {
			Assert.EndsWith ("[Menu] Menu\n", game.Opened);
			// A fresh start already saves the free-resume key as "false".
			Assert.Equal ("false", PlayerPrefs.GetString (StoreManager.freeResumesPurchased));
		}
	}

	[Fact]
	public void OpeningMovesA20LevelSaveTo25LevelsOnce ()
	{
		if (Fresh.Restart (this))
			return;
		// A 20-character lock string is padded with 0s to 25, and the video string gets five more
		// letters, "vvvvv".
		using (Game game = new Game ("BMXRACERLEVELLOCKS 11000000000000000000", "VideosUnlocks bcdefghijklmnopqrstu")) {
			Assert.Equal ("1100000000000000000000000", PlayerPrefs.GetString ("BMXRACERLEVELLOCKS"));
			Assert.Equal ("bcdefghijklmnopqrstuvvvvv", PlayerPrefs.GetString ("VideosUnlocks"));
		}
		// With bmxracerbikelevel__25 already saved the move is skipped, and the 20-character
		// string stays as it is.
		using (Game game = new Game ("bmxracerbikelevel__25 IncSuc", "BMXRACERLEVELLOCKS 11000000000000000000")) {
			Assert.Equal ("11000000000000000000", PlayerPrefs.GetString ("BMXRACERLEVELLOCKS"));
		}
	}

	[Fact]
	public void SoundTogglesOnBothPagesAndEachShowsItWhenOpened ()
	{
		if (Fresh.Restart (this))
			return;
		using (Game game = new Game ()) {
			game.Do ("Menu.OnSettingClick", "Setting.OnBackClick");
			// On_Click on the menu turns sound off: listener volume 0, and only OffBtn shows.
			string menu = game.Do ("Menu.On_Click", "show Menu");
			Assert.Equal (0, AudioListener.volume);
			Assert.Contains ("  OffBtn\n", menu);
			Assert.DoesNotContain ("OnBtn", menu);
			// The settings page shows the same state when it opens.
			Assert.Contains ("  OffBtn\n", game.Do ("Menu.OnSettingClick", "show Setting"));
			// Off_Click turns sound back on, volume 1, and the menu shows OnBtn when it is opened
			// again.
			string setting = game.Do ("Setting.Off_Click", "show Setting");
			Assert.Equal (1, AudioListener.volume);
			Assert.Contains ("  OnBtn\n", setting);
			Assert.Contains ("  OnBtn\n", game.Do ("Setting.OnBackClick", "show Menu"));
		}
	}

	[Fact]
	public void SettingsOpenAndGoBack ()
	{
		if (Fresh.Restart (this))
			return;
		using (Game game = new Game ()) {
			Assert.EndsWith ("[Menu] Setting\n", game.Do ("Menu.OnSettingClick"));
			Assert.EndsWith ("[Menu] Menu\n", game.Do ("Setting.OnBackClick"));
		}
	}

	[Fact]
	public void ShopGoesBackToThePageThatOpenedIt ()
	{
		if (Fresh.Restart (this))
			return;
		using (Game game = new Game ()) {
			// Back from the shop returns to whichever page opened it: the menu, level selection or
			// the garage.
			Assert.EndsWith ("[Menu] Shop\n", game.Do ("Menu.OnShopClick"));
			Assert.EndsWith ("[Menu] Menu\n", game.Do ("Shop.OnBackClick"));
			game.Do (Game.ToLevelSelection);
			Assert.EndsWith ("[Menu] LevelSelection\n", game.Do ("SelectLevel.OnCoinsClick", "Shop.OnBackClick"));
			game.Do ("SelectLevel.OnIconClick 1");
			Assert.EndsWith ("[Menu] Upgrade\n", game.Do ("Upgrade.OnCoinsClick", "Shop.OnBackClick"));
		}
	}

	[Fact]
	public void ShopTurnsBoughtItemsOffAndShowsStoredPrices ()
	{
		if (Fresh.Restart (this))
			return;
		using (Game game = new Game ("noadsdata true")) {
			// A price stored under the second SKU replaces BUY on the second button's text.
			PlayerPrefs.SetString (GirlGameConfigs.mee.skus [1], "2.99");
			string shop = game.Do ("Menu.OnShopClick", "show Shop");
			// With noadsdata saved as true, the first icon is marked off.
			Assert.Contains ("  icn1 (off)\n    part0\n    part2\n  icn2\n", shop);
			Assert.Contains ("  txt1 \"BUY\"\n  txt2 \"2.99\"\n", shop);
		}
	}

	[Fact]
	public void UnpaidPurchasesUnlockNothing ()
	{
		if (Fresh.Restart (this))
			return;
		using (Game game = new Game ()) {
			string tried = game.Do ("Menu.OnShopClick", "Shop.OnNoAdsClick", "Shop.OnUnlockBikesClick", "Shop.OnUnlockLevelsClick", "Shop.OnUnlockBikesnLevelsClick",
				"Shop.OnBackClick", "Menu.OnPlayClick", "wait 1", "SelectLevel.UnlockALlLevels", "SelectLevel.OnIconClick 1", "Upgrade.UnlockAllBikes");
			// Six tries, four in the shop and one each in level selection and the garage, each
			// print ": unpaid", and none saves a key.
			Assert.Equal (6, tried.Split (": unpaid").Length - 1);
			Assert.False (PlayerPrefs.HasKey ("noadsdata") || PlayerPrefs.HasKey ("BMXBIKEUNLOCKERSKEY") || PlayerPrefs.HasKey ("BMXRACERLEVELLOCKS"));
		}
	}

	[Fact]
	public void PaidNoAdsStopsTheAds ()
	{
		if (Fresh.Restart (this))
			return;
		using (Game game = new Game ()) {
			game.Do ("Menu.OnShopClick");
			GoogleIAB.payNextPurchase ();
			game.Do ("Shop.OnNoAdsClick");
			Assert.Equal ("true", PlayerPrefs.GetString ("noadsdata"));
			// After paying for no ads, the whole path into level 1 and a fail prints no banner and
			// no interstitial.
			string after = game.Do ("Shop.OnBackClick", "Menu.OnPlayClick", "wait 1", "SelectLevel.OnIconClick 1", "Upgrade.UsingBike 1", "wait 3", "UIManager.ShowFail", "wait 1");
			Assert.Contains ("[Level 1] Fail", after);
			Assert.DoesNotContain ("banner", after);
			Assert.DoesNotContain ("interstitial", after);
		}
	}

	[Fact]
	public void PaidBikesAndLevelsPackUnlocksBoth ()
	{
		if (Fresh.Restart (this))
			return;
		using (Game game = new Game ()) {
			game.Do ("Menu.OnShopClick");
			GoogleIAB.payNextPurchase ();
			game.Do ("Shop.OnUnlockBikesnLevelsClick");
			// The pack opens all five bikes and all 25 levels, and the reopened shop marks three
			// items off.
			Assert.Equal ("11111", PlayerPrefs.GetString ("BMXBIKEUNLOCKERSKEY"));
			Assert.Equal ("1111111111111111111111111", PlayerPrefs.GetString ("BMXRACERLEVELLOCKS"));
			Assert.Equal (3, game.Do ("Shop.OnBackClick", "Menu.OnShopClick", "show Shop").Split (" (off)").Length - 1);
		}
	}

	[Fact]
	public void PaidUnlocksShowInTheOpenLevelPickerAndGarage ()
	{
		if (Fresh.Restart (this))
			return;
		using (Game game = new Game ()) {
			game.Do (Game.ToLevelSelection);
			GoogleIAB.payNextPurchase ();
			// Unlocking while the picker is open updates its icons at once, leaving no lock image.
			Assert.DoesNotContain ("limg", game.Do ("SelectLevel.UnlockALlLevels", "show LRoot"));
			game.Do ("SelectLevel.OnIconClick 1");
			GoogleIAB.payNextPurchase ();
			// After the garage unlock, four clicks reach bike 5 and show it open.
			Assert.EndsWith ("lockrs5\n  open\n[Menu] Upgrade\n", game.Do ("Upgrade.UnlockAllBikes", "Upgrade.OnNextBikeClick", "Upgrade.OnNextBikeClick",
				"Upgrade.OnNextBikeClick", "Upgrade.OnNextBikeClick", "show lockrs5"));
		}
	}

	[Fact]
	public void AVideoGives200CoinsShownOnTheOpenPage ()
	{
		if (Fresh.Restart (this))
			return;
		using (Game game = new Game ()) {
			game.Do ("Menu.OnPlayVid", "wait 1");
			// Each video adds 200 to the 10 coins at start: 210, then 410 on level selection and
			// 610 in the garage, each shown on the page that is open.
			Assert.Equal (210, GameManager.SavedCoins);
			Assert.Contains ("_displaycoins \"410\"", game.Do ("Menu.OnPlayClick", "wait 1", "SelectLevel.OnVideo_200_Coins", "show LevelSelection"));
			Assert.Contains ("_displaycoins \"610\"", game.Do ("SelectLevel.OnIconClick 1", "Upgrade.OnVideo_200_Coins", "show Upgrade"));
		}
	}

	[Fact]
	public void MoreGamesAndRateUs ()
	{
		if (Fresh.Restart (this))
			return;
		using (Game game = new Game ()) {
			// More games prints its page after a second, and rate us opens the store address from
			// GirlGameConfigs.
			string shown = game.Do ("Menu.MoreGTAGames", "wait 1", "Menu.RateUsClick");
			Assert.Contains ("[more games] page shown", shown);
			Assert.Contains ("OpenURL: " + GirlGameConfigs.mee.storeurl, shown);
		}
	}
}

/*
 * Plays level 1 through typed commands and checks what it prints: the plane that flies once the
 * rider reaches its zone, pausing, the fail page, the resume offer that follows a checkpoint, and
 * the finish. Waits are placed a tenth of a second either side of each time limit so both sides of
 * it are tested. Purchases use GoogleIAB from Prime31, paid only after payNextPurchase.
 */
using Prime31;
using UnityEngine;
using Xunit;

public class LevelTests
{
	[Fact]
	public void ThePlaneFliesItsCurveOnceTheRiderStartsIt ()
	{
		if (Fresh.Restart (this))
			return;
		using (Game game = new Game ()) {
			game.Do (Game.IntoLevel1);
			// Before the zone is hit the plane stays at 0,100,0, even after a second.
			Assert.EndsWith ("Plane at 0,100,0\n[Level 1]\n", game.Do ("wait 1", "show Plane"));
			// 4.98 seconds after the hit the plane is about halfway; the x after " at " must round
			// to 450 of the 900 it travels.
			string halfway = game.Do ("hit PlaneZone collider_03", "wait 4.98", "show Plane");
			Assert.Equal (450, float.Parse (halfway.Split (" at ") [1].Split (',') [0]), 0);
			// Six seconds more, about 11 in all, put it at the end of its curve, 900,100,0.
			Assert.EndsWith ("Plane at 900,100,0\n[Level 1]\n", game.Do ("wait 6", "show Plane"));
		}
	}

	[Fact]
	public void PauseFreezesTimeAndItsButtonsResumeReplayOrGoHome ()
	{
		if (Fresh.Restart (this))
			return;
		using (Game game = new Game ()) {
			game.Do (Game.IntoLevel1);
			game.Do ("hit PlaneZone collider_03");
			Assert.EndsWith ("[Level 1] Pause\n", game.Do ("UIManager.OnPauseBtnClick"));
			Assert.Equal (0, Time.timeScale);
			string plane = game.Do ("show Plane");
			// With timeScale at 0, two seconds of waiting must leave the plane where it was.
			game.Do ("wait 2");
			Assert.Equal (plane, game.Do ("show Plane"));
			Assert.EndsWith ("[Level 1]\n", game.Do ("Pause.OnContinueClick"));
			Assert.Equal (1, Time.timeScale);
			game.Do ("hit char_anim CheckPoint2", "UIManager.OnPauseBtnClick");
			Assert.EndsWith ("[Level 1]\n", game.Do ("Pause.OnReplayClick"));
			// Replay after CheckPoint2 prints char_anim with no position, unlike a resume, which
			// puts it at 800,0,0.
			Assert.EndsWith ("char_anim\n  collider_03\n[Level 1]\n", game.Do ("show char_anim"));
			Assert.Contains ("failpage", game.Do ("UIManager.ShowFail", "show Fail"));
			// Fail's replay goes to level selection, so level 1 is opened again before home is
			// tried from the pause page.
			game.Do ("Fail.OnReplayClick", "SelectLevel.OnIconClick 1", "Upgrade.UsingBike 1", "wait 1", "UIManager.OnPauseBtnClick");
			Assert.EndsWith ("[Menu] Menu\n", game.Do ("Pause.OnHomeClick"));
		}
	}

	[Fact]
	public void ACrashBeforeAnyCheckpointShowsTheFailPageAtOnce ()
	{
		if (Fresh.Restart (this))
			return;
		using (Game game = new Game ()) {
			game.Do (Game.IntoLevel1);
			// With no checkpoint the fail page and an interstitial come within a second, and the
			// page shows 10 coins.
			string fail = game.Do ("UIManager.ShowFail", "wait 1", "show Fail");
			Assert.Contains ("interstitial (lf, level 1) shown", fail);
			Assert.EndsWith ("Fail\n  failpage\n    _displaycoins \"10\"\n", fail.Substring (0, fail.IndexOf ("    fail\n")));
			// On the fail page the pause button leaves the state at Fail.
			Assert.EndsWith ("[Level 1] Fail\n", game.Do ("UIManager.OnPauseBtnClick"));
			// A video adds 200 coins: 10 + 200 = 210.
			Assert.Contains ("_displaycoins \"210\"", game.Do ("Fail.WatchVideo_200coinsClick", "show failpage"));
		}
	}

	[Fact]
	public void ACrashAfterACheckpointOffersAResumeFor20Seconds ()
	{
		if (Fresh.Restart (this))
			return;
		using (Game game = new Game ()) {
			game.Do (Game.IntoLevel1);
			game.Do ("hit char_anim CheckPoint2");
			// After a checkpoint the resume offer comes first; one second in, its close timer
			// reads 19.
			Assert.EndsWith ("Fail\n  instantpage\n    _closetimer \"19\"\n    crashtxt\n    crashvid\n    watchVideoBtn\n    FreeResumesBtn\n[Level 1] Fail\n",
				game.Do ("UIManager.ShowFail", "wait 1", "show Fail"));
			// 1 + 18.9 = 19.9 seconds is still short of 20; 0.2 more, 20.1 in all, bring the fail
			// page.
			Assert.DoesNotContain ("failpage", game.Do ("wait 18.9", "show Fail"));
			Assert.Contains ("Fail\n  failpage\n", game.Do ("wait 0.2", "show Fail"));
		}
	}

	[Fact]
	public void ClosingTheResumeOfferShowsTheFailPageAtOnce ()
	{
		if (Fresh.Restart (this))
			return;
		using (Game game = new Game ()) {
			game.Do (Game.IntoLevel1);
			game.Do ("hit char_anim CheckPoint1", "UIManager.ShowFail");
			Assert.Contains ("Fail\n  failpage\n", game.Do ("Fail.OnCloseIns", "show Fail"));
			// The 21 seconds after closing, past the offer's 20, print exactly one interstitial.
			Assert.Equal (1, game.Do ("wait 21").Split ("interstitial (lf").Length - 1);
		}
	}

	[Fact]
	public void AResumeByVideoReloadsTheLevelAtTheLastCheckpoint ()
	{
		if (Fresh.Restart (this))
			return;
		using (Game game = new Game ()) {
			game.Do (Game.IntoLevel1);
			// The resume uses the later checkpoint, CheckPoint2, putting the rider at 800,0,0.
			game.Do ("hit char_anim CheckPoint1", "hit char_anim CheckPoint2", "UIManager.ShowFail");
			Assert.Contains ("rewarded video watched to the end", game.Do ("Fail.ResumeOnVideoInsClick"));
			Assert.Equal ("char_anim at 800,0,0\n  collider_03\n[Level 1]\n", game.Do ("show char_anim"));
		}
	}

	[Fact]
	public void BoughtFreeResumesResumeWithoutAVideo ()
	{
		if (Fresh.Restart (this))
			return;
		using (Game game = new Game ()) {
			game.Do (Game.IntoLevel1);
			// The first try is not paid for, so the key stays "false"; after payNextPurchase the
			// next one is.
			game.Do ("hit char_anim CheckPoint2", "UIManager.ShowFail", "Fail.FreeResumes");
			Assert.Equal ("false", PlayerPrefs.GetString (StoreManager.freeResumesPurchased));
			GoogleIAB.payNextPurchase ();
			game.Do ("Fail.FreeResumes");
			Assert.Equal ("true", PlayerPrefs.GetString (StoreManager.freeResumesPurchased));
			// Once free resumes are bought the offer shows ResumeNow, and resumeGameDone resumes
			// with no rewarded video.
			Assert.EndsWith ("crashvid\n  ResumeNow\n[Level 1] Fail\n", game.Do ("Fail.ResumeOnVideoInsClick", "UIManager.ShowFail", "show instantpage"));
			Assert.DoesNotContain ("rewarded video", game.Do ("Fail.resumeGameDone"));
			Assert.StartsWith ("char_anim at 800,0,0\n", game.Do ("show char_anim"));
		}
	}

	[Fact]
	public void AfterAFailReplayOpensTheLevelsOnceAndHomeTheMenu ()
	{
		if (Fresh.Restart (this))
			return;
		using (Game game = new Game ()) {
			game.Do (Game.IntoLevel1);
			game.Do ("UIManager.ShowFail");
			Assert.EndsWith ("[Menu] LevelSelection\n", game.Do ("Fail.OnReplayClick"));
			game.Do ("SelectLevel.OnIconClick 1", "Upgrade.UsingBike 1", "wait 1", "UIManager.ShowFail");
			Assert.EndsWith ("[Menu] Menu\n", game.Do ("Fail.OnHomeClick"));
		}
	}

	[Fact]
	public void PickingALevelForgetsTheCheckpoint ()
	{
		if (Fresh.Restart (this))
			return;
		using (Game game = new Game ()) {
			game.Do (Game.IntoLevel1);
			// Going home and back into level 1 drops CheckPoint2, so a crash goes straight to the
			// fail page.
			game.Do ("hit char_anim CheckPoint2", "UIManager.ShowFail", "Fail.OnCloseIns", "Fail.OnHomeClick");
			game.Do (Game.IntoLevel1);
			Assert.Contains ("Fail\n  failpage\n", game.Do ("UIManager.ShowFail", "show Fail"));
		}
	}

	[Fact]
	public void FinishingShowsCompleteAndALaterCrashIsIgnored ()
	{
		if (Fresh.Restart (this))
			return;
		using (Game game = new Game ()) {
			game.Do (Game.IntoLevel1);
			Assert.EndsWith ("[Level 1] Complete\n", game.Do ("hit Finish char_anim"));
			// After the finish, a crash shown later leaves the Complete page in place.
			Assert.EndsWith ("[Level 1] Complete\n", game.Do ("UIManager.ShowFail"));
		}
	}
}

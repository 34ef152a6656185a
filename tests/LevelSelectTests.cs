/*
 * Checks the level picker against saved lock and video strings: what each icon shows, how videos
 * count a locked level down, and that SelectLevel's setters change only one character of the saved
 * strings.
 */
using UnityEngine;
using Xunit;

public class LevelSelectTests
{
	[Fact]
	public void IconsShowTheLockAndVideoStringsAndOpenTheGarage ()
	{
		if (Fresh.Restart (this))
			return;
		// One character per level, 25 in all; "101..." opens levels 1 and 3 and leaves 2 locked.
		using (Game game = new Game ("BMXRACERLEVELLOCKS 1010000000000000000000000")) {
			string levels = game.Do (Game.ToLevelSelection);
			Assert.EndsWith ("[Menu] LevelSelection\n", levels);
			levels = game.Do ("show LevelSelection");
			Assert.Contains ("    Level1 [nimg]\n    Level2 [limg] (off)\n    Level3 [nimg]\n", levels);
			Assert.Contains ("  vids2 at 4,-93,0\n    video\n      count \"2\"\n  vids4 ", levels);
			// A locked icon does nothing, while level 3 opens the garage and becomes
			// GameManager.selectedlevel.
			Assert.Contains ("its button is off", game.Do ("SelectLevel.OnIconClick 2"));
			Assert.EndsWith ("[Menu] Upgrade\n", game.Do ("SelectLevel.OnIconClick 3"));
			Assert.Equal (3, GameManager.selectedlevel);
			Assert.EndsWith ("[Menu] Menu\n", game.Do ("Upgrade.OnBackClick", "SelectLevel.OnBackClick"));
		}
	}

	[Fact]
	public void VideosCountALevelDownAndUnlockItAtZero ()
	{
		if (Fresh.Restart (this))
			return;
		using (Game game = new Game ()) {
			game.Do (Game.ToLevelSelection);
			// One video takes level 2's count from 2 to 1; a second opens it and removes its
			// counter.
			Assert.EndsWith ("count \"1\"\n[Menu] LevelSelection\n", game.Do ("SelectLevel.OnVidClick 2", "show vids2"));
			string levels = game.Do ("SelectLevel.OnVidClick 2", "show LevelSelection");
			Assert.Contains ("    Level2 [nimg]\n", levels);
			Assert.DoesNotContain ("  vids2 ", levels);
		}
	}

	[Fact]
	public void TheVideoCounterStopsAtZero ()
	{
		if (Fresh.Restart (this))
			return;
		using (Game game = new Game ("VideosUnlocks bcbefghijklmnopqrstuvvvvv")) {
			game.Do (Game.ToLevelSelection);
			// Level 3's letter, b, drops to a on the first call and stays at a on the second.
			SelectLevel.obj.DecVidIndx (3);
			SelectLevel.obj.DecVidIndx (3);
			Assert.Equal ("bcaefghijklmnopqrstuvvvvv", PlayerPrefs.GetString ("VideosUnlocks"));
		}
	}

	[Fact]
	public void TheLockStringChangesOnlyTheLevelGiven ()
	{
		if (Fresh.Restart (this))
			return;
		using (Game game = new Game ("BMXRACERLEVELLOCKS 1100000000000000000000000")) {
			game.Do (Game.ToLevelSelection);
			// Level 26 lies past the 25 characters, so this pair must leave the string as it was.
			SelectLevel.obj.SetUnlockLevel (26);
			SelectLevel.obj.SetLevelLock (0);
			Assert.Equal ("1100000000000000000000000", PlayerPrefs.GetString ("BMXRACERLEVELLOCKS"));
			// Level 25 is the last character and turns to 1, and level 2's character turns to 0.
			SelectLevel.obj.SetUnlockLevel (25);
			SelectLevel.obj.SetLevelLock (2);
			Assert.Equal ("1000000000000000000000001", PlayerPrefs.GetString ("BMXRACERLEVELLOCKS"));
		}
	}
}

/*
 * Opens the level-complete screen (LcAnim) for a chosen level, score, star count and saved best
 * scores, runs the engine clock, and checks texts, star alphas, effects, sounds, saved scores, the
 * Parse user and the booster panels. Each test redirects console output into a StringWriter, so
 * the ad page logged by gameConfigs can be found there. Dispose puts the previous writer back.
 */
using System;
using System.IO;
using System.Linq;
using Parse;
using UnityEngine;
using Xunit;

/// <summary>The level-complete screen, through the example's level-complete scene.</summary>
public class LevelCompleteTests : IDisposable
{
	readonly StringWriter log = new StringWriter ();
	readonly TextWriter console = Console.Out;

	public LevelCompleteTests ()
	{
		Engine.Reset ();
		Console.SetOut (log);
	}

	/// <summary>
	/// Restoring the console keeps later tests from writing into this test's finished log.
	/// </summary>
	public void Dispose () { Console.SetOut (console); }

	/// <summary>Level n won with the score and stars, the best scores saved before.</summary>
	static LcAnim Open (int level, int score, int stars, params int[] best)
	{
		// Best scores are indexed by level minus one, so level 9 reads slot 8.
		PlayerPrefsX.SetIntArray ("HighScore", best);
		MironoLevelParserXML.currentLevel = level;
		JMFUtils.gm = new GameManager { score = score };
		bar.StarCount = stars;
		return Scenes.LevelComplete ();
	}

	static float Alpha (GameObject g) { return g.renderer.material.color.a; }
	/// <summary>
	/// Counts instantiated effect objects by their clone name. Two are expected for two stars.
	/// </summary>
	static int Effects () { return Engine.Objects.Count (g => g.name == "Effect(Clone)"); }

	[Fact]
	public void TheScreenShowsTheLevelBestScoreStarsAndTheBoosterItUnlocks ()
	{
		PlayerPrefs.SetInt (StoreManager.levelsUnlockedStr, 10);
		Program.SignIn ("Ann");
		// Nine best scores put 1000 in slot 8, so the score of 1500 beats it and is saved, shown,
		// and sent to the signed-in Parse user as level9.
		LcAnim screen = Open (9, 1500, 2, 0, 0, 0, 0, 0, 0, 0, 0, 1000);
		Engine.Run (1);
		Assert.Equal ("Level 9", screen.Level_no.text);
		Assert.Equal (0, Alpha (FadeImage.Instance.gameObject));
		Assert.False (ShuffleAnimation.Instance.gameObject.activeSelf);
		// At one second the three sources are playing but background music has not started. It is
		// playing by 3.1 s.
		Assert.True (RPlayer.obj.Source1.isPlaying && RPlayer.obj.Source3.isPlaying && RPlayer.obj.Source4.isPlaying);
		Assert.False (RPlayer.obj.BgM.isPlaying);
		Engine.Run (2.1f);
		Assert.True (RPlayer.obj.BgM.isPlaying);

		Engine.Run (4);
		Assert.Equal (1500, PlayerPrefsX.GetIntArray ("HighScore") [8]);
		Assert.Equal ("1500", screen.BestScore.GetComponent<TextMesh> ().text);
		Assert.Equal (new[] { 1f, 1f, 0f }, new[] { screen.Star1, screen.Star2, screen.Star3 }.Select (Alpha));
		Assert.Equal (2, Effects ());
		Assert.Contains ("Ad page: " + gameConfigs.LEVELCOMPLETE_page, log.ToString ());
		Assert.Equal (1500, ParseUser.CurrentUser ["level9"]);
		Assert.Equal ("Ann", parseScoreLoaderScript.obj.Scores.Single ().Username);
		Assert.Equal (0.5f, SliderControlHorizontal.ScoreScrollerY);
		Assert.False (screen.boosterunlock.activeSelf);

		// Ten levels unlocked opens the Pastry Popper panel, the only power icon shown, and sets
		// its unlock flag. The scroll camera stays off until the panel has slid from y 0 to 40 and
		// the backdrop has faded.
		Engine.Run (2);
		Assert.True (screen.boosterunlock.activeSelf);
		Assert.Equal (0, screen.boosterunlock.transform.localPosition.y, 3);
		Assert.Equal (new[] { true, false, false, false, false }, new[] { screen.lolipop_pwr, screen.magic_pwr, screen.chacoplus_pwr, screen.grid_pwr, screen.swap_pwr }.Select (g => g.activeSelf));
		Assert.Equal ("Pastry Popper", screen.boostername.text);
		Assert.Equal ("... from the board", screen.boosternametxt2.text);
		Assert.Equal (1, PlayerPrefs.GetInt ("IsLolipopUnlocked"));
		Assert.False (SliderControlHorizontal.mee.IsScrollCameraActive);
		Engine.Run (5);
		Assert.Equal (40, screen.boosterunlock.transform.localPosition.y, 3);
		Assert.Equal (0, Alpha (screen.blackbg), 3);
		Assert.True (SliderControlHorizontal.mee.IsScrollCameraActive);
	}

	[Fact]
	public void AScoreNotAboveTheBestKeepsItAndNoStarsShowNoStarAndNoAd ()
	{
		LcAnim screen = Open (3, 400, 0, 900, 800, 700);
		Engine.Run (6);
		// 400 does not beat 700, so slot 2 keeps it. The array read back holds 25 entries, with
		// the 22 after the given three at zero.
		Assert.Equal (new[] { 900, 800, 700 }.Concat (new int[22]), PlayerPrefsX.GetIntArray ("HighScore"));
		Assert.Equal ("700", screen.BestScore.GetComponent<TextMesh> ().text);
		Assert.Equal (new[] { 0f, 0f, 0f }, new[] { screen.Star1, screen.Star2, screen.Star3 }.Select (Alpha));
		Assert.Equal (0, Effects ());
		Assert.DoesNotContain ("Ad page", log.ToString ());
	}

	[Fact]
	public void ABoosterUnlockedBeforeShowsNoPanel ()
	{
		PlayerPrefs.SetInt ("IsLolipopUnlocked", 1);
		// With the lolipop flag already set, the panel stays hidden even after 9 s.
		LcAnim screen = Open (9, 1500, 3);
		Engine.Run (9);
		Assert.False (screen.boosterunlock.activeSelf);
	}

	[Fact]
	public void TheToastAtFourLevelsUnlockedShowsOnceOverAHalfDarkBackdrop ()
	{
		PlayerPrefs.SetInt (StoreManager.levelsUnlockedStr, 4);
		LcAnim screen = Open (3, 400, 1);
		Engine.Run (1.2f);
		// Four levels unlocked gives the Color Cake toast at x 0 over a half-alpha backdrop. It
		// then leaves to x 10, the backdrop clears, and the scroll camera is re-enabled.
		Assert.Equal ("You have unlocked\nColor Cake", screen.Booster_text.text);
		Assert.True (screen.Booster_Popup.activeSelf);
		Assert.Equal (0, screen.Booster_Popup.transform.localPosition.x, 3);
		Assert.Equal (0.5f, Alpha (screen.blackbg), 3);
		Assert.False (SliderControlHorizontal.mee.IsScrollCameraActive);
		Engine.Run (5.3f);
		Assert.Equal (10, screen.Booster_Popup.transform.localPosition.x, 3);
		Assert.Equal (0, Alpha (screen.blackbg), 3);
		Assert.True (SliderControlHorizontal.mee.IsScrollCameraActive);

		// Same setup, but with the booster1 unlock key already holding its value: the toast is not
		// shown again.
		Engine.Reset ();
		PlayerPrefs.SetInt (StoreManager.levelsUnlockedStr, 4);
		PlayerPrefs.SetString (LcAnim.booster1_unlock, "boosterunlocked");
		screen = Open (3, 400, 1);
		Engine.Run (1.2f);
		Assert.False (screen.Booster_Popup.activeSelf);
	}
}

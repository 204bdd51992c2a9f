/*
 * Runs four scenarios in turn (map, map pages, boosters and level complete) and prints to the
 * console what the scene's components left behind. Each scenario starts with Engine.Reset, which
 * clears the objects, prefs, input and Parse state left by the one before. It then seeds
 * PlayerPrefs, and sometimes Parse users, before a Scenes builder adds the components. Components
 * get Awake and Start only when frames run, so values are read after Engine.Run or Engine.Frame.
 * Drag, Child, Stars and Lit are small helpers that feed input and read child objects by name.
 */
using System;
using System.Linq;
using Parse;
using UnityEngine;

/// <summary>
/// The host's part, as the player runs a scene: it builds the scene, sets the saved data and the
/// player's input, runs frames and prints what the scene did.
/// </summary>
public static class Program
{
	/// <summary>
	/// Each scenario resets first, so objects, prefs and sign-in do not carry over. Static fields
	/// outside the reset, such as GameStateManager.UserTexture or StoreManager's booster flags, do
	/// carry over.
	/// </summary>
	public static void Main ()
	{
		Map ();
		MapPages ();
		Boosters ();
		LevelComplete ();
	}

	/// <summary>Signs in to Facebook and the game's backend, as the game's sign-in does.</summary>
	public static void SignIn (string name)
	{
		// Both the Facebook flag and the Parse current user are set, so scene code sees a
		// signed-in player through either one.
		FB.IsLoggedIn = true;
		// SignUpAsync makes this object ParseUser.CurrentUser and saves a copy of its fields. The
		// task is not awaited; the Parse used here has finished it before returning.
		new ParseUser { Username = name }.SignUpAsync ();
		// The texture's name carries the player's name, so a texture printed later can be traced
		// to this sign-in.
		GameStateManager.UserTexture = new Texture { name = name + "'s picture" };
	}

	/// <summary>The stars shown on a level button.</summary>
	public static int Stars (GameObject button)
	{
		// Counts the active children among Star1, Star2 and Star3; a button with Star1 and Star2
		// on gives 2. A button missing one of those children throws in Child.
		return Enumerable.Range (1, 3).Count (i => Child (button.transform, "Star" + i).activeSelf);
	}

	/// <summary>
	/// StoreManager's Awake sets levels unlocked to 1 only when the key is missing, so the 12 saved
	/// here survives. Under LoadThisLevel.starSetupFun the string 3231 gives levels 1 to 4 three,
	/// two, three and one stars, and levels 5 onward none.
	/// </summary>
	static void Map ()
	{
		Engine.Reset ();
		PlayerPrefs.SetInt (StoreManager.levelsUnlockedStr, 12);
		PlayerPrefs.SetString (StoreManager.levelstarsStr, "3231");
		SignIn ("Ann");
		// Scenes.Map only adds the components; nothing wakes until the run below.
		LController map = Scenes.Map ();
		// 3.5 s at the fixed 0.02 s step is 175 frames.
		Engine.Run (3.5f);
		// pieces[0] is the top piece Scenes.Map adds first, so the count less one is the pages.
		// totallevels counts the Level elements of Levels.xml when MironoLevelParserXML wakes.
		Console.WriteLine ("== Map: " + LController.totallevels + " levels on " + (map.pieces.Count - 1) + " pages of buttons");
		// Lists every LoadThisLevel in level order. The filter l => l uses the bool conversion,
		// which drops objects where GetComponent gave null and also drops destroyed components.
		foreach (LoadThisLevel level in Engine.Objects.Select (g => g.GetComponent<LoadThisLevel> ()).Where (l => l).OrderBy (l => l.clevel))
			Console.WriteLine (level.name + ": number " + level.transform.FindChild ("Lev_No").GetComponent<exMobile.exSpriteFont> ().text
				+ (level.isLocked ? ", locked" : ", open") + ", stars " + Stars (level.gameObject));
		// GameObject.Find sees only active objects, so Level12 must exist and be active or this
		// line throws. Positions print with two decimals.
		Console.WriteLine ("camera y " + map.cam.transform.position.y + "; marker at " + map.MovingIcon1.transform.position
			+ ", Level12's number at " + GameObject.Find ("Level12").transform.FindChild ("Lev_No").position);
		// CurrentUser is the very object SignIn created, so a value set on it shows here even if
		// it was never saved. The indexer throws if the stars key was never set.
		Console.WriteLine ("stars saved on " + ParseUser.CurrentUser.Username + "'s Parse user: " + ParseUser.CurrentUser [StoreManager.levelstarsStr]
			+ "; marker picture: " + map.MovingIcon1.GetComponent<FBFriendLevelSelection> ().ProfilePic.material.mainTexture.name);
	}

	/// <summary>The map's other jobs, from the player's input.</summary>
	static void MapPages ()
	{
		// Same reset and unlock count as Map, but there is no stars string and no sign-in.
		// FB.IsLoggedIn is false and ParseUser.CurrentUser is null for this scene.
		Engine.Reset ();
		PlayerPrefs.SetInt (StoreManager.levelsUnlockedStr, 12);
		LController map = Scenes.Map ();
		// 3 s is 150 frames.
		Engine.Run (3);
		Console.WriteLine ("== Drag");
		// y is the camera height before the drag, so the first print is the move made in the
		// drag's three frames alone.
		float y = map.cam.transform.position.y;
		// The mouse y goes from 100 to 150, 50 px upward in screen terms.
		Drag (100, 150);
		Console.WriteLine ("dragging up 50 px moved the camera by " + (map.cam.transform.position.y - y) + " at release; direct click " + LController.directClick);
		// Two more seconds, 100 frames, let any motion that continues after release play out
		// before the next reading.
		Engine.Run (2);
		Console.WriteLine ("after the glide the camera is at y " + map.cam.transform.position.y);
		// A 4900 px drag; the print after it shows where the camera ends up.
		Drag (100, 5000);
		Engine.Run (2);
		Console.WriteLine ("a long drag up stops at y " + map.cam.transform.position.y);

		Console.WriteLine ("== Character and scroller");
		LS_CharAnim character = GameObject.Find ("Character").GetComponent<LS_CharAnim> ();
		// Because low starts at 1 and high at 0, the printed low is never above 1 and the high
		// never below 0, whatever the scales are.
		float low = 1, high = 0;
		string eyes = "";
		// 150 frames of 0.02 s are the 3 s printed. Every 25th frame is 0.5 s, which gives six eye
		// readings.
		for (int i = 1; i <= 150; i++) {
			Engine.Frame ();
			low = Math.Min (low, character.transform.localScale.y);
			high = Math.Max (high, character.transform.localScale.y);
			eyes += i % 25 == 0 ? (character.Char.enabled ? " on" : " off") : "";
		}
		Console.WriteLine ("over 3 s the character's y scale swings between " + low + " and " + high + "; its eyes every 0.5 s:" + eyes);
		GameObject scroller = GameObject.Find ("Scroller");
		// The axis stays at 1 until it is set back, so the scroller gets 25 frames of input.
		Input.SetAxis ("Vertical", 1);
		Engine.Run (0.5f);
		Input.SetAxis ("Vertical", 0);
		Console.WriteLine ("the Vertical axis moved the scroller to y " + scroller.transform.position.y);
		// A single frame with the axis back at 0; the print shows where the scroller is then.
		Engine.Frame ();
		Console.WriteLine ("and it is brought back to y " + scroller.transform.position.y);

		Console.WriteLine ("== Settings page");
		SettingPageAnim settings = SettingPageAnim.obj;
		// Engine.Reset set the volume to 1, and the Sound pref is unset, which
		// TargetBoard.setSounds also reads as 1.
		Console.WriteLine ("sound volume " + AudioListener.volume + "; page shown " + settings.gameObject.activeSelf + ", sound button scale " + settings.SoundBtn.transform.localScale.x
			+ " alpha " + settings.SoundBtn.renderer.material.color.a);
		// Called directly, as a button would call it. The 2 s run below lets the page's motion
		// play out before the reading.
		settings.ShowSettingPage ();
		Engine.Run (2);
		Console.WriteLine ("shown at local y " + settings.transform.localPosition.y + ", sound button scale " + settings.SoundBtn.transform.localScale.x
			+ " alpha " + settings.SoundBtn.renderer.material.color.a + ", backdrop " + TargetBoard.obj.BlackImage.activeSelf + ", map input " + LController.isEnabled);
		settings.HideSettingPage ();
		Engine.Run (1.5f);
		Console.WriteLine ("hidden at local y " + settings.transform.localPosition.y + ", sound button scale " + settings.SoundBtn.transform.localScale.x
			+ ", backdrop " + TargetBoard.obj.BlackImage.activeSelf + ", map input " + LController.isEnabled);

		Console.WriteLine ("== Lives page");
		GameObject lives = GameObject.Find ("LivesButton");
		// SendMessage calls OnMouseDown on every component of the button that defines it, private
		// ones included, as a tap would.
		lives.SendMessage ("OnMouseDown");
		Engine.Run (1.5f);
		GameObject page = GameObject.Find ("GetMoreLifes");
		// pieces[1] is the page of level buttons. Source1 holds the clip last played through
		// RPlayer.PlayClip; Scenes.Clips names those clips sfx0 to sfx3.
		Console.WriteLine ("pages shown " + map.pieces [1].activeSelf + ", marker shown " + map.MovingIcon1.activeSelf + ", sound " + RPlayer.obj.Source1.clip.name
			+ ", button back at y " + lives.transform.position.y + ", messages unread " + Child (GameObject.Find ("FBMessageButton").transform, "Badge").activeSelf);
		Console.WriteLine ("lives page at local y " + page.transform.localPosition.y + ", scale " + page.transform.localScale.x + ", backdrop " + TargetBoard.obj.BlackImage.activeSelf + ", map input " + LController.isEnabled);
	}

	/// <summary>Presses, moves the mouse from y to y2 and releases, a frame each.</summary>
	public static void Drag (float y, float y2)
	{
		// Press sets the position and the down flag. Release sets the up flag. Input.EndFrame
		// clears each flag at the end of its frame, so each press and each release lasts one
		// frame.
		Input.Press (new Vector3 (0, y, 0));
		Engine.Frame ();
		// In the middle frame neither flag is set, so scripts see only the position change.
		Input.mousePosition = new Vector3 (0, y2, 0);
		Engine.Frame ();
		Input.Release ();
		Engine.Frame ();
	}

	/// <summary>
	/// Listed in the bar's order: index n-1 pairs with the children numbered n, so rocket_h goes
	/// with icon3.
	/// </summary>
	public static readonly string[] boosters = { "lolypop", "magicstrip", "rocket_h", "rocket_v", "chacoplus", "freeswitch", "chacogrid", "colorchanger" };

	public static GameObject Child (Component c, string name)
	{
		// FindChild looks only at direct children and gives null for a missing name, in which case
		// this throws.
		return c.transform.FindChild (name).gameObject;
	}

	/// <summary>The booster bar and the picks, as the game's buttons call them.</summary>
	static void Boosters ()
	{
		// No Common part here: Scenes.Boosters adds only the strip and the picks, so there is no
		// StoreManager or RPlayer in this scene.
		Engine.Reset ();
		PlayerPrefs.SetInt (StoreManager.levelsUnlockedStr, 12);
		PlayerPrefs.SetInt (StoreManager.coinsStr, 500);
		BoosterStrip strip = Scenes.Boosters ();
		// 1.1 s is 55 frames.
		Engine.Run (1.1f);
		Console.WriteLine ("== Booster bar, 12 levels unlocked");
		for (int n = 1; n <= 8; n++)
			Console.WriteLine (boosters [n - 1] + ": disabled background " + Child (strip, "icon" + n + "_bg_disabled").activeSelf + ", count shown "
				+ Child (strip, "icon" + n + "_no_text").renderer.enabled + ", icon alpha " + Child (strip, boosters [n - 1] + "_icon").renderer.material.color.a.ToString ("0.0"));
		strip.HiLightDownToNorm ();
		strip.HiLightIcon ("chocoplus_pwr");
		// Both spellings, highlight and hightlight, are searched, so shown children with either
		// prefix are listed.
		Console.WriteLine ("lit: " + string.Join (", ", Lit (strip, "highlight").Concat (Lit (strip, "hightlight"))));
		strip.ShowPurchaseConform (5);
		Console.WriteLine ("purchase box shown " + strip.buyConformBox.activeSelf + " with " + string.Join (", ", Lit (strip, "disp_bx")) + ": "
			+ strip.boostername.text + ", " + strip.boostercost.text + ", " + strip.availablecoins.text);
		// There are 420 coins for the second box against 500 for the first, so the two coin texts
		// differ if the box reads the pref each time.
		PlayerPrefs.SetInt (StoreManager.coinsStr, 420);
		strip.ShowPurchaseConform (9);
		Console.WriteLine ("booster 9: display boxes shown " + Lit (strip, "disp_bx").Count () + ": " + strip.boostername.text + ", " + strip.boostercost.text + ", " + strip.availablecoins.text);
		strip.HidePurchaseConform ();
		Console.WriteLine ("purchase box shown " + strip.buyConformBox.activeSelf);

		Console.WriteLine ("== Booster picks");
		// isBooster1_selected and isBooster3_selected are StoreManager statics that Engine.Reset
		// does not clear.
		SelectedBoosterAnim picks = SelectedBoosterAnim.obj;
		picks.ShowColorBooster ();
		// 1.4 s is 70 frames; scales print with two decimals.
		Engine.Run (1.4f);
		Console.WriteLine ("colour booster picked " + StoreManager.isBooster1_selected + ": icon " + picks.ColorBomb.transform.localScale.x.ToString ("0.00") + ", tick " + picks.RightMark.transform.localScale.x.ToString ("0.00"));
		// One more second makes 2.4 s since the call when activeSelf is read.
		Engine.Run (1);
		Console.WriteLine ("panel shown after 2.4 s " + picks.gameObject.activeSelf);
		picks.DeselectHorizontalPower ();
		Engine.Run (1.4f);
		Console.WriteLine ("horizontal power picked " + StoreManager.isBooster3_selected + ": icon " + picks.HR_Power.transform.localScale.x.ToString ("0.00") + ", cross " + picks.WrongMark_H.transform.localScale.x.ToString ("0.00"));
		Engine.Run (1);
		Console.WriteLine ("panel shown after 2.4 s " + picks.gameObject.activeSelf);
	}

	/// <summary>The names of the shown children whose names begin so.</summary>
	public static System.Collections.Generic.IEnumerable<string> Lit (Component c, string prefix)
	{
		// Looks only at direct children, in child order, and uses activeSelf, so a child counts as
		// shown even under a hidden parent. An empty prefix matches every shown child.
		return Enumerable.Range (0, c.transform.childCount).Select (i => c.transform.GetChild (i).gameObject)
			.Where (g => g.name.StartsWith (prefix) && g.activeSelf).Select (g => g.name);
	}

	/// <summary>Level 9 won with 1500 points and two stars, 11 levels unlocked, against two other players.</summary>
	static void LevelComplete ()
	{
		// 11 levels are unlocked; level 9 is played with score 1500 and two stars, against saved
		// scores from Bob and Cy.
		Engine.Reset ();
		PlayerPrefs.SetInt (StoreManager.levelsUnlockedStr, 11);
		// Nine entries, one a level, so index 8 is level 9's best, 1000, which is below the 1500
		// score set below.
		PlayerPrefsX.SetIntArray ("HighScore", new[] { 900, 800, 700, 600, 500, 400, 300, 200, 1000 });
		// Bob and Cy get level9 of 700 times the length of their name, 2100 and 1400. They are
		// saved without signing in, so Ann, signed in after them, is the current user.
		foreach (string name in new[] { "Bob", "Cy" }) {
			ParseUser other = new ParseUser { Username = name };
			other ["level9"] = name.Length * 700;
			other.SaveAsync ();
		}
		SignIn ("Ann");
		// The level, the score and the stars are set before the screen is built, so they are in
		// place when the components wake in the first frame of the run.
		MironoLevelParserXML.currentLevel = 9;
		JMFUtils.gm = new GameManager { score = 1500 };
		bar.StarCount = 2;
		LcAnim screen = Scenes.LevelComplete ();
		Console.WriteLine ("== Level complete");
		// 1 s is 50 frames.
		Engine.Run (1);
		// Source1, Source3 and Source4 hold clips named sfx, cheer and crowd by Scenes.Clips.
		// BgM.isPlaying stays true from Play until Stop.
		Console.WriteLine (screen.Level_no.text + "; sounds " + string.Join (", ", new[] { RPlayer.obj.Source1, RPlayer.obj.Source3, RPlayer.obj.Source4 }.Select (a => a.clip.name))
			+ "; fade alpha " + FadeImage.Instance.renderer.material.color.a + "; shuffle banner shown " + ShuffleAnimation.Instance.gameObject.activeSelf + "; music " + RPlayer.obj.BgM.isPlaying);
		Console.WriteLine ("toast \"" + screen.Booster_text.text.Replace ("\n", " ") + "\" at x " + screen.Booster_Popup.transform.localPosition.x + ", backdrop alpha "
			+ screen.blackbg.renderer.material.color.a + ", score slider scrolls " + SliderControlHorizontal.mee.IsScrollCameraActive);
		// Six more seconds bring the run to 7 s.
		Engine.Run (6);
		Console.WriteLine ("at 7 s: music " + RPlayer.obj.BgM.isPlaying + "; score " + screen.Score.GetComponent<TextMesh> ().text + ", best " + screen.BestScore.GetComponent<TextMesh> ().text
			+ ", saved best scores " + string.Join (" ", PlayerPrefsX.GetIntArray ("HighScore")));
		// Instantiated copies of a root object are named with (Clone), so star effects are found
		// by that name. Positions are world positions.
		Console.WriteLine ("stars' alpha " + string.Join (" ", new[] { screen.Star1, screen.Star2, screen.Star3 }.Select (g => g.renderer.material.color.a))
			+ ", star effects at " + string.Join (" ", Engine.Objects.Where (g => g.name == "Effect(Clone)").Select (g => g.transform.position)));
		Console.WriteLine ("toast at x " + screen.Booster_Popup.transform.localPosition.x + ", backdrop alpha " + screen.blackbg.renderer.material.color.a + ", score slider scrolls " + SliderControlHorizontal.mee.IsScrollCameraActive);
		// Scores holds saved users with a level9 field, highest first. If Ann's 1500 was saved,
		// the order is Bob 2100, Ann 1500, Cy 1400. The indexer on Ann throws if level9 was never
		// set on her.
		Console.WriteLine ("Parse: Ann's level9 " + ParseUser.CurrentUser ["level9"] + "; scores for level 9: " + string.Join (", ", parseScoreLoaderScript.obj.Scores.Select (u => u.Username + " " + u ["level9"]))
			+ "; slider at " + SliderControlHorizontal.ScoreScrollerY);
		// Two more seconds make 9 s.
		Engine.Run (2);
		// Lit with an empty prefix lists every shown child of the screen; this keeps the names
		// ending in _pwr.
		Console.WriteLine ("at 9 s: unlock panel shown " + screen.boosterunlock.activeSelf + " at y " + screen.boosterunlock.transform.localPosition.y + " with " + string.Join (", ", Lit (screen, "").Where (n => n.EndsWith ("_pwr")))
			+ ": " + screen.boostername.text + " / " + screen.boosternametxt.text + " / " + screen.boosternametxt2.text + "; backdrop alpha " + screen.blackbg.renderer.material.color.a);
		// 4.5 s more makes 13.5 s. The lollipop flag reads 0, GetInt's default, if nothing set it.
		Engine.Run (4.5f);
		Console.WriteLine ("at 13.5 s: unlock panel at y " + screen.boosterunlock.transform.localPosition.y + ", backdrop alpha " + screen.blackbg.renderer.material.color.a
			+ ", lollipop flag saved " + PlayerPrefs.GetInt ("IsLolipopUnlocked"));
	}
}

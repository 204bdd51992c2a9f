/*
 * Builds the level-select map through Scenes.Map and checks the pieces, level numbers, locks,
 * stars, the marker, camera dragging, the lives and settings pages, the character's idle animation
 * and the scroller. Tests share static state such as LController.lcpause, LController.isEnabled
 * and the engine itself. For that reason parallel test runs are turned off for the assembly, and
 * each constructor resets the engine and clears the pause flag.
 */
using System.Linq;
using Parse;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>The level-select map and its pages, through the example's map scene.</summary>
public class MapTests
{
	public MapTests ()
	{
		Engine.Reset ();
		LController.lcpause = false;
	}

	/// <summary>
	/// Levels are found by the names Level1, Level2 and so on. A level counts as locked while its
	/// Lock child is active, and its number sprite's world position is where the marker is
	/// expected.
	/// </summary>
	static GameObject Level (int n) { return GameObject.Find ("Level" + n); }
	static bool Locked (int n) { return Program.Child (Level (n).transform, "Lock").activeSelf; }
	static Vector3 Number (int n) { return Level (n).transform.FindChild ("Lev_No").position; }

	[Fact]
	public void OpeningTheMapNumbersThePagesShowsLocksAndStarsAndMovesTheMarker ()
	{
		// With 12 levels unlocked and stars "32", the test expects 4 pieces, a Level30 but no
		// Level31, level 12 open and 13 locked, and levels 1 to 3 showing 3, 2 and 0 stars. The
		// stars string is padded with zeros to 25 characters.
		PlayerPrefs.SetInt (StoreManager.levelsUnlockedStr, 12);
		PlayerPrefs.SetString (StoreManager.levelstarsStr, "32");
		LController map = Scenes.Map ();
		Engine.Run (3.5f);

		Assert.Equal (4, map.pieces.Count);
		Assert.Equal ("30", Level (30).transform.FindChild ("Lev_No").GetComponent<exMobile.exSpriteFont> ().text);
		Assert.Null (Level (31));
		Assert.False (Locked (12));
		Assert.True (Locked (13));
		Assert.Equal (3, Program.Stars (Level (1)));
		Assert.Equal (2, Program.Stars (Level (2)));
		Assert.Equal (0, Program.Stars (Level (3)));
		Assert.Equal ("32" + new string ('0', 23), PlayerPrefs.GetString (StoreManager.levelstarsStr));
		Assert.Equal (Number (12).y, map.MovingIcon1.transform.position.y, 3);
		Assert.Equal (Number (12).x, map.MovingIcon1.transform.position.x, 3);
		Assert.Equal (new[] { Level (1), Level (25) }, new[] { map.Ls_PointerPosi [0], map.Ls_PointerPosi [24] });
	}

	[Fact]
	public void ANewPlayerGetsLevelOneOpenWithTheMarkerOnIt ()
	{
		// With nothing saved, only level 1 is open and the marker sits on it.
		LController map = Scenes.Map ();
		Engine.Run (3.5f);

		Assert.False (Locked (1));
		Assert.True (Locked (2));
		Assert.Equal (Number (1).y, map.MovingIcon1.transform.position.y, 3);
	}

	[Fact]
	public void SignedInTheStarsGoToTheParseUserAndThePictureToTheMarker ()
	{
		Program.SignIn ("Ann");
		LController map = Scenes.Map ();
		Engine.Frame ();
		Renderer picture = map.MovingIcon1.GetComponent<FBFriendLevelSelection> ().ProfilePic;
		// Signed in with FB logged in, a 25-zero stars string goes to the Parse user and the
		// marker's picture uses the user texture. Logged out, neither happens.
		Assert.Equal (new string ('0', 25), ParseUser.CurrentUser [StoreManager.levelstarsStr]);
		Assert.Same (GameStateManager.UserTexture, picture.material.mainTexture);

		Engine.Reset ();
		Program.SignIn ("Ann");
		FB.IsLoggedIn = false;
		map = Scenes.Map ();
		Engine.Frame ();
		Assert.False (ParseUser.CurrentUser.ContainsKey (StoreManager.levelstarsStr));
		Assert.Null (map.MovingIcon1.GetComponent<FBFriendLevelSelection> ().ProfilePic.material.mainTexture);
	}

	[Fact]
	public void DraggingScrollsTheCameraWithinThePagesUnlessInputIsOffOrPaused ()
	{
		PlayerPrefs.SetInt (StoreManager.levelsUnlockedStr, 12);
		Transform cam = Scenes.Map ().cam.transform;
		Engine.Run (3);
		float y = cam.position.y;
		// A 50-pixel drag moves the camera down at once by 50 × 0.013 × 1.95 = 1.2675 and clears
		// directClick. After 3 more seconds it has moved about 50 × 0.013 / 0.05 = 13 in all.
		Program.Drag (100, 150);
		Assert.Equal (y - 50 * 0.013f * 1.95f, cam.position.y, 3);
		Assert.False (LController.directClick);
		Engine.Run (3);
		Assert.Equal (y - 50 * 0.013f / 0.05f, cam.position.y, 1);

		// Very long drags stop at the lowest and highest positions, the top being 3 × 32.65 =
		// 97.95.
		Program.Drag (100, 5000);
		Engine.Run (1);
		Assert.Equal (1.638493f, cam.position.y);
		Program.Drag (5000, 100);
		Engine.Run (1);
		Assert.Equal (32.65f * 3, cam.position.y, 3);

		// With input off, a drag still brings the camera from 200 back to the top bound. With
		// lcpause set, one frame leaves 200 unchanged.
		LController.isEnabled = false;
		cam.position = new Vector3 (0, 200, 0);
		Program.Drag (5000, 100);
		Assert.Equal (32.65f * 3, cam.position.y, 3);
		LController.lcpause = true;
		cam.position = new Vector3 (0, 200, 0);
		Engine.Frame ();
		Assert.Equal (200, cam.position.y);
	}

	[Fact]
	public void ClickingTheLivesButtonOpensTheLivesPageOverTheMap ()
	{
		LController map = Scenes.Map ();
		Engine.Frame ();
		Assert.Null (GameObject.Find ("GetMoreLifes"));
		GameObject button = GameObject.Find ("LivesButton");
		// The click is sent as an OnMouseDown message. 1.5 s later the page is in place, the map
		// piece and marker are hidden, sfx0 has played, the black image is on and map input is
		// off.
		button.SendMessage ("OnMouseDown");
		Engine.Run (1.5f);

		GameObject page = GameObject.Find ("GetMoreLifes");
		Assert.False (map.pieces [1].activeSelf);
		Assert.False (map.MovingIcon1.activeSelf);
		Assert.Equal ("sfx0", RPlayer.obj.Source1.clip.name);
		Assert.Equal (0, button.transform.position.y, 3);
		Assert.False (Program.Child (GameObject.Find ("FBMessageButton").transform, "Badge").activeSelf);
		Assert.Equal (-3.609852f, page.transform.localPosition.y, 3);
		Assert.Equal (1, page.transform.localScale.x, 3);
		Assert.True (TargetBoard.obj.BlackImage.activeSelf);
		Assert.False (LController.isEnabled);
	}

	[Fact]
	public void TheSettingsPageComesInAndGoesAway ()
	{
		PlayerPrefs.SetInt (TargetBoard.soundStr, 0);
		Scenes.Map ();
		Engine.Frame ();
		SettingPageAnim settings = SettingPageAnim.obj;
		// Every child except the background counts as a settings button.
		GameObject[] buttons = Enumerable.Range (0, settings.transform.childCount).Select (i => settings.transform.GetChild (i).gameObject)
			.Where (b => b != settings.SettingBg).ToArray ();
		Assert.Equal (0, AudioListener.volume);
		Assert.False (settings.gameObject.activeSelf);

		// Sound off in prefs mutes the listener. At 0.15 s the About button is still at scale and
		// alpha 0 while input is already off. By 2 s all buttons are at 1 and the page is at y
		// -2.032.
		settings.ShowSettingPage ();
		Engine.Run (0.15f);
		Assert.Equal (0, settings.AboutBtn.transform.localScale.x, 3);
		Assert.Equal (0, settings.AboutBtn.renderer.material.color.a, 3);
		Assert.False (LController.isEnabled);
		Assert.True (TargetBoard.obj.BlackImage.activeSelf);
		Engine.Run (1.85f);
		Assert.Equal (-2.032f, settings.transform.localPosition.y, 3);
		Assert.All (buttons, b => Assert.Equal (1, b.transform.localScale.x, 2));
		Assert.All (buttons, b => Assert.Equal (1, b.renderer.material.color.a, 2));

		// Hiding keeps the black image for at least 1 s, then drops it and re-enables input by 1.2
		// s. By 1.5 s the page is at y 12 with the buttons shrunk to 0.
		settings.HideSettingPage ();
		Engine.Run (1);
		Assert.True (TargetBoard.obj.BlackImage.activeSelf);
		Engine.Run (0.2f);
		Assert.False (TargetBoard.obj.BlackImage.activeSelf);
		Assert.True (LController.isEnabled);
		Engine.Run (0.3f);
		Assert.Equal (12, settings.transform.localPosition.y, 3);
		Assert.All (buttons, b => Assert.Equal (0, b.transform.localScale.x, 2));
	}

	[Fact]
	public void TheCharacterBreathesAndBlinks ()
	{
		Scenes.Map ();
		LS_CharAnim character = GameObject.Find ("Character").GetComponent<LS_CharAnim> ();
		bool[] eyes = new bool[150];
		// Samples 150 frames. Scale dips to 0.97 in frames 0 to 29, reaches 1.0 in frames 30 to
		// 59, and dips again after frame 120. Char is off at frame 50, on at frame 125, and off
		// again a second later.
		float[] scales = Enumerable.Range (0, 150).Select (i => {
			Engine.Frame ();
			eyes [i] = character.Char.enabled;
			return character.transform.localScale.y;
		}).ToArray ();
		Assert.Equal (0.97f, scales.Take (30).Min (), 3);
		Assert.Equal (1.0f, scales.Skip (30).Take (30).Max (), 3);
		Assert.Equal (0.97f, scales.Skip (120).Min (), 3);
		Assert.False (eyes [50]);
		Assert.True (eyes [125]);
		Engine.Run (1);
		Assert.False (character.Char.enabled);
	}

	[Fact]
	public void TheScrollerFollowsTheAxisAndTouchesWithinSevenToEleven ()
	{
		Scenes.Map ();
		Transform scroller = GameObject.Find ("Scroller").transform;
		// A full vertical axis puts the scroller at y 10 after 0.1 s and 11.2 after 1.1 s. A touch
		// moving 20 down brings it to 10 in one frame and 6 after a second. With no touches, one
		// frame sets it to 7.
		Input.SetAxis ("Vertical", 1);
		Engine.Run (0.1f);
		Assert.Equal (10, scroller.position.y, 3);
		Engine.Run (1);
		Assert.Equal (11.2f, scroller.position.y, 3);
		Input.SetAxis ("Vertical", 0);
		Input.touches = new[] { new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2 (0, -20) } };
		Engine.Frame ();
		Assert.Equal (10, scroller.position.y, 3);
		Engine.Run (1);
		Assert.Equal (6, scroller.position.y, 3);
		Input.touches = new Touch[0];
		Engine.Frame ();
		Assert.Equal (7, scroller.position.y, 3);
	}
}

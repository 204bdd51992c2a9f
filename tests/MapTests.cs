using System.Linq;
using Parse;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Opening the level-select map, through the example's map scene.</summary>
public class MapTests
{
	public MapTests () { Engine.Reset (); }

	static GameObject Level (int n) { return GameObject.Find ("Level" + n); }
	static bool Locked (int n) { return Level (n).transform.FindChild ("Lock").gameObject.activeSelf; }
	static Vector3 Number (int n) { return Level (n).transform.FindChild ("Lev_No").position; }

	[Fact]
	public void OpeningTheMapNumbersThePagesShowsLocksAndStarsAndMovesTheMarker ()
	{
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
	}

	[Fact]
	public void ANewPlayerGetsLevelOneOpenWithTheMarkerOnIt ()
	{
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
}

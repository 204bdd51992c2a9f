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
	public static void Main ()
	{
		Map ();
	}

	/// <summary>Signs in to Facebook and the game's backend, as the game's sign-in does.</summary>
	public static void SignIn (string name)
	{
		FB.IsLoggedIn = true;
		new ParseUser { Username = name }.SignUpAsync ();
		GameStateManager.UserTexture = new Texture { name = name + "'s picture" };
	}

	/// <summary>The stars shown on a level button.</summary>
	public static int Stars (GameObject button)
	{
		return Enumerable.Range (1, 3).Count (i => button.transform.FindChild ("Star" + i).gameObject.activeSelf);
	}

	static void Map ()
	{
		Engine.Reset ();
		PlayerPrefs.SetInt (StoreManager.levelsUnlockedStr, 12);
		PlayerPrefs.SetString (StoreManager.levelstarsStr, "3231");
		SignIn ("Ann");
		LController map = Scenes.Map ();
		Engine.Run (3.5f);
		Console.WriteLine ("== Map: " + LController.totallevels + " levels on " + (map.pieces.Count - 1) + " pages of buttons");
		foreach (LoadThisLevel level in Engine.Objects.Select (g => g.GetComponent<LoadThisLevel> ()).Where (l => l).OrderBy (l => l.clevel))
			Console.WriteLine (level.name + ": number " + level.transform.FindChild ("Lev_No").GetComponent<exMobile.exSpriteFont> ().text
				+ (level.isLocked ? ", locked" : ", open") + ", stars " + Stars (level.gameObject));
		Console.WriteLine ("camera y " + map.cam.transform.position.y + "; marker at " + map.MovingIcon1.transform.position
			+ ", Level12's number at " + GameObject.Find ("Level12").transform.FindChild ("Lev_No").position);
		Console.WriteLine ("stars saved on " + ParseUser.CurrentUser.Username + "'s Parse user: " + ParseUser.CurrentUser [StoreManager.levelstarsStr]
			+ "; marker picture: " + map.MovingIcon1.GetComponent<FBFriendLevelSelection> ().ProfilePic.material.mainTexture.name);
	}
}

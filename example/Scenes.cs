using System.Linq;
using System.Reflection;
using exMobile;
using UnityEngine;

/// <summary>
/// The scenes as their scene files hold them: objects named as the scripts look them up, inspector
/// fields filled, a Renderer on each object, and the game's components added in the scene's order.
/// </summary>
public static class Scenes
{
	public static GameObject Make (string name, GameObject parent = null, float x = 0, float y = 0)
	{
		GameObject g = new GameObject (name);
		g.AddComponent<Renderer> ();
		if (parent)
			g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3 (x, y, 0);
		return g;
	}

	public static T Add<T> (string name, GameObject parent = null) where T : Component
	{
		return Make (name, parent).AddComponent<T> ();
	}

	/// <summary>Each empty GameObject or component field gets an object of its name under parent.</summary>
	public static T Fill<T> (T c, GameObject parent) where T : Component
	{
		foreach (FieldInfo f in typeof (T).GetFields (BindingFlags.Instance | BindingFlags.Public).Where (f => f.GetValue (c) == null)) {
			if (f.FieldType == typeof (GameObject))
				f.SetValue (c, Make (f.Name, parent));
			else if (f.FieldType == typeof (Renderer))
				f.SetValue (c, Make (f.Name, parent).renderer);
			else if (f.FieldType.IsSubclassOf (typeof (Component)))
				f.SetValue (c, Make (f.Name, parent).AddComponent (f.FieldType));
		}
		return c;
	}

	static AudioClip[] Clips (string name)
	{
		return Enumerable.Range (0, 4).Select (i => new AudioClip { name = name + i }).ToArray ();
	}

	/// <summary>What every scene holds: the store, the level list, the target board and the sounds.</summary>
	static void Common ()
	{
		Add<StoreManager> ("StoreManager");
		Add<MironoLevelParserXML> ("LevelParser");
		TargetBoard board = Fill (Add<TargetBoard> ("TargetBoard"), null);
		board.BlackImage.SetActive (false);
		RPlayer player = Fill (Add<RPlayer> ("RPlayer"), null);
		player.Clips1 = Clips ("sfx");
		player.Clips3 = Clips ("cheer");
		player.Clips4 = Clips ("crowd");
		Add<InitializeParseUser> ("ParseUser");
	}

	/// <summary>The level-select map: a top piece and one page of ten level buttons, which LController copies.</summary>
	public static LController Map ()
	{
		Common ();
		LController map = Fill (Add<LController> ("LController"), null);
		map.pieces.Add (Make ("Top"));
		Make ("bg", map.pieces [0]);
		GameObject page = Make ("Page");
		Make ("bg", page);
		for (int i = 0; i < 10; i++) {
			GameObject button = Make ("Button", page, i % 2 * 2 - 1, 3 * i - 13.5f);
			button.AddComponent<LoadThisLevel> ();
			Add<exSpriteFont> ("Lev_No", button);
			for (int s = 1; s <= 3; s++)
				Make ("Star" + s, button);
			Make ("Lock", button);
		}
		map.pieces.Add (page);
		Fill (map.MovingIcon1.AddComponent<FBFriendLevelSelection> (), map.MovingIcon1);
		FBMessageButton messages = Add<FBMessageButton> ("FBMessageButton");
		Fill (messages, messages.gameObject);
		Add<Buttonlives> ("LivesButton");
		Add<GetMoreLifeAnim> ("GetMoreLifes").transform.localPosition = new Vector3 (0, 12, 0);
		SettingPageAnim settings = Add<SettingPageAnim> ("SettingPage");
		settings.transform.localPosition = new Vector3 (0, 12, 0);
		Fill (settings, settings.gameObject);
		Fill (Add<LS_CharAnim> ("Character"), null);
		Add<VerticalScroller> ("Scroller").transform.position = new Vector3 (0, 9, 0);
		return map;
	}

	/// <summary>The booster bar and the pre-level booster picks.</summary>
	public static BoosterStrip Boosters ()
	{
		BoosterStrip strip = Add<BoosterStrip> ("BoosterStrip");
		Fill (strip, strip.gameObject);
		SelectedBoosterAnim picks = Add<SelectedBoosterAnim> ("SelectedBooster");
		Fill (picks, picks.gameObject);
		return strip;
	}

	/// <summary>The level-complete screen and what it uses.</summary>
	public static LcAnim LevelComplete ()
	{
		Common ();
		Add<ShuffleAnimation> ("Shuffle");
		Add<FadeImage> ("FadeImage");
		Add<parseScoreLoaderScript> ("ScoreLoader");
		Add<SliderControlHorizontal> ("ScoreSlider");
		Add<gameConfigs> ("gameConfigs");
		LcAnim screen = Add<LcAnim> ("LevelComplete");
		Fill (screen, screen.gameObject);
		screen.Score.AddComponent<TextMesh> ();
		screen.BestScore.AddComponent<TextMesh> ();
		screen.blackbg.renderer.material.color = new Color (0, 0, 0, 0);
		screen.boosterunlock.transform.localPosition = new Vector3 (0, 40, 0);
		screen.Booster_Popup.transform.localPosition = new Vector3 (10, 0, 0);
		screen.StarEff_1_posi.transform.localPosition = new Vector3 (-1, 3, 0);
		screen.StarEff_2_posi.transform.localPosition = new Vector3 (0, 3.5f, 0);
		screen.StarEff_3_posi.transform.localPosition = new Vector3 (1, 3, 0);
		return screen;
	}
}

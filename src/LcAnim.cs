/*
 * Drives the level-complete screen. On Start it saves the level's best score, and a "well done"
 * character slides in; that tween's completion starts a timed chain. AfterWelldone schedules Anim,
 * which snaps the boards, buttons, score labels and character to hidden states and then staggers
 * fades, moves and elastic scales. The close button's last scale calls ShowScore, which fills in
 * the scores and reveals the stars one by one, each star tween's completion calling the next.
 * Separately, PlayerPrefs flags make booster toasts and power-unlock panels appear once each,
 * dimming a background and pausing a horizontal scroll camera while they show.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LcAnim : MonoBehaviour
{
	public GameObject Board1;
	public GameObject Board2;
	public GameObject NextBtn;
	public GameObject ShareBtn;
	public GameObject FBButton;
	public GameObject CloseBtn;
	public GameObject Star1;
	public GameObject Star2;
	public GameObject Star3;
	public GameObject Score;
	public GameObject BestScore;
	public Animator Charactor;
	public GameObject Booster_Popup;
	public TextMesh Booster_text;

	public Vector3 Star1_pos;
	public Vector3 Star2_pos;
	public Vector3 Star3_pos;

	/// <summary>
	/// Shared by all three stars: its alpha is zeroed in Start so the stars stay invisible, then it
	/// is set to opaque white just before each star is revealed.
	/// </summary>
	private Color starColor;
	public GameObject Effect;
	public GameObject StarEff_1_posi;
	public GameObject StarEff_2_posi;
	public GameObject StarEff_3_posi;
	/// <summary>
	/// FIFO of effect spawn markers. Each Enqueue is paired with exactly one delayed StarEffect
	/// call, which dequeues exactly once, so the queue has an entry whenever StarEffect runs.
	/// </summary>
	private Queue<GameObject> Effect_posi = new Queue<GameObject> ();

	private Vector3 Board1_pos = new Vector3 (0f, 2.65f, 1F);
	private Vector3 Board2_pos = new Vector3 (0f, -2.77f, 0.95f);
	private Vector3 NextBtn_pos = new Vector3 (-1.305483f, -0.079F, 0.99f);
	private Vector3 ShareBtn_pos = new Vector3 (1.372642f, -0.079F, 0.99f);
	private Vector3 CloseBtn_pos = new Vector3 (3.023591f, 5.511149f, 0.9719849f);
	private Vector3 Char_pos = new Vector3 (0.1041272f, 4.640158f, 4.640158f);
	private Vector3 Score_pos = new Vector3 (0.07111039f, 2.117219f, 2.117219f);
	private Vector3 BestScore_pos = new Vector3 (0.3461368f, 1.216407f, 0.968622f);


	/// <summary>
	/// Stars 1 and 3 share a scale. Star 2 is larger in x and y but keeps z at 1.
	/// </summary>
	private Vector3 Star1_Scale = new Vector3 (0.8550f, 0.8550f, 0.8550f);
	private Vector3 Star2_Scale = new Vector3 (1.273651f, 1.273651f, 1f);
	private Vector3 Star3_Scale = new Vector3 (0.8550f, 0.8550f, 0.8550f);

	/// <summary>
	/// Best score per level, indexed by level number minus one (level 1 is index 0), saved under
	/// the "HighScore" key.
	/// </summary>
	private int[] High_Score;
	
	public Animator Welldone_Char;
	public TextMesh Level_no;
	public GameObject boosterunlock;
	public GameObject lolipop_pwr;
	public GameObject magic_pwr;
	public GameObject chacoplus_pwr;
	public GameObject grid_pwr;
	public GameObject swap_pwr;

	public GameObject blackbg;

	/// <summary>
	/// PlayerPrefs keys for the booster toasts. A non-empty stored string means that toast has
	/// already been shown.
	/// </summary>
	public static string booster1_unlock = "booster1unlock";
	public static string booster2_unlock = "booster2unlock";
	public static string booster3_unlock = "booster3unlock";
	public TextMesh boostername;
	public TextMesh boosternametxt;
	public TextMesh boosternametxt2;

	/// <summary>
	/// Awake runs before Start, so the fade is turned off and unused assets are released before the
	/// results sequence builds.
	/// </summary>
	private void Awake ()
	{	
		if (FadeImage.Instance) {
			FadeImage.Instance.SetFade (false);
		}
		Resources.UnloadUnusedAssets ();
		GC.Collect ();
	}

	void Start ()
	{
		// The Welldone_Char tween takes 1 s and then calls AfterWelldone. Everything else in the
		// results animation is timed from that callback.
		ShuffleAnimation.Instance.Reset ();
		boosterunlock.SetActive (false);
		Welldone_Char.enabled = false;
		iTween.MoveTo (Welldone_Char.gameObject, iTween.Hash ("x", -0.9f, "y", 1f, "z", -5, "time", 1f, "delay", 0, "islocal", true, "easetype", "easeInOut", "onComplete", "AfterWelldone", "onCompleteTarget", gameObject));

		// Loads the per-level array, then pads it to the current level count before indexing it.
		// Example: level 3 scores 1500 and index 2 holds 1200, so index 2 becomes 1500, is saved,
		// and is reloaded.
		High_Score = PlayerPrefsX.GetIntArray ("HighScore", 0, LController.totallevels);
		SetHighScoresOnUpdate ();
		if (High_Score [MironoLevelParserXML.currentLevel - 1] < JMFUtils.gm.score) {
			High_Score [MironoLevelParserXML.currentLevel - 1] = (int)JMFUtils.gm.score;
			PlayerPrefsX.SetIntArray ("HighScore", High_Score);
			High_Score = PlayerPrefsX.GetIntArray ("HighScore");
		}
		
		Booster_Popup.SetActive (false);
		// Stars are made transparent here and turn opaque only as ShowScore and ShowStars2/3
		// reveal them.
		starColor.a = 0;
		Charactor.enabled = false;

		Score.SetActive (false);
		BestScore.SetActive (false);
		Star1.renderer.material.color = starColor;
		Star2.renderer.material.color = starColor;
		Star3.renderer.material.color = starColor;
		RPlayer.obj.PlayClip (0, 1000);
		RPlayer.obj.PlaySource3Clip (0, 1000);
		RPlayer.obj.PlaySource4Clip (0, 1000);		

		// Background music starts 3 s after the clips above.
		Invoke ("playbgsndfun", 3f);

		Level_no.text = "Level " + TargetBoard.obj.LevelNo;
		BoosterUnlockPopup ();
	}

	void BoosterUnlockPopup ()
	{
		
		// All three checks compare the same stored unlock count against 4, 11 and 12, so at most
		// one toast fires per call. Setting the key before showing makes each toast appear only
		// once. The toast slides to x = 0 over 1 s; a second tween, delayed 5 s, slides it out to
		// x = 10.
		if (PlayerPrefs.GetInt (StoreManager.levelsUnlockedStr) == 4 && string.IsNullOrEmpty (PlayerPrefs.GetString (booster1_unlock, string.Empty))) {
			PlayerPrefs.SetString (booster1_unlock, "boosterunlocked");
			Booster_Popup.SetActive (true);
			Booster_text.text = "You have unlocked\nColor Cake";
			iTween.MoveTo (Booster_Popup, iTween.Hash ("x", 0, "time", 1, "islocal", true));
			StartCoroutine (HandleFBScroller ());
			iTween.MoveTo (Booster_Popup, iTween.Hash ("x", 10, "time", 1,"delay",5, "islocal", true));
			ShowTransparentBG ();
		}
		if (PlayerPrefs.GetInt (StoreManager.levelsUnlockedStr) == 11 && string.IsNullOrEmpty (PlayerPrefs.GetString (booster2_unlock, string.Empty))) {
			PlayerPrefs.SetString (booster2_unlock, "boosterunlocked");
			Booster_Popup.SetActive (true);
			Booster_text.text = "You have unlocked\nHorizaltal Power";
			iTween.MoveTo (Booster_Popup, iTween.Hash ("x", 0, "time", 1, "islocal", true));
			StartCoroutine (HandleFBScroller ());
			iTween.MoveTo (Booster_Popup, iTween.Hash ("x", 10, "time", 1,"delay",5,  "islocal", true));
			ShowTransparentBG ();
		}
		if (PlayerPrefs.GetInt (StoreManager.levelsUnlockedStr) == 12 && string.IsNullOrEmpty (PlayerPrefs.GetString (booster3_unlock, string.Empty))) {
			PlayerPrefs.SetString (booster3_unlock, "boosterunlocked");
			Booster_Popup.SetActive (true);
			Booster_text.text = "You have unlocked\nVerticle Power";
			iTween.MoveTo (Booster_Popup, iTween.Hash ("x", 0, "time", 1, "islocal", true));
			StartCoroutine (HandleFBScroller ());
			iTween.MoveTo (Booster_Popup, iTween.Hash ("x", 10, "time", 1,"delay",5,  "islocal", true));
			ShowTransparentBG ();
		}


	}
	
	public void ShowTransparentBG ()
	{
		// Half dark behind the toast, and clear again when it leaves at 5 s.
		iTween.FadeTo (blackbg, iTween.Hash ("alpha", 0.5f, "time", 0.5f));
		iTween.FadeTo (blackbg, iTween.Hash ("alpha", 0, "time", 0.5f, "delay", 5));
	}

	/// <summary>
	/// Turns off camera scrolling for 5.5 s while a toast or unlock panel is up, then turns it back
	/// on. Both steps are skipped when no SliderControlHorizontal.mee instance exists.
	/// </summary>
	public IEnumerator HandleFBScroller ()
	{
		if(SliderControlHorizontal.mee)
		{
			SliderControlHorizontal.mee.IsScrollCameraActive = false;
		}
		yield return new WaitForSeconds (5.5f);
		if(SliderControlHorizontal.mee)
		{

			SliderControlHorizontal.mee.IsScrollCameraActive = true;
		}
	}

	public void SetHighScoresOnUpdate ()
	{
		// Rebuilds the array when it is shorter than the level count, or equal to it. Example: 20
		// stored entries with 25 levels yields entries 0–19 copied and 20–24 set to 0. A longer
		// stored array is left as is.
		if(LController.totallevels >= High_Score.Length)
		{
			int[] tempHighScore = new int[LController.totallevels];
			for(int i = 0; i < LController.totallevels; i++)
			{
				if(i < High_Score.Length)
				{
					tempHighScore[i] = High_Score[i];
				}
				else
				{
					tempHighScore[i] = 0;
				}
			}
			PlayerPrefsX.SetIntArray ("HighScore", tempHighScore);
			High_Score = PlayerPrefsX.GetIntArray ("HighScore");
		}
	}
		
	void playbgsndfun ()
	{
		RPlayer.obj.PlayBgM (true);
	}

	/// <summary>
	/// Anim is scheduled 0.3 s after the 1 s delay on the character's exit tween, so the board
	/// comes in while the character is leaving.
	/// </summary>
	void AfterWelldone ()
	{
		Welldone_Char.enabled = true;
		iTween.MoveTo (Welldone_Char.gameObject, iTween.Hash ("x", -30, "z", -5, "time", 1f, "delay", 1, "islocal", true, "easetype", "easeInOutBack", "onComplete", "Anim2", "onCompleteTarget", gameObject));
		Invoke ("Anim", 1.3f);
	}

	void Anim ()
	{
		// The zero-time tweens snap every element into its hidden start state before the delayed
		// tweens below animate it. Buttons get x scale 0 and y scale 1, so they later widen from a
		// thin line.
		iTween.FadeTo (NextBtn, iTween.Hash ("alpha", 0, "time", 0));
		iTween.FadeTo (ShareBtn, iTween.Hash ("alpha", 0, "time", 0));
		iTween.FadeTo (Charactor.gameObject, iTween.Hash ("alpha", 0, "time", 0));
		iTween.FadeTo (CloseBtn, iTween.Hash ("alpha", 0, "time", 0));
		
		iTween.FadeTo (Score, iTween.Hash ("alpha", 0, "time", 0));
		iTween.FadeTo (BestScore, iTween.Hash ("alpha", 0, "time", 0));

		iTween.ScaleTo (NextBtn, iTween.Hash ("x", 0f, "y", 1f, "time", 0));
		iTween.ScaleTo (ShareBtn, iTween.Hash ("x", 0f, "y", 1f, "time", 0));
		iTween.ScaleTo (CloseBtn, iTween.Hash ("x", 0f, "y", 1f, "time", 0));
		iTween.ScaleTo (Score, iTween.Hash ("x", 0f, "y", 0f, "time", 0));
		iTween.ScaleTo (BestScore, iTween.Hash ("x", 0, "y", 0f, "time", 0));
		iTween.ScaleTo (Charactor.gameObject, iTween.Hash ("x", 0, "y", 0f, "time", 0));
		
		iTween.MoveTo (Score, iTween.Hash ("x",Score_pos.x ,"time", 0, "islocal", true));
		iTween.MoveTo (BestScore, iTween.Hash ("x",BestScore_pos.x ,"time", 0, "islocal", true));

		// Both boards slide vertically to their stored local y. Only the y of each stored position
		// is used.
		iTween.MoveTo (Board1, iTween.Hash ("y", Board1_pos.y, "time", 0.5f, "delay", 0.2f, "easetype", "easeInOutBack", "islocal", true));
		iTween.MoveTo (Board2, iTween.Hash ("y", Board2_pos.y, "time", 0.5f, "delay", 0.01f, "easetype", "easeInOutBack", "islocal", true));
		
		iTween.MoveTo (NextBtn, iTween.Hash ("x", NextBtn_pos.x, "time", 0, "delay", 0.2f, "islocal", true));
		iTween.MoveTo (ShareBtn, iTween.Hash ("x", ShareBtn_pos.x, "time", 0, "delay", 0.2f, "islocal", true ));
		iTween.MoveTo (FBButton, iTween.Hash ("x", 0, "time", 0.5f, "delay", 1, "islocal", true ));
		
		
		iTween.FadeTo (NextBtn, iTween.Hash ("alpha", 1, "time", 0.5f, "delay", 0.9f));
		iTween.FadeTo (ShareBtn, iTween.Hash ("alpha", 1, "time", 0.5f, "delay", 1f));
		iTween.FadeTo (CloseBtn, iTween.Hash ("alpha", 1, "time", 0.5f, "delay", 1.2f));
		iTween.FadeTo (Charactor.gameObject, iTween.Hash ("alpha", 1, "time", 0, "delay", 0));
		
		// Zero time and zero delay put the character straight at scale 1.23, so the elastic
		// easetype has no visible effect.
		iTween.ScaleTo (Charactor.gameObject, iTween.Hash ("x", 1.23, "y", 1.23, "z", 1.23, "time", 0, "delay", 0f, "easetype", "easeOutElastic"));
		
		// Button scale-ins are staggered 0.2 s apart. The close button finishes last, at 1.4 + 0.5
		// = 1.9 s after Anim starts, and its completion calls ShowScore.
		iTween.ScaleTo (NextBtn, iTween.Hash ("x", 1, "y", 1, "time", 0.5f, "delay", 1f, "easetype", "easeOutElastic"));
		iTween.ScaleTo (ShareBtn, iTween.Hash ("x", 1, "y", 1, "time", 0.5f, "delay", 1.20f, "easetype", "easeOutElastic"));
		iTween.ScaleTo (CloseBtn, iTween.Hash ("x", 1, "y", 1, "time", 0.5f, "delay", 1.4f, "easetype", "easeOutElastic", "onComplete", "ShowScore","onCompleteTarget", gameObject));
		iTween.MoveTo (CloseBtn, iTween.Hash ("y", CloseBtn_pos.y, "time", 0.8f, "delay", 0.4f, "easetype", "easeInOutBack", "islocal", true));

		
		iTween.FadeTo (Score, iTween.Hash ("alpha", 1, "time", 0.5f, "delay", 1.6f));
		iTween.FadeTo (BestScore, iTween.Hash ("alpha", 1, "time", 0.5f, "delay", 1.7f));
		
		iTween.ScaleTo (Score, iTween.Hash ("x", 0.08107963f, "y", 0.08107963f, "time", 0.5f, "delay", 1.7, "easetype", "easeOutElastic"));
		iTween.ScaleTo (BestScore, iTween.Hash ("x", 0.08107963f, "y", 0.08107963f, "time", 0.5f, "delay", 1.8f, "easetype", "easeOutElastic"));

		// Runs right away, so any unlock panel is scheduled 5 s after Anim starts.
		checkUnlock ();
	}



	/// <summary>
	/// Invoked 5 s after showUnlockPower. It moves the panel off to local y = 40 and clears the
	/// dark background.
	/// </summary>
	void hideUnlockPower ()
	{
		iTween.FadeTo (blackbg, iTween.Hash ("alpha", 0, "time", 0.3f));
		
		iTween.MoveTo (boosterunlock, iTween.Hash ("y", 40, "time", 0.8f, "delay", 0.1f, "easetype", "easeInOutBack", "islocal", true));
	}

	/// <summary>
	/// All five power icons are hidden first, so only the one matching this level can be visible.
	/// Each unlock is stored as a PlayerPrefs flag. Example: the first clear of level 10 sets
	/// IsChacoplusUnlocked from 0 to 1 and shows its panel; replaying level 10 shows nothing.
	/// Levels other than 9, 10, 13, 14 and 20 do nothing.
	/// </summary>
	void checkUnlock ()
	{
		lolipop_pwr.SetActive (false);
		magic_pwr.SetActive (false);
		chacoplus_pwr.SetActive (false);
		swap_pwr.SetActive (false);
		grid_pwr.SetActive (false);
		switch (TargetBoard.obj.LevelNo) {
		case 9:
			if (0 == PlayerPrefs.GetInt ("IsLolipopUnlocked", 0)) {
				PlayerPrefs.SetInt ("IsLolipopUnlocked", 1);
				boostername.text = "Pastry Popper";
				boosternametxt.text = "Pops one pastry ...";
				boosternametxt2.text = "... from the board";
				Invoke ("showUnlockPower", 5);
				lolipop_pwr.SetActive (true);
			}
			break;
		case 14:
			if (0 == PlayerPrefs.GetInt ("IsMagicUnlocked", 0)) {
				PlayerPrefs.SetInt ("IsMagicUnlocked", 1);
				boostername.text = "Color Cake";
				boosternametxt.text = "Removes all pastries of";
				boosternametxt2.text = "one color from the board";
				Invoke ("showUnlockPower", 5);
				magic_pwr.SetActive (true);
			}
			break;
		case 10:
			if (0 == PlayerPrefs.GetInt ("IsChacoplusUnlocked", 0)) {
				PlayerPrefs.SetInt ("IsChacoplusUnlocked", 1);
				boostername.text = "Criss Cross Cutters";
				boosternametxt.text = "Clears one row and";
				boosternametxt2.text = "one column full of pastries";
				Invoke ("showUnlockPower", 5);
				chacoplus_pwr.SetActive (true);
			}
			break;
		case 20:
			if (0 == PlayerPrefs.GetInt ("IsSwapUnlocked", 0)) {
				PlayerPrefs.SetInt ("IsSwapUnlocked", 1);
				boostername.text = "Oven Mittens";
				boosternametxt.text = "Helps to make...";
				boosternametxt2.text = "... one free swap";
				Invoke ("showUnlockPower", 5);
				swap_pwr.SetActive (true);
			}
			break;
		case 13:
			if (0 == PlayerPrefs.GetInt ("IsGridUnlocked", 0)) {
				PlayerPrefs.SetInt ("IsGridUnlocked", 1);
				boostername.text = "Flavour Bomb ";
				boosternametxt.text = "Explodes to clear !";
				boosternametxt2.text = "... nearby pastries";
				Invoke ("showUnlockPower", 5);
				grid_pwr.SetActive (true);
			}
			break;
		default:
			break;
		}
	}
	
	/// <summary>
	/// The background is snapped to transparent first so its fade to fully opaque always starts
	/// from clear. The panel slides to local y = 0 and is hidden 5 s later.
	/// </summary>
	void showUnlockPower ()
	{
		boosterunlock.SetActive (true);
		iTween.FadeTo (blackbg, iTween.Hash ("alpha", 0, "time", 0));
		iTween.FadeTo (blackbg, iTween.Hash ("alpha", 1, "time", 0.6f, "delay", .5f)); 
		iTween.MoveTo (boosterunlock, iTween.Hash ("y", 0, "time", 0.8f, "delay", 0.1f, "easetype", "easeInOutBack", "islocal", true));
		StartCoroutine (HandleFBScroller ());
		Invoke ("hideUnlockPower", 5);
	}
	
	/// <summary>
	/// Called when star 1's scale tween completes. Delayadd is scheduled 1 s later whether or not a
	/// second star is earned.
	/// </summary>
	void ShowStars2 ()
	{		
		if(bar.StarCount > 1)
		{
			RPlayer.obj.PlayClip (2, 1000);
			iTween.ScaleTo (Star2, iTween.Hash ("x", Star2_Scale.x, "y", Star2_Scale.y, "z", Star2_Scale.z, "time", 0.3f, "delay", 0, "easetype", "easeOutSine", "islocal", true, "onComplete", "ShowStars3", "onCompleteTarget", gameObject));
			starColor.a = 1f;
			starColor.b = 1f;
			starColor.r = 1f;
			starColor.g = 1f;
			Star2.renderer.material.color = starColor;
			Effect_posi.Enqueue (StarEff_2_posi);
			Invoke ("StarEffect", 0.3f);
		}
		Invoke("Delayadd",1f);
	}
	
	/// <summary>
	/// Runs the level-complete page actions, if a gameConfigs instance exists.
	/// </summary>
	void Delayadd ()
	{
		if (gameConfigs.mee) {
			gameConfigs.mee.runActions (gameConfigs.LEVELCOMPLETE_page);
		}
	}
	/// <summary>
	/// Called from star 2's tween completion, and only a count of exactly 3 reveals the third star.
	/// </summary>
	void ShowStars3 ()
	{
		if (bar.StarCount == 3) {
			RPlayer.obj.PlayClip (3, 1000);
			iTween.ScaleTo (Star3, iTween.Hash ("x", Star3_Scale.x, "y", Star3_Scale.y, "z", Star3_Scale.z, "time", 0.3f, "delay", 0, "easetype", "easeOutSine", "islocal", true));
			starColor.a = 1f;
			starColor.b = 1f;
			starColor.r = 1f;
			starColor.g = 1f;
			Star3.renderer.material.color = starColor;
			Effect_posi.Enqueue (StarEff_3_posi);
			Invoke ("StarEffect", 0.3f);
		}
	}
	
	/// <summary>
	/// Reached from the close button's final scale tween. It starts the star chain and the score
	/// upload.
	/// </summary>
	void ShowScore ()
	{
		Score.SetActive (true);
		BestScore.SetActive (true);
		Score.GetComponent<TextMesh> ().text = "" + JMFUtils.gm.score;
		// Reads the array Start already updated, so a new record shows the same value as Score.
		BestScore.GetComponent<TextMesh> ().text = "" + High_Score [MironoLevelParserXML.currentLevel - 1];
		Charactor.enabled = true;
		// With zero stars no star tween starts, so ShowStars2, ShowStars3 and the Delayadd call
		// are not reached from this chain.
		if (bar.StarCount > 0) {
			RPlayer.obj.PlayClip (1, 1000);
			iTween.ScaleTo (Star1, iTween.Hash ("x", Star1_Scale.x, "y", Star1_Scale.y, "z", Star1_Scale.z, "time", 0.3f, "delay", 0, "easetype", "easeOutSine", "islocal", true, "onComplete", "ShowStars2", "onCompleteTarget", gameObject));
			starColor.a = 1f;
			starColor.b = 1f;
			starColor.r = 1f;
			starColor.g = 1f;
			Star1.renderer.material.color = starColor;
			// Each StarEffect takes the oldest queued position when it fires, 0.3 s later, so star 1
			// keeps its own even when star 2 is queued before star 1's effect fires.
			Effect_posi.Enqueue (StarEff_1_posi);
			Invoke ("StarEffect", 0.3f);
		}
		
		if (InitializeParseUser.mee)
		{
			// Uploads the stored best for this level, not the score from this run, under the key
			// "level" followed by the level number.
			InitializeParseUser.mee.saveUserDataToParse ("level" + MironoLevelParserXML.currentLevel, High_Score [MironoLevelParserXML.currentLevel - 1]);
		}
		
		if (parseScoreLoaderScript.obj)
		{
			// The scroller value is set before the score request for the current level is made.
			SliderControlHorizontal.ScoreScrollerY = 0.5f;
			parseScoreLoaderScript.obj.getAllScoresFromParse (MironoLevelParserXML.currentLevel);
		}
	}
	
	/// <summary>
	/// Spawns one Effect copy at the oldest queued marker's position and rotation, consuming that
	/// marker.
	/// </summary>
	void StarEffect ()
	{
		GameObject posi = Effect_posi.Dequeue ();
		Instantiate (Effect, posi.transform.position, posi.transform.rotation);
	}
}

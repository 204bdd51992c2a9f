/*
 * Builds a vertical level-select map and scrolls it by dragging. At Awake it clones page objects
 * until they hold enough level slots for totallevels and stacks them distance_to_attach apart. It
 * then numbers every child not named "bg" as a level, sets up stars and locks from PlayerPrefs,
 * moves the camera to the stored current level and animates a marker icon there. Update moves the
 * camera with mouse drags and inertia, and keeps it inside vertical limits. totallevels must be
 * set before Awake runs, and obj holds the live instance for other scripts.
 */
using System.Collections.Generic;
using UnityEngine;
using exMobile;

public class LController: MonoBehaviour {

	public float distance_to_attach = 32.65f;
	public static int  totallevels;
	public static bool isEnabled = true;
	public static bool directClick = true;
	/// <summary>
	/// onpress is true while the mouse button is held, and inity is the pointer y from the previous
	/// frame.
	/// </summary>
	bool onpress, isMoving;
	float ydiff, inity;
	Vector3 camdif = new Vector3();
	Vector3 initposi = new Vector3();
	Vector3 diff = new Vector3();
	public GameObject cam;
	public List<GameObject> pieces = new List<GameObject>();
	public static LController obj;
	List<GameObject> levels = new List<GameObject>();
	public GameObject[] Ls_PointerPosi;
	int index = 0;
	Vector3 focus_dist;
	
	public GameObject MovingIcon1;
	/// <summary>
	/// Vertical camera step for each frame: it comes from the drag while pressed and decays after
	/// release.
	/// </summary>
	float offset = 0.0023f;
	int currentLevel;
	public static bool isnextClicked = false;
	Vector3 speed = new Vector3 (0, 2, 0);
	bool checkCurrentlevel;
	public static bool lcpause = false;
	
	// Use this for initialization
	void Awake () {
		obj = this;
		if(SliderControlHorizontal.mee)
			SliderControlHorizontal.mee.HideMe();
		
		NewStart();
		GameController.isSinglePlayer = true;
	}
	
	public void HidePieces()
	{
		for (int i = 0;  i < pieces.Count; i++) 
		{
			pieces[i].SetActive(false);
		}
		MovingIcon1.SetActive(false);
	}
	
	public void ShowPieces()
	{
		for (int i = 0;  i < pieces.Count; i++) 
		{
			pieces[i].SetActive(true);
		}
		MovingIcon1.SetActive(true);
	}
	
	void CallInAwake()
	{
		StarsStringSet();
	}
	
	void NewStart()
	{
		Debug.Log("Stars set up");
		StarsStringSet();
		bar.StarCount = 0;
		index = 0;
		// AssignLevs fills only the first totallevels entries of this array, even if the pages
		// hold more level slots.
		Ls_PointerPosi = new GameObject[totallevels];
		isEnabled = true;
		
		//Duplicating all the Pages if players are more than the levels in the one page
		int count = 1;
		// Each page gives childCount-1 slots because its "bg" child is skipped, and pieces[0] is
		// not counted. If every page has 11 children and totallevels is 25, limit goes 10, 20, 30,
		// so two clones are added.
		int limit = pieces[count].transform.childCount-1;
		while(limit < totallevels)
		{
			pieces.Add((Instantiate(pieces[count]) as GameObject));
			count += 1;
			limit += pieces[count].transform.childCount-1;
		}
		
		//Positon setting as well as assigning levs for pages
		for(int i = 0;i < pieces.Count;i++)
		{
			// Each page sits distance_to_attach above the one before it.
			if(i > 0)
				pieces[i].transform.position = pieces[i-1].transform.position + new Vector3 (0,distance_to_attach,0);
			
			// AssignLevs keeps advancing the field no, so level numbers run on from one page to
			// the next, starting at 1.
			AssignLevs(pieces[i]);
		}
		
		//Setting up stars
		
		for(int j = 0;j < levels.Count;j++)
		{
			if(j >= totallevels)
				break;
			
			levels[j].GetComponent<LoadThisLevel>().starSetupFun();
		}
		
		currentLevel = PlayerPrefs.GetInt(StoreManager.levelsUnlockedStr);
		
		//Locking the not opened ones
		checkCurrentlevel = true;
		for(int i = 0;i < levels.Count;i++)
		{
			levels[i].GetComponent<LoadThisLevel>().starSetupFun();
			// With a stored unlocked count of 3, indices 0 to 2 (levels 1 to 3) unlock and all the
			// others lock.
			if(i < PlayerPrefs.GetInt(StoreManager.levelsUnlockedStr))
			    levels[i].GetComponent<LoadThisLevel>().isLocked = false;
			else
				levels[i].GetComponent<LoadThisLevel>().isLocked = true;
			
			levels[i].GetComponent<LoadThisLevel>().CheckLocks();
		}
		
		ShowPieces();
		
		StandOnLevel(currentLevel);
	}
	
	
	
	public void StandOnLevel(int no)
	{
		// Uses levels[1], so at least two level slots must exist.
		focus_dist = levels[1].transform.position - cam.transform.position;
		
		Debug.Log(no+ " : " + levels.Count);
		// no is 1-based and must lie between 1 and levels.Count. The level's y is added to the
		// camera's current y rather than replacing it.
		Vector3 v1 = levels[no-1].transform.position +  focus_dist;
		cam.transform.position += new Vector3(0,v1.y,0);
		
		
		if(FB.IsLoggedIn)
		{
			MovingIcon1.GetComponent<FBFriendLevelSelection>().ProfilePic.material.mainTexture = GameStateManager.UserTexture;
		}
		
			if(currentLevel > 1)
			{
				// After a "next" click the icon travels from the previous level; otherwise it
				// animates onto the current level in place.
				if(isnextClicked)
					MoveIcon(MovingIcon1,currentLevel-1,currentLevel);
				else
					MoveIcon(MovingIcon1,currentLevel,currentLevel);
			}
			else
			{
				MoveIcon(MovingIcon1,1,1);
			}
		
		// Cleared so the travel animation plays only once per click.
		isnextClicked = false;
	}
	
	public void MoveIcon(GameObject fc,int frm_no,int to_lno)
	{
		// Numbers below 1 are raised to 1; there is no check against the upper end.
		if(frm_no < 1)
			frm_no = 1;
		
		if(to_lno < 1)
			to_lno = 1;
		
		// The icon snaps to the start level's "Lev_No" child, then tweens to the target over 2 s
		// after a 1 s delay.
		fc.transform.position = levels[frm_no-1].transform.FindChild("Lev_No").position;
		
		
		Vector3 v3 = levels[to_lno-1].transform.FindChild("Lev_No").position;
		iTween.MoveTo(fc,
			iTween.Hash("x",v3.x,
				"y",v3.y,"z",v3.z,
				"time",2,"delay",1,
				"easeType",iTween.EaseType.easeOutSine
				 
			           ));
	}
	
	public void MoveIcon(GameObject fc,int frm_no,int to_lno,float bufferZ)
	{
		if(frm_no < 1)
			frm_no = 1;
		
		if(to_lno < 1)
			to_lno = 1;
		
		fc.transform.position = levels[frm_no-1].transform.FindChild("Lev_No").position;
		
		
		Vector3 v3 = levels[to_lno-1].transform.FindChild("Lev_No").position;
		iTween.MoveTo(fc,
			iTween.Hash("x",v3.x,
				"y",v3.y,"z",v3.z,
				"time",2,"delay",1,
				"easeType",iTween.EaseType.easeOutSine
				 
			           ));
	}
	
	
	/// <summary>
	/// Keeps one star character per level. A stored string shorter than totallevels is padded with
	/// '0', for example "32" with 4 levels becomes "3200". A string that is long enough is left
	/// unchanged.
	/// </summary>
	public static void StarsStringSet()
	{
		string starString = string.Empty;
		// Check if in length is restricted with number of levels
		// Otherwise create string to preventcrash in future updates
		char[] c = PlayerPrefs.GetString(StoreManager.levelstarsStr, string.Empty).ToCharArray();
		if(totallevels > c.Length)
		{
			for(int i = 0;i < totallevels;i++)
			{
				if(i < c.Length)
				{
					starString +=  c[i];
				}
				else
				{
					starString += '0';
				}
			}
			
			PlayerPrefs.SetString(StoreManager.levelstarsStr,starString);
			
			// The padded string is also saved remotely, but only while a Parse user instance
			// exists and a Facebook login is active.
			if(InitializeParseUser.mee && FB.IsLoggedIn)
			{
				InitializeParseUser.mee.saveUserDataToParse(
					StoreManager.levelstarsStr,
					starString);
			}
		}
	}
	
	
	
	void AssignLevs(GameObject pce)
	{
		for(int i = 0;i < pce.transform.childCount;i++)
		{
			if(pce.transform.GetChild(i).name != "bg"){
				GameObject g = pce.transform.GetChild(i).gameObject;
				g.name = "Level" + no;
				exSpriteFont f = g.transform.FindChild("Lev_No").GetComponent<exSpriteFont>();
				f.text = no.ToString();
				f.Commit();
				
				if(index < totallevels)
				{
					Ls_PointerPosi[index++] = g;
				}
				
				g.GetComponent<LoadThisLevel>().clevel = no;
				levels.Add(g);
				no += 1;
			}
		}
	}
	
	/// <summary>
	/// Next level number to assign. It starts at 1 and is advanced by AssignLevs.
	/// </summary>
	int no = 1;
	void Update () {
		
		// lcpause stops all scrolling and both clamps.
		if(lcpause) return;
		
		if(isEnabled)
		{
			if(Input.GetMouseButtonDown(0))
			{
				onpress = true;
				inity = Input.mousePosition.y; 
			}
			if(Input.GetMouseButtonUp(0))
			{
				onpress = false;
			}
			if(onpress)
			{
				ydiff = Input.mousePosition.y - inity;
				inity = Input.mousePosition.y; 
				// A 100 px drag in one frame gives an offset of 1.3, so dragging up moves the
				// camera down by 1.3.
				offset = ydiff	* 0.013f;
			}
			else
			{
				// After release the step shrinks by 5% each frame, which gives the scroll its
				// inertia.
				offset = offset * 0.95f;	
			}
			
			
			cam.transform.Translate(0,-offset,0);
			// Movement above 0.05 per frame marks the touch as a drag. Nothing here sets
			// directClick back to true.
			if(offset > 0.05f || offset < -0.05f)
			{
				directClick = false;
			}
			
			if(cam.transform.position.y < 1.638493f)
			{
				cam.transform.position = new Vector3(cam.transform.position.x,1.638493f,cam.transform.position.z);	
			}
		}
		
		// The upper limit is distance_to_attach*(pieces.Count-1), for example 65.3 with 3 pages.
		// It applies even while isEnabled is false.
		if(cam.transform.position.y > distance_to_attach*pieces.Count-distance_to_attach) 
		{
			cam.transform.position = new Vector3(cam.transform.position.x,distance_to_attach*pieces.Count-distance_to_attach,cam.transform.position.z);	
		}
			
	}
}

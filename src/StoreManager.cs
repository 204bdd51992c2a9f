using UnityEngine;

public class StoreManager : MonoBehaviour {

	public static string levelsUnlockedStr = "levelsUnlocked";
	public static string levelstarsStr = "levelstars";
	public static string coinsStr = "coins";

	public static int lolypop_amt = 100;
	public static int magicball_amt = 150;
	public static int chocopluspwr_amt = 120;
	public static int freeswitch_amt = 80;
	public static int chocogrid_amt = 130;

	// 1 when the booster is picked for the next level, 0 when not.
	public static int isBooster1_selected;
	public static int isBooster2_selected;
	public static int isBooster3_selected;

	void Awake () {
		// A new player starts with level 1 unlocked.
		if(!PlayerPrefs.HasKey(levelsUnlockedStr))
			PlayerPrefs.SetInt(levelsUnlockedStr,1);
	}

	public static int SHOWCOINS()
	{
		return PlayerPrefs.GetInt(coinsStr);
	}
}

// Stand-in for the ad network's configs (gameConfigs): running a page's actions logs the page; no
// ad is shown.
using UnityEngine;

public class gameConfigs : MonoBehaviour
{
	public static gameConfigs mee;
	public static string LEVELCOMPLETE_page = "LevelComplete";

	void Awake () { mee = this; }

	public void runActions (string page) { Debug.Log ("Ad page: " + page); }
}

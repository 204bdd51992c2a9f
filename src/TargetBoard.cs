using UnityEngine;

public class TargetBoard : MonoBehaviour {

	public static TargetBoard obj;
	public static string soundStr = "Sound";
	public GameObject BlackImage;

	public int LevelNo { get { return MironoLevelParserXML.currentLevel; } }

	void Awake () {
		obj = this;
	}

	public void ShowBlackImage()
	{
		BlackImage.SetActive(true);
	}

	public void HideBlackImage()
	{
		BlackImage.SetActive(false);
	}

	// The saved sound setting: 1 on, 0 off; on until the player turns it off.
	public void setSounds()
	{
		AudioListener.volume = PlayerPrefs.GetInt(soundStr, 1);
	}
}

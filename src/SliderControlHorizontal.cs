/*
 * Sets mee on Awake; holds a scroll flag, true by default.
 */
using UnityEngine;

public class SliderControlHorizontal : MonoBehaviour {

	public static SliderControlHorizontal mee;
	public static float ScoreScrollerY;
	public bool IsScrollCameraActive = true;

	void Awake () {
		mee = this;
	}

	public void HideMe()
	{
		gameObject.SetActive(false);
	}
}

using UnityEngine;

public class FadeImage : MonoBehaviour {

	public static FadeImage Instance;

	void Awake () {
		Instance = this;
	}

	// true fades the image in over the screen, false clears it.
	public void SetFade(bool fade)
	{
		iTween.FadeTo(gameObject,iTween.Hash("alpha",fade ? 1 : 0,"time",0.5f));
	}
}

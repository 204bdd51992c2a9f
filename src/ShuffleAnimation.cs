/*
 * Sets Instance on Awake; Reset deactivates its own object.
 */
using UnityEngine;

public class ShuffleAnimation : MonoBehaviour {

	public static ShuffleAnimation Instance;

	void Awake () {
		Instance = this;
	}

	// Hides the shuffle banner.
	public void Reset()
	{
		gameObject.SetActive(false);
	}
}

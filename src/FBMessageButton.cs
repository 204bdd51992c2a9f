using UnityEngine;

public class FBMessageButton : MonoBehaviour {

	public GameObject Badge;

	// The messages are read, so the unread badge goes.
	public void GotMessages()
	{
		Badge.SetActive(false);
	}
}

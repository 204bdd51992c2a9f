/*
 * Holds the Renderer whose texture Program prints as the marker's picture.
 */
using UnityEngine;

public class FBFriendLevelSelection : MonoBehaviour {

	public Renderer ProfilePic;
}

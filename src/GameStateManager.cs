using UnityEngine;

public class GameStateManager : MonoBehaviour {

	// The signed-in player's picture.
	public static Texture UserTexture;
}

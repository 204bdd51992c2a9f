using UnityEngine;

public class bar : MonoBehaviour {

	// Stars won in the level played.
	public static int StarCount;
}

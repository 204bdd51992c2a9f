/*
 * Holds only a static isSinglePlayer flag, false until assigned.
 */
using UnityEngine;

public class GameController : MonoBehaviour {

	public static bool isSinglePlayer;
}

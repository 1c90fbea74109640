using UnityEngine;

public class GameManager1 : MonoBehaviour {

	// Set from the settings screen; the game scene reads them.
	public static bool isSoundMute, isMusicMute;
}

using UnityEngine;

public class GameManager : MonoBehaviour {

	// The level that the game scene starts with.
	public static int level_no;
}

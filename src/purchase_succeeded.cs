using UnityEngine;

public class purchase_succeeded : MonoBehaviour {

	// Only the purchase that removes ads would clear this. Billing has no stand-in here, so it
	// answers unpaid; only a test may set it false.
	public static bool should_show_ads=true;
}

using UnityEngine;
using System;

public class Share : MonoBehaviour {

	string subject="Naval game";
	string store_link="https://play.google.com/store/apps/details?id=com.example.sample.naval.game";

	// There is no native share plug-in, so the game's store address is shared by mail.
	public void CallToShare()
	{
		Application.OpenURL("mailto:?subject="+Uri.EscapeDataString(subject)+"&body="+Uri.EscapeDataString(store_link));
	}
}

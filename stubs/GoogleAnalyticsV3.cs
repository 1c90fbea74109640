// Stand-in for the Google Analytics plug-in: prints the session start and each screen, and sends nothing.
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
	public void StartSession()
	{
		print("analytics session start");
	}

	public void LogScreen(string title)
	{
		print("analytics screen "+title);
	}
}

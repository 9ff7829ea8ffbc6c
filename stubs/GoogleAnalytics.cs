// Stand-in for the Google Analytics plug-in: the object made in the scene becomes the instance, and
// LogScreen prints the screen it would send.
using UnityEngine;

public class GoogleAnalytics : MonoBehaviour
{
	public static GoogleAnalytics instance;

	public GoogleAnalytics()
	{
		instance = this;
	}

	public void LogScreen(string title)
	{
		Debug.Log("Screen logged: " + title);
	}
}

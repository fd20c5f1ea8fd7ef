// Stand-in for the Android plugin's analytics bridge: the analytics service is not rebuilt; each
// hit is written as a log line.
using UnityEngine;

public class AndroidGoogleAnalytics : SA_Singleton<AndroidGoogleAnalytics>
{
	public void StartTracking()
	{
		Debug.Log("Analytics: tracking started");
	}

	public void SendView(string screen)
	{
		Debug.Log("Analytics view: " + screen);
	}

	public void SendEvent(string category, string action, string label)
	{
		Debug.Log("Analytics event: " + category + " " + action + " " + label);
	}
}

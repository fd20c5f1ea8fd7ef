using UnityEngine;

public class AnalysisController : MonoBehaviour {

	/// <summary>
	/// Tracking starts in Awake, before Start runs on this object.
	/// </summary>
	void Awake(){
		AndroidGoogleAnalytics.instance.StartTracking();
	}
	// Update is called once per frame
	void Update () {
	
	}
}

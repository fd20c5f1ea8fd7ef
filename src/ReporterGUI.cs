/*
 * Forwards each OnGUI pass to the Reporter on the same GameObject for drawing.
 */
using UnityEngine;

public class ReporterGUI : MonoBehaviour {
	Reporter reporter;
	// Use this for initialization
	void Awake () {
		reporter = this.gameObject.GetComponent<Reporter>();
	}

	void OnGUI(){
		reporter.OnGUIDraw();
	}
}

using UnityEngine;
using UnityEngine.UI;

public class CurrentLevelDisplay : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Shows the saved "CurrentMap" key, which is the scene index of the level.
        gameObject.GetComponent<Text>().text = "LEVEL : " + PlayerPrefs.GetInt("CurrentMap");
	}
}

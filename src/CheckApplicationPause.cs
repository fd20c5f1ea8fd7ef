/*
 * Opens the pause screen when the app is backgrounded and the game is not lost, and on every
 * Escape press.
 */
using UnityEngine;

public class CheckApplicationPause : MonoBehaviour {
	
	[SerializeField]
	PauseController scriptPause;
	
	void OnApplicationPause(bool status) {
		if (status == true && GameManagerController.instance.isLose == false)
			scriptPause.ActiveThis();
	}
	
	void Update(){
		if(Input.GetKeyDown(KeyCode.Escape))
			scriptPause.ActiveThis();
	}
}

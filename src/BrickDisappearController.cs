/*
 * Shows or hides its own GameObject; ActivatorController calls these to toggle it.
 */
using UnityEngine;

public class BrickDisappearController : MonoBehaviour {

	public void Active(){
		this.gameObject.SetActive(true);
	}
	public void DeActive(){
		this.gameObject.SetActive(false);
	}
}

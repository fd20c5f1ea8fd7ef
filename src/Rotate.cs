/*
 * Spins the object about its y axis at 100 degrees per second.
 */
using UnityEngine;

public class Rotate : MonoBehaviour {
	Vector3 angle;
	void Start(){
		angle = this.transform.eulerAngles;
	}
	void Update () {
		angle.y += Time.deltaTime*100;
		this.transform.eulerAngles = angle;
	}
}

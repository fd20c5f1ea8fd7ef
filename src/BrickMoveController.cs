/*
 * Once bIsStart is set, slides the object along x at speed, bouncing between the left and right
 * bounds.
 */
using UnityEngine;

public class BrickMoveController : MonoBehaviour {

	[SerializeField]
	float speed,left,right;
	Transform thisTransform;
	public bool bIsStart;
	
	void Awake() {
		thisTransform = this.transform;
	}
	
	void OnEnable() {
	}
	
	// Update is called once per frame
	void Update () {
		if(bIsStart)
			Move(speed, left, right);
	}
	
	void ChangeMoveDirection(){
		// The sign checks stop repeated flips while overshoot keeps x past a bound. For example,
		// with right=3, an x of 3.02 turns speed 2 into -2 once.
		if(thisTransform.position.x <= left)
			if(speed < 0)
				speed = - speed;
		if(thisTransform.position.x >= right)
			if(speed > 0)
				speed = - speed;
	}
	
	void Move(float speed, float left, float right){
		thisTransform.position = new Vector3(thisTransform.position.x + speed*Time.deltaTime, thisTransform.position.y, thisTransform.position.z);
		ChangeMoveDirection();
	}
}

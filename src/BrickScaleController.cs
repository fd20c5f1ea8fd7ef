/*
 * Grows or shrinks the object's y scale at speed while bIsStart is set. It either bounces between
 * min and max, or stops at max when bIsBigger is set and at min otherwise. With a parent
 * BrickScaleManager, reaching min while shrinking hands over to the sibling through
 * SwitchChildScale, reverses direction and pauses.
 */
using UnityEngine;

public class BrickScaleController : MonoBehaviour {

	[SerializeField]
	float 	speed, min, max;
	
	[SerializeField]
	bool 	bIsLoop, bIsBigger, bIsHasParent;
	
	Transform thisTransform;
	BrickScaleManager parentScript;
	
	public bool bIsStart;
	
	// Use this for initialization
	void Awake () {
		thisTransform = this.transform;
		if (bIsHasParent)
			parentScript = thisTransform.parent.GetComponent<BrickScaleManager>();
	}
	
	void OnEnable(){
		bIsStart = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(bIsStart){
			ScaleThis();
		}
	}
	
	void ChangeScaleDirection(){
		if(thisTransform.localScale.y <= min){
			if(speed < 0)
				speed = -speed;
		}
		else if(thisTransform.localScale.y >= max)
			if(speed >= 0)
				speed = -speed;
	}
	
	void PauseScale(){
		bIsStart = false;
	}
	
	void CallParent(){
		if(thisTransform.localScale.y <= min)
			if(speed < 0){
				parentScript.SwitchChildScale();
				speed = -speed;
			PauseScale();
		}
	}
	
	void ScaleThis(){
		if(bIsHasParent)
			CallParent();
		
		if(bIsLoop)
		{
			ChangeScaleDirection();
		}
		else if(bIsBigger){
			if(thisTransform.localScale.y >= max)
				PauseScale();
		}
		else{
			if(thisTransform.localScale.y <= min)
				PauseScale();
		}
		
		// This step still runs on the frame PauseScale is called, so the scale ends one step past
		// the bound.
		thisTransform.localScale = new Vector3(thisTransform.localScale.x, thisTransform.localScale.y + speed*Time.deltaTime, thisTransform.localScale.z);
	}
}

/*
 * Drives a menu character that runs right along the ground, hops just before each brick, then runs
 * back left and loops. Update integrates velocity from a constant acceleration, clamps to the
 * starting height as ground, and calls Jump, which launches only from the ground inside narrow x
 * windows. RotateThisGameObject tilts the character while it is airborne. Passing the right marker
 * flips isBack, and passing the left marker resets everything through OnEnable.
 */
using UnityEngine;

public class AnimationPlayerMenu : MonoBehaviour {

	[SerializeField]
	GameObject[] arrBricks;
	/// <summary>
	/// Holds one jump trigger x per brick; Jump reads exactly three entries.
	/// </summary>
	float[] arrFPosJump = new float[3];
	Transform thisTransform;
	[SerializeField]
	float fVelocityX; // vec to X
	Vector3 v;
	[SerializeField]
	float fAcelerationY; // toc do roi , jump
	Vector3 a;
	[SerializeField]
	float fRotationSpeed;
	[SerializeField]
	int angleRotate;
	float fTargetRotation = 0;
	bool bLanded;
	[SerializeField]
	GameObject left;
	[SerializeField]
	GameObject right;
	float fPosXRight;
	float fPosXLeft;
	[SerializeField]
	float fMaxV;
	float fPosYOnLand;
	bool isBack;
	void Awake(){
		thisTransform = this.transform;
		fPosXRight = right.transform.position.x;
		fPosXLeft = left.transform.position.x;
		fPosYOnLand = transform.position.y;
		isBack = false;
		for (int i=0; i<arrBricks.Length;i++){
			// The trigger sits 1.2 left of each brick. For example, a brick at x=5 gives a forward
			// window of [3.8, 4.0] and a return window of [5.8, 6.1].
			arrFPosJump[i] = arrBricks[i].transform.position.x - 1.2f;

		}
	}
	void OnEnable(){
		bLanded = true;
		fTargetRotation = 0;
		v = new Vector3(fVelocityX,0,0);
		a = new Vector3(0,fAcelerationY,0);
		thisTransform.eulerAngles = new Vector3(0,0,0);
	}
	void Update () {
		if(thisTransform.position.x >= fPosXRight + 1 && isBack == false)
		{
			GoBack();
			return;
		}
		if(thisTransform.position.x <= fPosXLeft-1 && isBack == true)
		{
			BackToFirstPlace();
			return;
		}
		// Velocity is updated before position, so a new jump speed moves the character on the same
		// frame.
		v = v + a * Time.deltaTime;
		thisTransform.position = thisTransform.position + v * Time.deltaTime;
		if(transform.position.y <= fPosYOnLand)
		{
			// Because GoBack leaves v untouched, the x velocity turns negative either here or at
			// the next jump.
			if(isBack == false)
			{
				thisTransform.position = new Vector3(thisTransform.position.x,fPosYOnLand,0);
				v = new Vector3(fVelocityX,0,0);
			}else{
				thisTransform.position = new Vector3(thisTransform.position.x,fPosYOnLand,0);
				v = new Vector3(-fVelocityX,0,0);
			}
			if(bLanded != true)
			{
				bLanded = true;			
			}
		}
		Jump();
		// On the ground no tilt is applied, so the last angle is kept until the next jump.
		if(bLanded == true)
			return;
		RotateThisGameObject();
	}
	void RotateThisGameObject()
	{
		if(isBack == false)
		{
			if(fTargetRotation > -angleRotate)
			{
				fTargetRotation -= fRotationSpeed * Time.deltaTime;
				thisTransform.eulerAngles = new Vector3(0,0,fTargetRotation);	
			}
			else{
				// Past the tilt limit, the rotation snaps back to upright while the character is
				// still in the air.
				thisTransform.eulerAngles = new Vector3(0,0,0);
			}
		}
		else
		{
			if(fTargetRotation < angleRotate)
			{
				fTargetRotation += fRotationSpeed * Time.deltaTime;
				thisTransform.eulerAngles = new Vector3(0,0,fTargetRotation);	
			}
			else{
				thisTransform.eulerAngles = new Vector3(0,0,0);
			}
		}
		
	}
	void Jump()
	{
		if(isBack == false)
		{
			if((thisTransform.position.x >=arrFPosJump[0] && thisTransform.position.x <= arrFPosJump[0]+0.2f) || (thisTransform.position.x >=arrFPosJump[1] && thisTransform.position.x <= arrFPosJump[1]+0.2f) || (thisTransform.position.x >=arrFPosJump[2] && thisTransform.position.x <= arrFPosJump[2]+0.2f))
			{
				if(bLanded == true)
				{
					fTargetRotation = 0;
					v = new Vector3(fVelocityX,fMaxV,0);
					bLanded = false;
				}
			}
		}else
		{
			if((thisTransform.position.x >=arrFPosJump[0]+2 && thisTransform.position.x <= arrFPosJump[0]+2.3f) || (thisTransform.position.x >=arrFPosJump[1]+2 && thisTransform.position.x <= arrFPosJump[1]+2.4f) || (thisTransform.position.x >=arrFPosJump[2]+2 && thisTransform.position.x <= arrFPosJump[2]+2.3f))
			{
				if(bLanded == true)
				{
					fTargetRotation = 0;
					v = new Vector3(-fVelocityX,fMaxV,0);
					bLanded = false;
				}
			}
		}
	}
	void GoBack()
	{
		if(isBack == false)
		{
			thisTransform.position = new Vector3(fPosXRight,fPosYOnLand,0);
			isBack = true;
		}
	}
	void BackToFirstPlace()
	{
		thisTransform.position = new Vector3(fPosXLeft,fPosYOnLand,0);
		isBack = false;
		OnEnable();
	}
}

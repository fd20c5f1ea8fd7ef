/*
 * Alternates which of its first two child scalers runs: index 1 starts when index 0 was running,
 * otherwise index 0 starts.
 */
using UnityEngine;

public class BrickScaleManager : MonoBehaviour {
	
	public BrickScaleController[] brickScaleControllers;
	
	public void SwitchChildScale(){
		if(brickScaleControllers[0].bIsStart){
			brickScaleControllers[1].bIsStart = true;
			brickScaleControllers[0].bIsStart = false;	
		}
		else{
			brickScaleControllers[1].bIsStart = false;
			brickScaleControllers[0].bIsStart = true;	
		}
	}
}

/*
 * A Player-tagged trigger that, on first contact, sets its linked bricks going: scale pairs are
 * switched, disappearing bricks toggled, and movers and scalers started. The activator then
 * disables itself.
 */
using UnityEngine;

public class ActivatorController : MonoBehaviour {

	public GameObject[] bricks;
	void OnEnable(){
	}

	void OnTriggerEnter2D(Collider2D col) {
		if(col.gameObject.tag == "Player"){
			for(int i = 0; i < bricks.Length; i++){
				// A scale-pair parent takes precedence, and the other brick components on that
				// object are skipped.
				if(bricks[i].GetComponent<BrickScaleManager>()){
					bricks[i].GetComponent<BrickScaleManager>().SwitchChildScale();
				}
				else{
					if(bricks[i].GetComponent<BrickDisappearController>()){
						if(bricks[i].activeInHierarchy)
						bricks[i].GetComponent<BrickDisappearController>().DeActive();
						else bricks[i].GetComponent<BrickDisappearController>().Active();
					}
					if(bricks[i].GetComponent<BrickMoveController>()){
					bricks[i].GetComponent<BrickMoveController>().bIsStart = true;
					}
					if(bricks[i].GetComponent<BrickScaleController>()){
						bricks[i].GetComponent<BrickScaleController>().bIsStart = true;
					}
				}
			}
			this.gameObject.SetActive(false);
		} 
	}
}

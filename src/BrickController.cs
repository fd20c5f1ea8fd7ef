/*
 * Base brick holding an activator reference and an empty, overridable Activity hook.
 */
using UnityEngine;

public class BrickController : MonoBehaviour {
	
	[SerializeField]
	protected GameObject activator;
	
	protected virtual void Activity(){
		
	}
}

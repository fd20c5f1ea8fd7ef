/*
 * Starts the attached AudioSource on load, but only when music is enabled.
 */
using UnityEngine;

public class BackgroundMusicController : MonoBehaviour {

	AudioSource audi;
	void Awake(){
		audi = GetComponent<AudioSource>();
		if(GameManagerController.instance.isPlayMusic)
		{
			audi.Play();	
		}
	}
}

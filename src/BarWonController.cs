/*
 * When every level is won, pauses time, shows a dark overlay and drops the win bar once. Its
 * buttons restore time and return to scene 0.
 */
using UnityEngine;

public class BarWonController : MonoBehaviour {

	[SerializeField]
	GameObject black;

	Animator anim;
	string url = "market://details?id=com.Dalsavo.Geometry.Dash.SquareJump";
	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
		if(GameManagerController.instance.isWinAll == true)
		{
			// The Down flag set by BarWonDown keeps this block from running again on later frames.
			if(!anim.GetBool("Down"))
			{
				Time.timeScale = 0;
				black.SetActive(true);
				BarWonDown();
			}
		}
	}
	public void BarWonDown(){
		anim.SetBool("Down",true);
		anim.SetBool("Up",false);
	}
	public void BarWonUp(){
		anim.SetBool("Down",false);
		anim.SetBool("Up",true);	
	}
	public void Back(){
		// timeScale is global and survives scene loads, so it is reset before loading.
		Time.timeScale = 1;
		Application.LoadLevel(0);
		AndroidGoogleAnalytics.instance.SendEvent("Button", "Click", "Back in Win Bar");
	}
	public void Rate(){
		Time.timeScale = 1;
		Application.OpenURL(url);
		Application.LoadLevel(0);
		AndroidGoogleAnalytics.instance.SendEvent("Button", "Click", "Rate in Win Bar");
	}
}

using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Resume countdown; time stays stopped while it runs, and it restores timeScale when it ends.
/// </summary>
public class CountDownResumeController : MonoBehaviour {

	[SerializeField]
	private Text txtCount;

	[SerializeField]
	private float fSeconds = 3;

	private float fTimeLeft;

	public void ActiveThis()
	{
		fTimeLeft = fSeconds;
		txtCount.text = fSeconds.ToString();

		this.gameObject.SetActive(true);
	}

	void Update()
	{
		// Counts in unscaled time, because timeScale is still 0 from the pause.
		fTimeLeft -= Time.unscaledDeltaTime;

		if (fTimeLeft > 0)
		{
			txtCount.text = System.Math.Ceiling(fTimeLeft).ToString();
		}
		else
		{
			Time.timeScale = 1;

			this.gameObject.SetActive(false);
		}
	}
}

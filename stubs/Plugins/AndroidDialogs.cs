// Stand-ins for the Android plugin's native dialogs. Each writes its text as a log line; the rate
// dialog lives on its own GameObject until the user's answer, which the host passes on through
// Answer like a click on one of its buttons.
using System;
using UnityEngine;

public class AndroidMessage
{
	public static void Create(string title, string message)
	{
		Debug.Log("Dialog: " + title + ": " + message);
	}
}

public class AndroidRateUsPopUp : MonoBehaviour
{
	string url;

	public event Action<AndroidDialogResult> ActionComplete;

	public static AndroidRateUsPopUp Create(string title, string message, string url)
	{
		AndroidMessage.Create(title, message);
		AndroidRateUsPopUp popUp = new GameObject("AndroidRateUsPopUp").AddComponent<AndroidRateUsPopUp>();
		popUp.url = url;
		return popUp;
	}

	/// <summary>answer is an AndroidDialogResult: 2 rate, 3 remind later, 4 no thanks.</summary>
	public void Answer(int answer)
	{
		if ((AndroidDialogResult)answer == AndroidDialogResult.RATED) Application.OpenURL(url);
		if (ActionComplete != null) ActionComplete((AndroidDialogResult)answer);
		Destroy(gameObject);
	}
}

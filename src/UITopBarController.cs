/*
 * Fills the top-bar texts from GameManagerController.instance. Level and money are set once in
 * Awake, while life is refreshed every frame, so the maxLife text from Awake is replaced on the
 * first Update.
 */
using UnityEngine;
using UnityEngine.UI;
public class UITopBarController : MonoBehaviour {
	[SerializeField]
	private Text txtLife;
	[SerializeField]
	private Text txtLevel;
	[SerializeField]
	private Text txtGameMoney;
	void Awake()
	{
		txtLife.text = GameManagerController.instance.maxLife.ToString ();
		txtLevel.text = "Level: " + GameManagerController.instance.currMap.ToString ();
		txtGameMoney.text = GameManagerController.instance.gameMoney.ToString ();
	}
	void Update()
	{
		txtLife.text = GameManagerController.instance.life.ToString ();
	}
}

/*
 * Runs the character shop. Arrow buttons move a wrap-around index through arrSpritePlayer and show
 * that sprite in two images. SetButtonsStatus then shows Buy, Choose or neither, using PlayerPrefs
 * and the ownership flags in GameManagerController.instance. Buying charges moneyToBuy, saves
 * money and ownership, and refreshes the buttons. If money is short, a prompt opens whose OK
 * button loads the "BuyMoney" scene.
 */
using UnityEngine;
using UnityEngine.UI;
public class ShopController : MonoBehaviour {
	[SerializeField]
	private GameObject iconPlayer;
	[SerializeField]
	private GameObject instancePlayer;
	[SerializeField]
	private Sprite[] arrSpritePlayer;


	[SerializeField]
	private GameObject btnBuy;
	[SerializeField]
	private GameObject btnChose;
	private int currIndexPlayer;

	/// <summary>
	/// One price applies to every character.
	/// </summary>
	[SerializeField]
	private int moneyToBuy;
	[SerializeField]
	private Text txtMoney;

	[SerializeField]
	private Text txtMoneyToBuy;
	[SerializeField]
	private GameObject black;
	[SerializeField]
	private GameObject BarSuggest;
	void Awake()
	{	
		currIndexPlayer = 0;
		iconPlayer.GetComponent<Image> ().sprite = arrSpritePlayer [currIndexPlayer];
		instancePlayer.GetComponent<Image>().sprite =arrSpritePlayer[currIndexPlayer];
		txtMoneyToBuy.text = moneyToBuy.ToString ();
		DisplayMoney ();
		SetButtonsStatus ();
		AndroidGoogleAnalytics.Instance.SendView ("Shop Screen");
	}
	void Update()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Back ();
		}
	}
	public void NextPlayer()
	{
		currIndexPlayer++;
		// Wraps past the end, e.g. with 4 sprites index 3 becomes 4 and then 0.
		if (currIndexPlayer>=arrSpritePlayer.Length) {
			currIndexPlayer = 0;
		}
		iconPlayer.GetComponent<Image> ().sprite = arrSpritePlayer [currIndexPlayer];
		instancePlayer.GetComponent<Image>().sprite =arrSpritePlayer[currIndexPlayer];
		SetButtonsStatus ();
	}
	public void PrePlayer()
	{
		currIndexPlayer--;
		// Wraps below zero to the last sprite, e.g. with 4 sprites 0 becomes 3.
		if (currIndexPlayer<0) {
			currIndexPlayer = arrSpritePlayer.Length-1;
		}
		iconPlayer.GetComponent<Image> ().sprite = arrSpritePlayer [currIndexPlayer];
		instancePlayer.GetComponent<Image>().sprite =arrSpritePlayer[currIndexPlayer];
		SetButtonsStatus ();
	}
	private void SetButtonsStatus()
	{
		// PlayerPrefs.GetInt returns 0 for a missing key, so with nothing saved character 0 counts
		// as current and both buttons are hidden.
		if (PlayerPrefs.GetInt ("CurrCharacterIndex") == currIndexPlayer) {
			btnBuy.SetActive (false);
			btnChose.SetActive (false);
		}  else {
			if (GameManagerController.instance.GetCharacterStatus (currIndexPlayer)) {
				btnBuy.SetActive (false);
				btnChose.SetActive (true);
			} else {
				btnBuy.SetActive (true);
				btnChose.SetActive (false);
			}
		}
	}
	public void ChoseCharacter()
	{
		GameManagerController.instance.SelectCharacterSprite (currIndexPlayer);
		SetButtonsStatus ();
		AndroidGoogleAnalytics.Instance.SendEvent ("Button", "Click", "Chose Charater");
	}
	public void BuyCharacter()
	{
		// The test is inclusive, so 100 money buys a 100-price character and leaves 0.
		if (GameManagerController.instance.gameMoney >= moneyToBuy) {

			GameManagerController.instance.gameMoney = GameManagerController.instance.gameMoney - moneyToBuy;
			GameManagerController.instance.SaveGameMoney ();
			DisplayMoney ();
			// Ownership is flagged and saved before SetButtonsStatus runs, so the panel switches
			// from Buy to Choose.
			GameManagerController.instance.bCharacters [currIndexPlayer] = true;
			GameManagerController.instance.SaveCharacterStatus ();
			SetButtonsStatus ();

		} else {
			black.SetActive (true);
			BarSuggest.SetActive (true);
		}
		// Sent whether or not the purchase succeeded.
		AndroidGoogleAnalytics.Instance.SendEvent ("Button", "Click", "Buy Character");
	}
	public void ClickOK()
	{
		Application.LoadLevel ("BuyMoney");
		AndroidGoogleAnalytics.Instance.SendEvent ("Button", "Click", "Go to inapp Screen");
	}
	public void ClickCancle()
	{
		black.SetActive (false);
		BarSuggest.SetActive (false);
		AndroidGoogleAnalytics.Instance.SendEvent ("Button", "Click", "Cancle go to inapp screen");
	}
	public void DisplayMoney()
	{
		txtMoney.text = GameManagerController.instance.gameMoney.ToString ();
	}
	public void Back()
	{
		Application.LoadLevel ("Menu");
		AndroidGoogleAnalytics.Instance.SendEvent ("Button", "Click", "BackToMenuFromShop");
	}
}

/*
 * Runs the in-app shop. The screen shows pack sizes and the live gem balance, and each button
 * starts an Android in-app purchase for one SKU and logs an analytics event. The static side must
 * be initialised once through init, which registers the SKUs and billing listeners and loads the
 * store. Billing setup success fetches product details, after which owned items are re-applied.
 * Gem packs are consumed after purchase and credited only when consumption succeeds, while the
 * unlock and remove-ads products are kept and re-applied.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinShopController : MonoBehaviour {
	
	/// <summary>
	/// Gem amounts shown on the buttons and credited when the matching packs are consumed.
	/// </summary>
	const int gold_2 = 100;
	const int gold_3 = 500;
	const int gold_4 = 1500;
	const string ProductID_1 = "com.dalsavo.geometry.dash.squarejump.removeads";
	const string ProductID_2 = "com.dalsavo.geometry.dash.squarejump.100gem";
	const string ProductID_3 = "com.dalsavo.geometry.dash.squarejump.500gem";
	const string ProductID_4 = "com.dalsavo.geometry.dash.squarejump.1500gem";
	const string ProductID_5 = "com.dalsavo.geometry.dash.squarejump.unlockallcharactor";

    /// <summary>
    /// Becomes true only after product details are retrieved successfully.
    /// </summary>
    private static bool _isInited = false;

	[SerializeField]
	Text txtMoney_2, txtMoney_3, txtMoney_4, txtGameMoney;

	// Use this for initialization
	void Start () {
		txtMoney_2.text = gold_2.ToString();
		txtMoney_3.text = gold_3.ToString();
		txtMoney_4.text = gold_4.ToString();
		AndroidGoogleAnalytics.instance.SendView("Inapp Screen");
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)){
			Back();
		}

		// Refreshed every frame, so credits from billing callbacks appear without any other
		// signal.
		txtGameMoney.text = GameManagerController.instance.gameMoney.ToString();
	}
	
	public void ClickButton_1()
	{
	purchase(ProductID_1);
		AndroidGoogleAnalytics.instance.SendEvent("Button", "Click", "Purchase Product 1");
	}

	public void ClickButton_2()
	{
        	purchase(ProductID_2);
		AndroidGoogleAnalytics.instance.SendEvent("Button", "Click", "Purchase Product 2");
	}

	public void ClickButton_3()
	{
        	purchase(ProductID_3);
		AndroidGoogleAnalytics.instance.SendEvent("Button", "Click", "Purchase Product 3");
	}
	
	public void ClickButton_4()
	{
        	purchase(ProductID_4);
		AndroidGoogleAnalytics.instance.SendEvent("Button", "Click", "Purchase Product 4");
	}
	
	public void ClickButton_5()
	{
        	purchase(ProductID_5);
		AndroidGoogleAnalytics.instance.SendEvent("Button", "Click", "Purchase Product 5");
	}

	/// <summary>
	/// Returns to the scene named Menu; pressing Escape in Update does the same.
	/// </summary>
	public void Back(){
		Application.LoadLevel("Menu");
	}
    /// <summary>
    /// Static events are multicast, so subscribing twice would run each handler twice and credit
    /// gems twice; this guard prevents that.
    /// </summary>
    static private bool ListnersAdded = false;

    public static void init()
    {

        if (ListnersAdded)
        {
            return;
        }
        
        SA_Singleton<AndroidInAppPurchaseManager>.instance.AddProduct(ProductID_1);
        SA_Singleton<AndroidInAppPurchaseManager>.instance.AddProduct(ProductID_2);
		SA_Singleton<AndroidInAppPurchaseManager>.instance.AddProduct(ProductID_3);
		SA_Singleton<AndroidInAppPurchaseManager>.instance.AddProduct(ProductID_4);
		SA_Singleton<AndroidInAppPurchaseManager>.instance.AddProduct(ProductID_5);

        // Listeners are attached first, so they are in place before loadStore can report.
        AndroidInAppPurchaseManager.ActionProductPurchased += OnProductPurchased;
        AndroidInAppPurchaseManager.ActionProductConsumed += OnProductConsumed;
        AndroidInAppPurchaseManager.ActionBillingSetupFinished += OnBillingConnected;

        SA_Singleton<AndroidInAppPurchaseManager>.instance.loadStore();

        ListnersAdded = true;


    }

    public static void purchase(string SKU)
    {
        SA_Singleton<AndroidInAppPurchaseManager>.instance.purchase(SKU);
    }

    public static void consume(string SKU)
    {
        SA_Singleton<AndroidInAppPurchaseManager>.instance.consume(SKU);
    }

    public static bool isInited
    {
        get
        {
            return _isInited;
        }
    }

    static private void OnProcessingPurchasedProduct(GooglePurchaseTemplate purchase)
    {
        switch (purchase.SKU)
        {
		// Gem packs are consumed here, not credited; OnProcessingConsumeProduct credits them once
		// consumption succeeds.
		case ProductID_2:
			consume(ProductID_2);
			break;
		case ProductID_3:
			consume(ProductID_3);
			break;
		case ProductID_4:
			consume(ProductID_4);
			break;
		// This product is not consumed, so it stays owned, and UpdateStoreData re-applies it.
		case ProductID_5:
			BuyAll();
			break;
		case ProductID_1:
			PlayerPrefs.SetInt("RemoveAds", 1);
			break;
        }
    }

    /// <summary>
    /// Only the three gem packs credit anything here.
    /// </summary>
    static private void OnProcessingConsumeProduct(GooglePurchaseTemplate purchase)
    {
        switch (purchase.SKU)
        {
        	case ProductID_2:
				AddMoney(gold_2);
         	   break;
		case ProductID_3:
				AddMoney(gold_3);
			break;
		case ProductID_4:
				AddMoney(gold_4);
			break;
        }
    }

    #region Public Method

	static public void AddMoney(int money)
	{
		GameManagerController.instance.addDaimond(money);
	}

	static public void  BuyAll(){
		GameManagerController.instance.OpenAllCharacter();
	}
    #endregion

    #region Events
    /// <summary>
    /// A failed purchase shows a native Android dialog with the billing message.
    /// </summary>
    static private void OnProductPurchased(BillingResult result)
    {
        if (result.isSuccess == true)
        {
            OnProcessingPurchasedProduct(result.purchase);
        }
        else
        {
            AndroidMessage.Create("Product Purchase Failed", result.message);
        }
    }

    static private void OnProductConsumed(BillingResult result)
    {
        if (result.isSuccess == true)
        {
            OnProcessingConsumeProduct(result.purchase);
        }
        else
        {
            AndroidMessage.Create("Product Cousume Failed", result.message);
        }
    }

    //Event Handling for All Events:

    static private void OnBillingConnected(BillingResult result)
    {
        // Unsubscribed first, so this handler runs at most once per init.
        AndroidInAppPurchaseManager.ActionBillingSetupFinished -= OnBillingConnected;

        if (result.isSuccess == true)
        {
            // Subscribed before requesting details, so the result reaches
            // OnRetrieveProductsFinised.
            AndroidInAppPurchaseManager.ActionRetrieveProducsFinished += OnRetrieveProductsFinised;
            SA_Singleton<AndroidInAppPurchaseManager>.instance.retrieveProducDetails();
        }
    }

    static private void OnRetrieveProductsFinised(BillingResult result)
    {
        AndroidInAppPurchaseManager.ActionRetrieveProducsFinished -= OnRetrieveProductsFinised;

        if (result.isSuccess == true)
        {
            UpdateStoreData();

            // Set after UpdateStoreData, so isInited reads true only once restored items are
            // applied.
            _isInited = true;

        }
        else
        {
            AndroidMessage.Create("Connection Responce", result.message);
        }


    }

    /// <summary>
    /// Restores owned items from the fetched inventory. Any gem pack still marked purchased is
    /// consumed now and then credited through OnProductConsumed. The unlock-all product reopens all
    /// characters, and remove-ads is written to PlayerPrefs again.
    /// </summary>
    private static void UpdateStoreData()
    {
        //store info
        int count = SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.products.Count;
        for (int i = 0; i < count; i++)
        {
            GoogleProductTemplate p = SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.products[i];
        }



		if (SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.IsProductPurchased(ProductID_2))
        {
            consume(ProductID_2);
        }
		if (SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.IsProductPurchased(ProductID_3))
        {
            consume(ProductID_3);
        }
		if (SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.IsProductPurchased(ProductID_4))
        {
            consume(ProductID_4);
        }
		if (SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.IsProductPurchased(ProductID_5))
		{
			BuyAll();
        }
		if (SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.IsProductPurchased(ProductID_1))
		{
			PlayerPrefs.SetInt("RemoveAds", 1);
			// Save writes PlayerPrefs to disk right away rather than waiting for a normal quit.
			PlayerPrefs.Save();
        }
    }
    #endregion
}

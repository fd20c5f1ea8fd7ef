// Stand-in for the Android plugin's in-app billing: billing is not rebuilt. It answers on a later
// frame, as the store app does. The store's record outlives a launch: a product is owned once a
// purchase went through, and a purchase goes through only for a product in paid, which nothing
// but a test's own call adds to; every other purchase answers unpaid.
using System;
using System.Collections.Generic;
using UnityEngine;

public class BillingResult
{
	public bool isSuccess;
	public string message;
	public GooglePurchaseTemplate purchase;
}

public class GooglePurchaseTemplate
{
	public string SKU;
}

public class GoogleProductTemplate
{
	public string SKU;
}

public class AndroidInventory
{
	public List<GoogleProductTemplate> products = new List<GoogleProductTemplate>();

	public bool IsProductPurchased(string SKU)
	{
		return AndroidInAppPurchaseManager.owned.Contains(SKU);
	}
}

public class AndroidInAppPurchaseManager : SA_Singleton<AndroidInAppPurchaseManager>
{
	public static readonly HashSet<string> paid = new HashSet<string>();
	public static readonly HashSet<string> owned = new HashSet<string>();

	public static event Action<BillingResult> ActionProductPurchased;
	public static event Action<BillingResult> ActionProductConsumed;
	public static event Action<BillingResult> ActionBillingSetupFinished;
	public static event Action<BillingResult> ActionRetrieveProducsFinished;

	public AndroidInventory inventory = new AndroidInventory();
	List<Action> answers = new List<Action>();

	public void AddProduct(string SKU)
	{
		inventory.products.Add(new GoogleProductTemplate { SKU = SKU });
	}

	public void loadStore()
	{
		answers.Add(() => ActionBillingSetupFinished?.Invoke(new BillingResult { isSuccess = true, message = "Setup successful" }));
	}

	public void retrieveProducDetails()
	{
		answers.Add(() => ActionRetrieveProducsFinished?.Invoke(new BillingResult { isSuccess = true, message = "Inventory loaded" }));
	}

	public void purchase(string SKU)
	{
		answers.Add(() => {
			bool isPaid = paid.Remove(SKU);
			if (isPaid) owned.Add(SKU);
			ActionProductPurchased?.Invoke(Result(SKU, isPaid, "The payment was not made"));
		});
	}

	public void consume(string SKU)
	{
		answers.Add(() => ActionProductConsumed?.Invoke(Result(SKU, owned.Remove(SKU), "Item not owned")));
	}

	static BillingResult Result(string SKU, bool isSuccess, string failure)
	{
		return new BillingResult { isSuccess = isSuccess, message = isSuccess ? "OK" : failure, purchase = new GooglePurchaseTemplate { SKU = SKU } };
	}

	void Update()
	{
		List<Action> now = answers;
		answers = new List<Action>();
		foreach (Action answer in now) answer();
	}
}

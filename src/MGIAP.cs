/*
 * Wraps Google Play billing through the SA.Android plugin. BailInit connects, records readiness
 * and replays owned purchases through PurchasesRestored. BailPurchaseItem reports each outcome
 * through TransactionComplete. Both events start with empty handlers, so raising them with no
 * subscribers does not throw.
 */
using UnityEngine;

public class MGIAP
{

	public static event System.Action<IAP_GENERIC_STATE, string> TransactionComplete			= (a, b) => {};
	public static event System.Action<IAP_GENERIC_STATE, string> PurchasesRestored  			= (a, b) => {};
	public static bool isStoreReady	= false;
	
	/// <summary>
	/// Product IDs passed to BailPurchaseItem and BailGetPrice.
	/// </summary>
	public const string GO_PREMIUM	= "gopremium";
	public const string PIGGY_BANK	= "piggybank";
	
	// Android Public Key, for IAP android.
	static string base64EncodedPublicKeyAndroid = "YOUR_ANDROID_PUBLIC_KEY";
	
	public static void BailInit()
	{
		SA.Android.Vending.Billing.AN_Billing.Connect(result => {

			MGIAP.isStoreReady = result.IsSucceeded;
			Debug.LogError ("BAIL: Connected to IAP");
			// Purchases are replayed whatever the connection result; readiness comes from that
			// result.
			BailRestorePurchases();
			
			foreach(var prod in SA.Android.Vending.Billing.AN_Billing.Inventory.Products) {
				Debug.Log (prod.ProductId + " " + prod.IsValid);
			}
		});
	}
	
	public static void BailRestorePurchases()
	{
		// Raises one succeeded event per purchase held in the inventory.
		foreach(var purch in SA.Android.Vending.Billing.AN_Billing.Inventory.Purchases) {
			PurchasesRestored(IAP_GENERIC_STATE.succeeded, purch.ProductId);
		}
	}
	
	public static void BailPurchaseItem(string productString) 
	{
		// The product type is MANAGED_BY_GOOGLE.
		var product = new SA.Android.Vending.Billing.AN_Product(productString, SA.Android.Vending.Billing.AN_ProductType.MANAGED_BY_GOOGLE);
		SA.Android.Vending.Billing.AN_Billing.Purchase(product, result => {
			if(result.IsSucceeded) {
				TransactionComplete(IAP_GENERIC_STATE.succeeded, productString);
			} else {
				Debug.LogError(result.Error.FullMessage);
				TransactionComplete(IAP_GENERIC_STATE.failed, productString);
			}
		});
	}
	
	public static string BailGetPrice(string productString)
	{
		// The price string comes from the cached inventory.
		return SA.Android.Vending.Billing.AN_Billing.Inventory.GetProductById(productString).Price;
	}
}

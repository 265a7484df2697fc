// Stand-in for the Prime31 Google In-App Billing plug-in (GoogleIAB), not the real plug-in: no billing here, nothing is ever paid.
using UnityEngine;

namespace Prime31
{
	/// <summary>
	/// The billing calls src/Store.cs makes. Answers come one frame later through GoogleIABManager's
	/// events, as a store's answers do: a purchase always fails and the inventory holds no purchases.
	/// </summary>
	public class GoogleIAB
	{
		// Google Play's "billing unavailable" response code.
		const int BillingUnavailable = 3;

		public static void init(string publicKey)
		{
			Debug.Log("GoogleIAB.init (stand-in: no billing)");
		}

		public static void queryInventory(string[] skus)
		{
			GoogleIABManager.Later(GoogleIABManager.raiseQueryInventorySucceeded);
		}

		public static void purchaseProduct(string sku, string developerPayload)
		{
			string error = "purchase of " + sku + " not made: no billing here (stand-in)";
			GoogleIABManager.Later(() => GoogleIABManager.raisePurchaseFailed(error, BillingUnavailable));
		}
	}
}

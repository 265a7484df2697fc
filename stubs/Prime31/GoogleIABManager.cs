// Stand-in for the Prime31 Google In-App Billing plug-in (GoogleIABManager), not the real plug-in: its events, raised by the GoogleIAB stand-in.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
	/// <summary>
	/// The billing events. GoogleIAB's answers are queued and raised on the next frame by a hidden
	/// object that is kept across scene loads. A purchase succeeds only through purchaseSucceeded,
	/// which a test calls itself.
	/// </summary>
	public class GoogleIABManager : MonoBehaviour
	{
		public static event Action<GooglePurchase> purchaseSucceededEvent;
		public static event Action<string, int> purchaseFailedEvent;
		public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
		public static event Action<string> queryInventoryFailedEvent;

		static GoogleIABManager runner;
		static readonly List<Action> pending = new List<Action>();

		/// <summary>For tests only: raises purchaseSucceededEvent now with this purchase.</summary>
		public static void purchaseSucceeded(GooglePurchase purchase)
		{
			if (purchaseSucceededEvent != null) purchaseSucceededEvent(purchase);
		}

		internal static void raisePurchaseFailed(string error, int response)
		{
			Debug.Log("purchase failed (stand-in): " + error);
			if (purchaseFailedEvent != null) purchaseFailedEvent(error, response);
		}

		internal static void raiseQueryInventorySucceeded()
		{
			if (queryInventorySucceededEvent != null)
				queryInventorySucceededEvent(new List<GooglePurchase>(), new List<GoogleSkuInfo>());
		}

		// Queues an answer for the next frame.
		internal static void Later(Action answer)
		{
			if (!runner)
			{
				pending.Clear();   // answers of a world that is gone
				GameObject go = new GameObject("GoogleIABManager");
				DontDestroyOnLoad(go);
				runner = go.AddComponent<GoogleIABManager>();
			}
			pending.Add(answer);
		}

		void Update()
		{
			if (runner != this || pending.Count == 0) return;
			Action[] now = pending.ToArray();
			pending.Clear();
			foreach (Action answer in now) answer();
		}
	}
}

// Stand-in for Prime31's GoogleIAB (stubs/Prime31): Google Play billing that answers unpaid: a purchase fails unless a test sets purchasesSucceed.
using System;
using System.Collections.Generic;

namespace Prime31
{
	public static class GoogleIAB
	{
		/// <summary>
		/// Set only by a test's own call; while false every purchase fails as unpaid.
		/// </summary>
		public static bool purchasesSucceed;

		public static event Action billingSupportedEvent;
		public static event Action billingNotSupportedEvent;
		public static event Action queryInventorySucceededEvent;
		public static event Action queryInventoryFailedEvent;
		public static event Action purchaseSucceededEvent;
		public static event Action<string> purchaseFailedEvent;

		static bool billingReady;
		static List<string> products = new List<string> ();
		static List<string> owned = new List<string> ();

		/// <summary>
		/// Billing is supported when a license key is given.
		/// </summary>
		public static void init (string publicKey)
		{
			billingReady = !string.IsNullOrEmpty (publicKey);
			Action answer = billingReady ? billingSupportedEvent : billingNotSupportedEvent;
			if (answer != null)
				answer ();
		}

		/// <summary>
		/// The given products become the ones on sale; fails while billing is not ready.
		/// </summary>
		public static void queryInventory (string[] skus)
		{
			if (!billingReady) {
				if (queryInventoryFailedEvent != null)
					queryInventoryFailedEvent ();
				return;
			}
			products = new List<string> (skus);
			if (queryInventorySucceededEvent != null)
				queryInventorySucceededEvent ();
		}

		public static void purchaseProduct (string sku)
		{
			string error = null;
			if (!products.Contains (sku))
				error = "Unknown product: " + sku;
			else if (owned.Contains (sku))
				error = "Item Already Owned";
			else if (!purchasesSucceed)
				error = "Payment not completed";
			if (error != null) {
				if (purchaseFailedEvent != null)
					purchaseFailedEvent (error);
				return;
			}
			owned.Add (sku);
			if (purchaseSucceededEvent != null)
				purchaseSucceededEvent ();
		}

		/// <summary>
		/// Uses up an owned product so it can be bought again.
		/// </summary>
		public static void consumeProduct (string sku)
		{
			owned.Remove (sku);
		}
	}
}

// Stand-in for Prime31's Google billing plug-in (GoogleIAB). There is no store here: every purchase answers
// unpaid, through purchaseFailedEvent. Only a test's own call to payNextPurchase makes the next purchase
// succeed, through purchaseSucceededEvent carrying its sku. P31.RestKit is there as a namespace only.
using System;
using UnityEngine;

namespace Prime31
{
	public static class GoogleIAB
	{
		public static event Action<string> purchaseSucceededEvent;
		public static event Action<string, string> purchaseFailedEvent;
		static bool payNext;

		/// <summary>For tests only.</summary>
		public static void payNextPurchase ()
		{
			payNext = true;
		}

		public static void purchaseProduct (string sku)
		{
			bool paid = payNext;
			payNext = false;
			Debug.Log ("[billing] purchase " + sku + (paid ? ": paid" : ": unpaid"));
			if (paid) {
				if (purchaseSucceededEvent != null)
					purchaseSucceededEvent (sku);
			} else if (purchaseFailedEvent != null) {
				purchaseFailedEvent (sku, "unpaid");
			}
		}
	}
}

namespace P31.RestKit
{
}

// Stand-in for the Google in-app billing plug-in. No store is reached: every purchase is refused
// as unpaid, and no unlock happens. Only a test's own call (paidByTest) makes it answer paid.
using System;
using UnityEngine;

public static class GoogleIAB
{
	public static event Action<string> purchaseSucceededEvent;
	public static event Action<string> purchaseFailedEvent;

	/// <summary>Set by tests alone; no start, setting or scene sets it.</summary>
	public static bool paidByTest;

	public static void purchaseProduct (string sku)
	{
		if (paidByTest) {
			purchaseSucceededEvent?.Invoke (sku);
			return;
		}
		Debug.Log ("Purchase of " + sku + " refused: not paid");
		purchaseFailedEvent?.Invoke ("not paid");
	}
}

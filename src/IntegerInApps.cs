using UnityEngine;

/// <summary>
/// The store's products, in the order of Buy1_Btn to Buy3_Btn, and what a paid one unlocks.
/// </summary>
public class IntegerInApps : MonoBehaviour
{
	public static IntegerInApps Instance;
	public string[] allSkus = { "noads", "unlocktrucks", "unlocktrucksandlevels" };

	void Awake ()
	{
		Instance = this;
		GoogleIAB.purchaseSucceededEvent += purchaseSucceededEvent;
	}

	void OnDestroy ()
	{
		GoogleIAB.purchaseSucceededEvent -= purchaseSucceededEvent;
	}

	void purchaseSucceededEvent (string sku)
	{
		if (sku == allSkus [0]) {
			PlayerPrefs.SetString (gameEnum.NoAdsDone, "true");
		}
		if (sku == allSkus [1]) {
			Store.obj.UnlockTrucks ();
		}
		if (sku == allSkus [2]) {
			Store.obj.UnlockTrucksandlevels ();
		}
	}
}

// A stand-in for the store's billing: every purchase answers unpaid and stores nothing.
using UnityEngine;

public class InappPurchases {

	public static InappPurchases instance = new InappPurchases ();
	public static string removeAdId = "remove_ads";

	public void Purchase (string id) {
		MonoBehaviour.print ("purchase " + id + ": unpaid");
	}
}

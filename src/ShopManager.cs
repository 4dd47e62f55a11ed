/*
 * Runs in-app purchases through IOSInAppPurchaseManager. Start hooks both static callbacks before
 * LoadStore, so the store-loaded reply refreshes every IAP price display. BuyIAPItem raises
 * WaitingForStoreResponse until OnTransactionComplete clears it, and a paid transaction unlocks
 * the product by id.
 */
using UnityEngine;

public class ShopManager : MonoBehaviour {

	public static ShopManager Instance;

	public AudioClip BuySound;

	[HideInInspector]
	public bool WaitingForStoreResponse = false;

	void Awake() {
		Instance = this;
	}

	// Use this for initialization
	void Start() {
		// Plain assignment replaces any handler already on these static fields.
		IOSInAppPurchaseManager.OnStoreKitInitComplete = OnStoreKitInitComplete;
		IOSInAppPurchaseManager.OnTransactionComplete = OnTransactionComplete;
		IOSInAppPurchaseManager.instance.LoadStore();
	}

	void OnStoreKitInitComplete(ISN_Result result) {
		Debug.Log("[ShopManager] Store loaded");
		InAppPurchase.UpdateAllIAPPriceDisplay();
	}

	public void BuyIAPItem(InAppPurchase item) {
		WaitingForStoreResponse = true;
		IOSInAppPurchaseManager.instance.BuyProduct(item.ItemId);
	}

	void OnTransactionComplete(IOSStoreKitResult result) {
		WaitingForStoreResponse = false;

		if (result.IsSucceeded) {
			InAppPurchase.UnlockIAP(result.ProductIdentifier);
		} else {
			Debug.Log("[ShopManager] Transaction not paid : " + result.ProductIdentifier);
		}
	}
}

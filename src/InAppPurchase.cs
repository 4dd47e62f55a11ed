/*
 * Base behaviour for real-money store items. Start finds the price label and fills it from the iOS
 * store. BuyThisItem hands the item to ShopManager unless a store response is still pending. The
 * static helpers act on every live InAppPurchase in the scene: UnlockIAP delivers a purchased id,
 * and UpdateAllIAPPriceDisplay refreshes prices once the store has loaded.
 */
using UnityEngine;
using UnityEngine.UI;

public class InAppPurchase : ShopItem {

    // Use this for initialization
    void Start() {
        PriceText = transform.Find("Infos/Price").GetComponent<Text>();
        if (PriceText == null) {
            Debug.LogError("[ShopItem] Can't find Text component on Price/Price Text ");
        }

        UpdatePriceDisplay();
    }

    //Overload The button
    public override void BuyThisItem() {

        // The analytics hit is sent before the pending check, so clicks made while a purchase is
        // in progress are still counted.
        GoogleAnalytics.Client.SendEventHit("IAP", "Clicked", ItemId, ItemPrice);

        if (ShopManager.Instance.WaitingForStoreResponse) {
            return;
        }
        Debug.Log("[InAppPurchase] BuyThisItem : " + ItemId);
        ShopManager.Instance.BuyIAPItem(this);
    }

    public static void UnlockIAP(string itemId) {
        // Every matching object gets UseThisItem, so an id shown on two objects is used twice.
        foreach (InAppPurchase iap in GameObject.FindObjectsOfType<InAppPurchase>()) {
            string checkingId = iap.ItemId.Trim().ToLower();
            // Ids are compared trimmed and lower-cased, so " Pack1 " matches "pack1".
            if (checkingId.Equals(itemId.Trim().ToLower())) {
                iap.UseThisItem();
            }
        }
    }

    protected void UpdatePriceDisplay() {
        // Nothing changes until the store is loaded; an id the store does not know shows an empty
        // price.
        if (IOSInAppPurchaseManager.instance.IsStoreLoaded) {
            string price = string.Empty;
            if (IOSInAppPurchaseManager.instance.GetProductById(ItemId) != null) {
                price = IOSInAppPurchaseManager.instance.GetProductById(ItemId).localizedPrice;
            }
            PriceText.text = price;
        }
    }

    public static void UpdateAllIAPPriceDisplay() {
        foreach (InAppPurchase iap in GameObject.FindObjectsOfType<InAppPurchase>()) {
            iap.UpdatePriceDisplay();
        }
    }
}

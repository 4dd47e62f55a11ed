/*
 * Adds VirtualCurrencyAmount to the user wallet each time this purchase is used.
 */
using UnityEngine;

public class IAP_MoneyPack : InAppPurchase {
    public int VirtualCurrencyAmount;

    public override void UseThisItem() {
        UserWallet.AddMoneyToBalance(VirtualCurrencyAmount);
    }
}

/*
 * A post-purchase panel that shows the bought item's sprite and tint and lets the player share it
 * to Facebook, paying 50 currency when the post succeeds.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIPanelSharePurchase : UIPanel {

    // Do not put image directly, because it will reset the picture asset with the reference
    public Sprite m_PurchaseImage;
    public Color m_PurchaseColor;

    public override void ShowScreen() {
        base.ShowScreen();
        // The child is looked up on every show, and sprite and color are applied after the base
        // show.
        transform.Find("Product Image").GetComponent<Image>().sprite = m_PurchaseImage;
        transform.Find("Product Image").GetComponent<Image>().color = m_PurchaseColor;
    }

    public void SharePurchase() {
        GoogleAnalytics.Client.SendEventHit("Facebook", "Share Initiated", "Item Purchased");
        // A French system language selects the French text, and every other language gets English.
        if (Application.systemLanguage == SystemLanguage.French) {
            SPFacebook.instance.PostWithAuthCheck(string.Empty, "http://games.example/MyCuteCat/", "My Cute Cat", "Télécharge le jeu aujourd'hui pour avoir un bonus gratuit :)", "Adopte un chaton et prend des photos avec plein d'accessoires et de vêtements trop mignons dans My Cute Cat !", "http://games.example/CrossPromoIcons/MyCuteCat.png");
        } else {
            SPFacebook.instance.PostWithAuthCheck(string.Empty, "http://games.example/MyCuteCat/", "My Cute Cat", "Download it today to get a free bonus :)", "Adopt a kitty and take pictures with cute clothes and accessories in My Cute Cat!", "http://games.example/CrossPromoIcons/MyCuteCat.png");
        }


        // The completion handler is set after posting starts, and it replaces any earlier handler.
        SPFacebook.instance.OnPostingCompleteAction = PostComplete;
    }

    private void PostComplete(FBPostResult obj) {
        if (obj.IsSucceeded) {
            // Each successful post pays 50, and the shown code sets no limit on repeats.
            UserWallet.AddMoneyToBalance(50);
            GoogleAnalytics.Client.SendEventHit("Facebook", "Share Confirmed", "Item Purchased");
        }
    }
}

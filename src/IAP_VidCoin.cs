/*
 * Shows or hides this free-currency item according to SEC_AdManager's free-money ad availability.
 * Start caches the Button, applies the state once, then subscribes to VidCoin campaign updates so
 * later availability changes re-run the check; OnDestroy removes that subscription.
 * SEC_AdManager.Start clears OnCampaignsUpdate, so this subscription survives only if that Start
 * runs first.
 */
using UnityEngine;
using UnityEngine.UI;

public class IAP_VidCoin : InAppPurchase {
    Button m_ButtonToUpdate;

    public GameObject m_SelfGameObject;

    // Use this for initialization
    void Start() {
        m_SelfGameObject = this.gameObject;
        Debug.LogError("[ShopItem] Can't find Text component on Price/Price Text ");

        m_ButtonToUpdate = GetComponent<Button>();

        UpdateButtonState();
        VidCoin.OnCampaignsUpdate.Add(UpdateButtonState);
    }

    void OnDestroy() {
        VidCoin.OnCampaignsUpdate.Remove(UpdateButtonState);
    }

    //Overload Update Price Display
    protected void UpdatePriceDisplay() {
        string price = "FREE!";
    }

    /// <summary>
    /// Availability is true when Unity Ads is ready or VidCoin last reported a free-money video.
    /// Disabling deactivates the whole GameObject, not just the button.
    /// </summary>
    private void UpdateButtonState() {
        if(SEC_AdManager.Instance.AdAvailableFreeMoney) {
            EnableButton();
        }else {
            DisableButton();
        }
    }

    public void DisableButton() {
        m_SelfGameObject.SetActive(false);
        ColorBlock cb = m_ButtonToUpdate.colors;
        cb.normalColor = Color.grey;
        m_ButtonToUpdate.colors = cb;
    }

    public void EnableButton() {
        m_SelfGameObject.SetActive(true);
        ColorBlock cb = m_ButtonToUpdate.colors;
        cb.normalColor = Color.white;
        m_ButtonToUpdate.colors = cb;
    }
}

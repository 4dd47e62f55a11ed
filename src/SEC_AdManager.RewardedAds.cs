/*
 * Runs rewarded video ads, with VidCoin first and Unity Ads as a fallback. A Show method records
 * in m_CurrentReward what the view should pay, then starts whichever network has a video. The
 * network's callback reads that field to add currency or call GameManager.Continue. Start
 * registers the VidCoin callbacks, and OnCampaignsUpdate keeps the cached availability flags
 * current for the public availability properties.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public partial class SEC_AdManager : MonoBehaviour {

    public enum Reward { VIRTUALMONEY, RETRY, TRIALPREMIUM };

    /// <summary>
    /// These flags cache VidCoin placement availability. OnCampaignsUpdate refreshes them, and so
    /// does each Show call just before it decides which network to use.
    /// </summary>
    bool m_AdAvailableFreeMoney = false;
    bool m_AdAvailableContinue = false;
    /// <summary>
    /// This field is shared between the Show methods and the completion callbacks, and only the
    /// most recent request is remembered.
    /// </summary>
    Reward m_CurrentReward;

    /// <summary>
    /// If VidCoin has no video but Unity Ads is ready, this is still true, and
    /// ShowAdForVirtualMoney then falls back to Unity Ads.
    /// </summary>
    public bool AdAvailableFreeMoney { get {
        return (Advertisement.isReady()) || m_AdAvailableFreeMoney;
    } }

    public bool AdAvailableContinue { get {
        return (Advertisement.isReady()) || m_AdAvailableContinue; // Highly important to add UnityAds availability here, for instant response times
    } }

	// Use this for initialization
	void Start () {
        // Clearing before adding prevents double registration when Start runs again. It also drops
        // handlers added earlier by other objects, such as IAP_VidCoin, which therefore have to
        // subscribe after this runs.
        VidCoin.OnDidValidateView.Clear();
        VidCoin.OnViewDidDisappear.Clear();
        VidCoin.OnCampaignsUpdate.Clear();

        VidCoin.OnDidValidateView.Add(OnDidValidateViewDelegate);
        VidCoin.OnViewDidDisappear.Add(OnViewDidDisappear);
        VidCoin.OnCampaignsUpdate.Add(OnCampaignsUpdate);
        AdEveryXRetries = GameConstants.Instance.UnityAdsEveryXRetries;
	}
    #region VidCoin Ads

    /// <summary>
    /// This only logs and records analytics; no reward is given here, because payment waits for
    /// server validation in OnDidValidateViewDelegate.
    /// </summary>
    public void OnViewDidDisappear( Dictionary<string, object> viewInfo ){
        Debug.Log("[VidCoin] View disappeared");

        // Indexing the dictionary throws KeyNotFoundException if "statusCode" is missing;
        // eventValue is the status code's integer value.
        VidCoin.VCStatusCode viewStatus = (VidCoin.VCStatusCode)viewInfo["statusCode"];
        int eventValue = (int)viewStatus;

        // Status codes not listed here are ignored silently.
        switch( viewStatus ){
            case VidCoin.VCStatusCode.VALIDATED_LOCALLY:
                Debug.Log( "[VidCoin] Locally Validated the view." );
                GoogleAnalytics.Client.SendEventHit("Ad", "VidCoin", "Validated Locally", eventValue);
                break;
            case VidCoin.VCStatusCode.REJECTED_LOCALLY:
                Debug.Log( "[VidCoin] Locally Denied the view." );
                GoogleAnalytics.Client.SendEventHit("Ad", "VidCoin", "Denied Locally", eventValue);
                break;
            case VidCoin.VCStatusCode.USER_CANCELLED:
                Debug.Log( "[VidCoin] User Cancelled the view." );
                GoogleAnalytics.Client.SendEventHit("Ad", "VidCoin", "Cancelled", eventValue);
                break;
        }
    }

    /// <summary>
    /// Only VALIDATED_BY_SERVER pays. What it pays depends on the reward recorded by the last Show
    /// call.
    /// </summary>
    public void OnDidValidateViewDelegate( Dictionary<string, object> viewInfo ){
        Debug.Log( "[VidCoin] Received response from server." );

        VidCoin.VCStatusCode viewStatus = (VidCoin.VCStatusCode)viewInfo["statusCode"];
        int eventValue = (int)viewStatus;

        switch( viewStatus ){
            case VidCoin.VCStatusCode.VALIDATED_BY_SERVER:
                Debug.Log( "[VidCoin] VidCoin validated the view." );

                if(m_CurrentReward == Reward.VIRTUALMONEY) {
                    UserWallet.AddMoneyToBalance(GameConstants.Instance.VidCoinRewardAmount);
                }else if(m_CurrentReward == Reward.RETRY) {
                    GameManager.Instance.Continue();
                }

                GoogleAnalytics.Client.SendEventHit("Ad", "VidCoin", "Validated by Server", eventValue);
                break;
            case VidCoin.VCStatusCode.REJECTED_BY_SERVER:
                Debug.Log( "[VidCoin] VidCoin denied the view." );
                GoogleAnalytics.Client.SendEventHit("Ad", "VidCoin", "Denied by Server", eventValue);
                break;
        }
    }

    public void OnCampaignsUpdate() {
        // Both placements are checked so each availability property reflects its own placement.
        m_AdAvailableFreeMoney = VidCoin.VideoIsAvailableForPlacement( GameConstants.Instance.VidCoinPlacementCodeFreeMoney );
        m_AdAvailableContinue = VidCoin.VideoIsAvailableForPlacement( GameConstants.Instance.VidCoinPlacementCodeContinue );
    }

    public void ShowAdForVirtualMoney() {
        m_AdAvailableFreeMoney = VidCoin.VideoIsAvailableForPlacement(GameConstants.Instance.VidCoinPlacementCodeFreeMoney);
        // The reward is recorded before availability is checked, so it changes even when no ad
        // plays; ShowAdForContinue records RETRY only when an ad actually starts.
        m_CurrentReward = Reward.VIRTUALMONEY;
        if (m_AdAvailableFreeMoney) {
            VidCoin.PlayAdForPlacementCode(GameConstants.Instance.VidCoinPlacementCodeFreeMoney);
            GoogleAnalytics.Client.SendEventHit("Ad", "VidCoin", "Virtual Money");
        }
        else if(Advertisement.isReady()) {
            GoogleAnalytics.Client.SendEventHit("Ad", "UnityAds", "Virtual Money");
            ShowOptions options = new ShowOptions();
            options.resultCallback = OnUnityAdsFinish;
            // A null placement shows the default Unity Ads placement, and the outcome goes to
            // OnUnityAdsFinish.
            Advertisement.Show(null, options);
        }
    }

    public void ShowAdForContinue() {
        m_AdAvailableContinue = VidCoin.VideoIsAvailableForPlacement(GameConstants.Instance.VidCoinPlacementCodeContinue);
        if (m_AdAvailableContinue) {
            m_CurrentReward = Reward.RETRY;
            GoogleAnalytics.Client.SendEventHit("Ad", "VidCoin", "Continue");
            VidCoin.PlayAdForPlacementCode(GameConstants.Instance.VidCoinPlacementCodeContinue);
        }
        else if (Advertisement.isReady()) {
            m_CurrentReward = Reward.RETRY;
            GoogleAnalytics.Client.SendEventHit("Ad", "UnityAds", "Continue");
            ShowOptions options = new ShowOptions();
            options.resultCallback = OnUnityAdsFinish;
            Advertisement.Show(null, options);
        }
    }

    #endregion

    /// <summary>
    /// A finished Unity Ads view pays the same as a server-validated VidCoin view, including
    /// VidCoinRewardAmount for money; a skipped or failed view is only logged.
    /// </summary>
    public void OnUnityAdsFinish(ShowResult result) {
        switch (result) {
            case ShowResult.Finished:
                Debug.Log("[UnityAds] Unity validated the view.");
                if (m_CurrentReward == Reward.VIRTUALMONEY) {
                    UserWallet.AddMoneyToBalance(GameConstants.Instance.VidCoinRewardAmount);
                }
                else if (m_CurrentReward == Reward.RETRY) {
                    GameManager.Instance.Continue();
                }
                GoogleAnalytics.Client.SendEventHit("Ad", "UnityAds", "Validated by Server");
                break;
            case ShowResult.Skipped:
                Debug.Log("[UnityAds] User Cancelled the view.");
                GoogleAnalytics.Client.SendEventHit("Ad", "UnityAds", "Cancelled");
                break;
            case ShowResult.Failed:
                Debug.Log("[UnityAds] Unity denied the view.");
                GoogleAnalytics.Client.SendEventHit("Ad", "Unity", "Denied by Server");
                break;
        }

    }

    public void IOS_RestorePurchases() {
        IOSInAppPurchaseManager.instance.restorePurchases();
    }
}

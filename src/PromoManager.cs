/*
 * Shows Unity Ads interstitials, gated by a retry counter and by how long and how often the user
 * has played.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class PromoManager : MonoBehaviour 
{
	public static PromoManager Instance;
	int retries;
	bool alreadyShowed;
	void Awake()
	{
		Instance = this;
	}

	void Start () {
		Advertisement.Initialize(GameConstants.Instance.UnityAdsGameId_Android);
	}

	public void ShowInterstitial()
	{
		if (Advertisement.isReady())
		{
			GoogleAnalytics.Client.SendEventHit("Ad", "Interstitial", "Show", retries);

			Advertisement.Show();
			// Only this method sets alreadyShowed; a reviewer ad does not.
			alreadyShowed = true;
			Debug.Log("Ad shown");
		}
	}

	public void ShowInterstitialForReviewer()
	{
		if (Advertisement.isReady())
		{
			GoogleAnalytics.Client.SendEventHit("Ad", "Interstitial", "ShowForReviewer", retries);
			Advertisement.Show("review");
		}
	}

	public void IncrementRetries()
	{
		this.retries++;
		// e.g. with UnityAdsEveryXRetries at 3, retries 3, 6 and 9 qualify. UserIntel.Instance is
		// checked for null before its day and session values are read.
		if (retries % GameConstants.Instance.UnityAdsEveryXRetries == 0 && retries > 1 && UserIntel.Instance != null && UserIntel.Instance.DaysSinceFirstLaunch >= GameConstants.Instance.DaysUntilFirstAd
			&& UserIntel.Instance.SessionCount >= GameConstants.Instance.SessionCountUntilFirstAd) {

			if (GameConstants.Instance.UnityAdsOnlyOnce) {
				if (!alreadyShowed) {
					ShowInterstitial ();
				}
			} else {
				ShowInterstitial ();
			}
		}
	}

	
}

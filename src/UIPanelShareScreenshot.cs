/*
 * A screenshot share panel. ShowScreen turns m_TextureToShare into a sprite, plays the flash
 * animation, resets the Facebook button and shows the incentive text when DailyReward counts at
 * least one day since the last screenshot reward. ShareScreenshot opens an Android share intent.
 * Facebook sharing runs only when the user is logged in, and its callback swaps the button for a
 * confirmation message and pays 100 currency on qualifying days.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIPanelShareScreenshot : UIPanel {

    // Do not put image directly, because it will reset the picture asset with the reference
    public Texture m_TextureToShare;
    public Image m_ImageDisplayingTexture;

    Animation flashAnimation;

    public GameObject FBShareButton;
    public GameObject FBSharedMessage;
    public GameObject IncentiveText;

    void Start() {
        // The flash animation is optional; ShowScreen checks for null before playing it.
        flashAnimation = GetComponent<Animation>();
    }

    public override void ShowScreen() {
        base.ShowScreen();
        // The previous sprite is destroyed before a new one is made, so sprites from earlier shows
        // do not build up.
        Destroy(m_ImageDisplayingTexture.sprite);
        // The texture must be a Texture2D for the cast; the sprite covers the whole texture with a
        // centered pivot.
        m_ImageDisplayingTexture.sprite = Sprite.Create((Texture2D)m_TextureToShare, new Rect(0.0f, 0.0f, m_TextureToShare.width, m_TextureToShare.height), new Vector2(0.5f, 0.5f));
        if(flashAnimation != null) {
            flashAnimation.Play();
        }

        FBShareButton.SetActive(true);
        FBSharedMessage.SetActive(false);

        // Any count above zero shows the incentive text; zero hides it.
        if (DailyReward.Instance.GetTotalDaysSinceLastScreenshot() > 0) { IncentiveText.SetActive(true); }
        else { IncentiveText.SetActive(false);  }
    }

    public void ShareScreenshot() {
        Texture2D toShare = (Texture2D)m_TextureToShare;
        if (Application.systemLanguage == SystemLanguage.French) { AndroidSocialGate.StartShareIntent(GameConstants.Instance.GameName, "Voici une photo de My Cute Cat ! Personnalise ton propre chat et partage tes photos aussi : " + GameConstants.Instance.Get8secUrl, toShare, ""); }
        else { AndroidSocialGate.StartShareIntent(GameConstants.Instance.GameName, "Here's a picture of My Cute Cat! Customize your own cat and share your pictures too : " + GameConstants.Instance.Get8secUrl, toShare, ""); }
        GoogleAnalytics.Client.SendEventHit("Share", "Picture");
    }

    public void ShareScreenshotToFacebook() {
        // When the user is not logged in, nothing happens and no analytics hit is sent.
        if (SPFacebook.instance != null && SPFacebook.instance.IsLoggedIn) {
            GoogleAnalytics.Client.SendEventHit("Facebook", "Share Initiated", "Screenshot");
            FacebookFeaturesManager.Instance.ShareImage((Texture2D)m_TextureToShare, SharedToFacebook);
            return;
        }
    }

    public void SharedToFacebook() {
        // Updates from FacebookGameObjectSwitch are stopped before the button is swapped for the
        // shared message.
        GetComponent<FacebookGameObjectSwitch>().StopUpdate();
        FBShareButton.SetActive(false);
        FBSharedMessage.SetActive(true);

        // The reward is paid only when the day count is above zero, and ScreenshotRewardGiven
        // records it with DailyReward.
        if (DailyReward.Instance.GetTotalDaysSinceLastScreenshot() > 0) {
            UserWallet.AddMoneyToBalance(100);
            DailyReward.Instance.ScreenshotRewardGiven();
        }
    }
}

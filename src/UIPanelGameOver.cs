/*
 * The game-over panel and its option banner, which holds eight groups, only one of them shown at a
 * time. Awake caches each group by its child path and hides all of them. Each ShowBanner method
 * follows the same pattern: hide everything, send an analytics hit, enable one group, then turn on
 * the background and fire the animator trigger. HideScreen also clears the banner, so the panel
 * reopens empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIPanelGameOver : UIPanel {

    /// <summary>
    /// This is set in Awake, and the last panel to wake wins.
    /// </summary>
    public static UIPanelGameOver Instance;

    /// <summary>
    /// These are child groups under "OPTION/Option Banner", found by path in Awake rather than
    /// assigned in the inspector.
    /// </summary>
    GameObject BannerRate;
    GameObject BannerHelp;
    GameObject BannerCrossSame;
    GameObject BannerCrossDifferent;
    GameObject BannerLike;
    GameObject BannerHighScore;
    GameObject BannerNextFacebookFriend;
    GameObject BannerRetry;

    Image m_OptionBannerBackground;
    Animator m_Animator;

    void Awake() {
        Instance = this;

        BannerRate = transform.Find("OPTION/Option Banner/Rate").gameObject;
        if (BannerRate == null) {
            Debug.LogError("[PanelGameOver] Can't Find Option Rate group");
        }

        BannerHelp = transform.Find("OPTION/Option Banner/Help").gameObject;
        if (BannerHelp == null) {
            Debug.LogError("[PanelGameOver] Can't Find Option Help group");
        }

        BannerCrossSame = transform.Find("OPTION/Option Banner/Cross Same").gameObject;
        if (BannerCrossSame == null) {
            Debug.LogError("[PanelGameOver] Can't Find Option Cross Same group");
        }

        BannerCrossDifferent= transform.Find("OPTION/Option Banner/Cross Different").gameObject;
        if (BannerCrossDifferent == null) {
            Debug.LogError("[PanelGameOver] Can't Find Option CrossDifferent group");
        }

        BannerLike = transform.Find("OPTION/Option Banner/Like").gameObject;
        if (BannerLike == null) {
            Debug.LogError("[PanelGameOver] Can't Find Option Like group");
        }

        BannerHighScore = transform.Find("OPTION/Option Banner/High Score").gameObject;
        if (BannerHighScore == null) {
            Debug.LogError("[PanelGameOver] Can't Find Option HighScore group");
        }

        BannerNextFacebookFriend = transform.Find("OPTION/Option Banner/Next Friend").gameObject;
        if (BannerNextFacebookFriend == null) {
            Debug.LogError("[PanelGameOver] Can't Find Option Next Friend group");
        }

        BannerRetry = transform.Find("OPTION/Option Banner/Retry").gameObject;
        if (BannerRetry == null) {
            Debug.LogError("[PanelGameOver] Can't Find Option Retry group");
        }

        // The Image on the banner root is the background, switched on and off separately from the
        // groups.
        m_OptionBannerBackground = this.transform.Find("OPTION/Option Banner").GetComponent<Image>();
        m_Animator = this.GetComponent<Animator>();

        // Starting hidden means no group is visible until a ShowBanner method is called.
        HideOptionBanner();
    }

    /// <summary>
    /// Callers enable their group before calling this; the "Trigger" parameter then starts the
    /// banner animation.
    /// </summary>
    private void ShowOptionBanner() {
        m_OptionBannerBackground.enabled = true;
        // Hack for the animation to play
        this.gameObject.SetActive(true);
        GetComponent<Animator>().SetTrigger("Trigger");
    }

    /// <summary>
    /// This disables the background and all eight groups, which is what keeps a single group
    /// visible after each ShowBanner call.
    /// </summary>
    private void HideOptionBanner() {
        m_OptionBannerBackground.enabled = false;
        BannerRate.SetActive(false);
        BannerHelp.SetActive(false);
        BannerCrossSame.SetActive(false);
        BannerCrossDifferent.SetActive(false);
        BannerLike.SetActive(false);
        BannerHighScore.SetActive(false);
        BannerRetry.SetActive(false);
        BannerNextFacebookFriend.SetActive(false);
    }

    /// <summary>
    /// The banner is cleared before the base hide, so the next ShowScreen does not show an old
    /// group.
    /// </summary>
    public override void HideScreen() {
        HideOptionBanner();
        base.HideScreen();
    }

    public void ShowBannerHelp() {
        HideOptionBanner();
        // The analytics hit is skipped without GameConstants, but the banner is still shown.
        if(GameConstants.Instance != null) {
            GoogleAnalytics.Client.SendEventHit("OptionBanner", "Help", GameConstants.Instance.GameName);
        }
        BannerHelp.SetActive(true);
        ShowOptionBanner();
    }

    public void ShowBannerRate() {
        HideOptionBanner();
        if (GameConstants.Instance != null) {
            GoogleAnalytics.Client.SendEventHit("OptionBanner", "Rate", GameConstants.Instance.GameName);
        }
        BannerRate.SetActive(true);
        ShowOptionBanner();
    }

    public void ShowBannerCrossPromoSame() {
        HideOptionBanner();
        // The cross-promotion and like banners log fixed labels and do not read GameConstants.
        GoogleAnalytics.Client.SendEventHit("OptionBanner", "CrossPromoSame", "Speed Loop");
        BannerCrossSame.SetActive(true);
        ShowOptionBanner();
    }

    public void ShowBannerCrossPromoDifferent() {
        HideOptionBanner();
        GoogleAnalytics.Client.SendEventHit("OptionBanner", "CrossPromoDifferent", "Celest");
        BannerCrossDifferent.SetActive(true);
        ShowOptionBanner();
    }

    public void ShowBannerLike() {
        HideOptionBanner();
        GoogleAnalytics.Client.SendEventHit("OptionBanner", "CrossPromoLike", "Speed Loop");
        BannerLike.SetActive(true);
        ShowOptionBanner();
    }

    public void ShowBannerHighScore() {
        HideOptionBanner();
        if (GameConstants.Instance != null) {
            // The score is sent as the event value; this reads GameManager.Instance whenever
            // GameConstants exists.
            GoogleAnalytics.Client.SendEventHit("OptionBanner", "HighScore", GameConstants.Instance.GameName, GameManager.Instance.CurrentScore);
        }
        BannerHighScore.SetActive(true);
        ShowOptionBanner();
    }

    public void ShowBannerRetry() {
        HideOptionBanner();
        if (GameConstants.Instance != null) {
            // The retry banner records the score reached when it was shown.
            GoogleAnalytics.Client.SendEventHit("OptionBanner", "Retry", GameConstants.Instance.GameName, GameManager.Instance.CurrentScore);
        }
        BannerRetry.SetActive(true);
        ShowOptionBanner();
    }

    public void ShowBannerNextFriend() {
        HideOptionBanner();
        if (GameConstants.Instance != null) {
            // The next-friend banner uses the same hide, log, enable, show order.
            GoogleAnalytics.Client.SendEventHit("OptionBanner", "NextFriend", GameConstants.Instance.GameName, GameManager.Instance.CurrentScore);
        }
        BannerNextFacebookFriend.SetActive(true);
        ShowOptionBanner();
    }
}

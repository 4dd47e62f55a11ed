/*
 * Singleton in-game UI switcher over a set of UIPanel-derived screens. Most Show methods call
 * HideAllPanels, which also clears OnHUD, and then show one panel; ShowHUD sets OnHUD back. The
 * food, drink and IAP side panels open on top of the HUD with OnHUD false. The share-purchase
 * panel overlays the current screen and swaps places with the money widget. Start restores shop
 * customisation and opens either the daily reward or the HUD. ShowGameOver picks the game-over
 * banner from the score, ad availability and usage counters.
 */
using UnityEngine;

public class UIGameplayController : MonoBehaviour
{
    public static UIGameplayController Instance;

    public UIPanel Panel_HUD;
	public UIPanelGameOver Panel_GameOver;
    public UIPanel Panel_Shop;
    public UIPanelShopCategory Panel_ShopCategory;
    public UIPanel Panel_Help;
    public UISidePanel Panel_Food;
    public UISidePanel Panel_Drink;
    public UISidePanel Panel_IAP;
    public UIPanelShareScreenshot Panel_ShareScreenshot;
    public UIPanelDailyReward Panel_DailyReward;
	public UIPanelSharePurchase Panel_SharePurchase;

	public UIPanel Panel_MoneyWidget;

	/// <summary>
	/// Tracks whether the bare HUD is up. HideAllPanels clears it, ShowHUD sets it, and the
	/// side-panel methods clear it again after showing the HUD beneath them.
	/// </summary>
	[HideInInspector]
    public bool OnHUD = true;

    void Awake()
    {
        Instance = this;

        // HUD and Game Over are the two panels HideAllPanels and ShowHUD use without a null check,
        // so these two are reported when missing.
        if (Panel_HUD == null)
        {
            Debug.LogError("[UIGameplayController] Panel HUD public reference not set");
        }

		if (Panel_GameOver == null)
        {
			Debug.LogError("[UIGameplayController] Panel Game Over reference not set");
        }
    }

    void Start()
    {
        // Reapplies the customisation saved in PlayerPrefs before any screen is chosen.
        Panel_ShopCategory.ApplyCustomisationFromPlayerPrefs();

        // A claimable daily reward takes the first screen in place of the HUD.
        if (DailyReward.Instance.IsRewardAvailable())
        {
            ShowDailyReward();
        }
        else
        {
            ShowHUD();
        }
    }

	/// <summary>
	/// Hides all panels.
	/// </summary>
    public void HideAllPanels()
    {
        // Cleared first; callers that end on the plain HUD set it back after showing it.
        OnHUD = false;

        Panel_HUD.HideScreen();
		Panel_GameOver.HideScreen();

        // The remaining panels are optional and skipped when unassigned. The money widget is not
        // in this set, so it keeps its state across screen changes.
        if (Panel_Shop != null)
		    Panel_Shop.HideScreen();

        if (Panel_Help != null)
            Panel_Help.HideScreen();

        if (Panel_ShopCategory != null)
        Panel_ShopCategory.HideScreen();

        if (Panel_Food != null)
            Panel_Food.HideScreen();

        if (Panel_Drink != null)
            Panel_Drink.HideScreen();

        if (Panel_IAP != null)
            Panel_IAP.HideScreen();

        if (Panel_ShareScreenshot != null)
            Panel_ShareScreenshot.HideScreen();

        if (Panel_DailyReward != null)
            Panel_DailyReward.HideScreen();

		if (Panel_SharePurchase != null)
			Panel_SharePurchase.HideScreen();
    }

	/// <summary>
	/// Used with ShowMoneyWidget around the share-purchase overlay.
	/// </summary>
	public void HideMoneyWidget()
	{
		Panel_MoneyWidget.HideScreen();
	}

	public void ShowMoneyWidget()
	{
		Panel_MoneyWidget.ShowScreen();
	}

    /// <summary>
    /// Shows the HUD.
    /// </summary>
    public void ShowHUD()
    {
        HideAllPanels();
		Panel_HUD.ShowScreen();

        OnHUD = true;
    }

    public void ShowShareScreenshot(Texture2D tex)
    {
        HideAllPanels();
        // The texture is assigned before ShowScreen, so the panel already holds it when it is
        // shown.
        Panel_ShareScreenshot.m_TextureToShare = tex;
        Panel_ShareScreenshot.ShowScreen();
    }

	public void ShowSharePurchase(Sprite tex, Color c)
	{
		// This overlays the current screen without HideAllPanels and hides the money widget while
		// it is open; HideSharePurchase restores the widget.
		HideMoneyWidget();

		Panel_SharePurchase.m_PurchaseImage = tex;
		Panel_SharePurchase.m_PurchaseColor = c;
		Panel_SharePurchase.ShowScreen();
	}

	public void HideSharePurchase()
	{
		Panel_SharePurchase.HideScreen();

		ShowMoneyWidget();
	}

    /// <summary>
    /// Shows the shop.
    /// </summary>
    public void ShowShop()
    {
        HideAllPanels();

        Panel_Shop.ShowScreen();
    }

    public void ShowDailyReward()
    {
        HideAllPanels();

        Panel_DailyReward.ShowScreen();    
    }

    public void ShowShopCategory( int category )
    {
        HideAllPanels();

        // The panel is activated first, then DisplayCategory selects the requested category on it.
        Panel_ShopCategory.ShowScreen();

        Panel_ShopCategory.DisplayCategory(category);
    }

    /// <summary>
    /// Shows the help screen.
    /// </summary>
    public void ShowHelp()
    {
        HideAllPanels();

        Panel_Help.ShowScreen();
    }


    /// <summary>
    /// Shows the food.
    /// </summary>
    public void ShowFood()
    {
        // ShowHUD hides all panels itself and leaves the HUD visible beneath the side panel. OnHUD
        // is cleared afterwards, so the side panel counts as leaving the HUD.
        HideAllPanels();
        ShowHUD();
        OnHUD = false;

        Panel_Food.ShowScreen();
    }


    /// <summary>
    /// Shows the drink.
    /// </summary>
    public void ShowDrink()
    {
        // Follows the same layering as ShowFood, with the drink panel.
        HideAllPanels();
        ShowHUD();
        OnHUD = false;

        Panel_Drink.ShowScreen();
    }


    /// <summary>
    /// Shows the IAP.
    /// </summary>
    public void ShowIAP()
    {
        // Follows the same layering as ShowFood, with the in-app purchase panel.
        HideAllPanels();
        ShowHUD();
        OnHUD = false;

        Panel_IAP.ShowScreen();
    }


    /// <summary>
    /// Shows the game over panel.
    /// </summary>
	public void ShowGameOver( bool didHighScore )
    {
        HideAllPanels();
		Panel_GameOver.ShowScreen();

        // A new high score gets the retry banner if a continue ad is available, the run is not
        // already a retry and GameConstants enables UseVidCoin. Otherwise it gets the high-score
        // banner.
        if (didHighScore)
        {
            // ignore everything else, player has done a high score
            if (SEC_AdManager.Instance != null && SEC_AdManager.Instance.AdAvailableContinue && !GameManager.Instance.Retrying && GameConstants.Instance.UseVidCoin)
            {
                Panel_GameOver.ShowBannerRetry();
            }
            else
            {
                Panel_GameOver.ShowBannerHighScore();
            }
        }
        else
        {
            // Without UserIntel no banner method is called, but the game-over panel stays shown.
            if (UserIntel.Instance == null)
            {
                Debug.LogError("[UIGameplayController] UserIntel.Instance is null");
                return;
            }

            // If player is close to beating high score and can watch rewarded vid, show retry even before rate
            if (GameManager.Instance.CurrentScore > (GameManager.Instance.HighScore * .75f) && SEC_AdManager.Instance != null && SEC_AdManager.Instance.AdAvailableContinue && !GameManager.Instance.Retrying && GameConstants.Instance.UseVidCoin)
            {
                // Retry comes first when the score beats 75% of the high score under the same ad,
                // retry and UseVidCoin conditions. For example, a high score of 200 needs a score
                // above 150.
                Panel_GameOver.ShowBannerRetry();
            }
            else if (!UserIntel.Instance.AlreadyRated &&
                       UserIntel.Instance.DaysSinceFirstLaunch >= GameConstants.Instance.DaysUntilRatePopUp &&
                       UserIntel.Instance.SessionCount >= GameConstants.Instance.SessionCountUntilRatePopUp &&
                       UserIntel.Instance.GamesPlayedSinceSessionStart >= GameConstants.Instance.GamesPlayedBeforeAskRate)
            {
                // The rate banner needs the game not yet rated and all three usage counts at or
                // above their GameConstants thresholds.
                Panel_GameOver.ShowBannerRate();
            }
            else if (GameManager.Instance.CurrentScore < GameConstants.Instance.LowScore && UserIntel.Instance.GamesPlayedSinceSessionStart % GameConstants.Instance.GamesPlayedBeforeCrossPromo == 0)
            {
                // Scores below LowScore get this banner on games whose session count is a multiple
                // of GamesPlayedBeforeCrossPromo. For example, with 3 that is games 3, 6 and 9.
                Panel_GameOver.ShowBannerCrossPromoDifferent();
            }
            else if (UserIntel.Instance.SessionCount >= GameConstants.Instance.SessionCountUntilCrossPromo && UserIntel.Instance.GamesPlayedSinceSessionStart % GameConstants.Instance.GamesPlayedBeforeCrossPromo == 0)
            {
                // Otherwise the same game spacing applies once SessionCount reaches
                // SessionCountUntilCrossPromo. When no branch matches, no banner method is called.
                Panel_GameOver.ShowBannerCrossPromoSame();
            }
        }
    }
}

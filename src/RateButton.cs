/*
 * Rate handler: logs an analytics event, marks the player as having rated, then opens the game
 * page; both singletons must exist for the page to open.
 */
using UnityEngine;

/// <summary>
/// Class RateButton - allow opening game page for rating
/// </summary>
public class RateButton : MonoBehaviour {

    public void GoToGamePage() {
        if (GameConstants.Instance != null) {
            GoogleAnalytics.Client.SendEventHit("OptionBanner", "Rate", GameConstants.Instance.GameName);
        }
        if (GameConstants.Instance != null && UserIntel.Instance != null) {
            UserIntel.Instance.PlayerRatedGame();
            Application.OpenURL(GameConstants.Instance.Get8secUrl);
        }
    }
}

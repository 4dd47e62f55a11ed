/*
 * Sends an analytics event, then, if both the GameConstants and UserIntel singletons exist, marks
 * the player as having rated and opens a fixed page.
 */
using UnityEngine;

public class LikeButton : MonoBehaviour {

	public void GoToFBPage()
	{
		GoogleAnalytics.Client.SendEventHit("OptionBanner","Like","Facebook",0);

		if (GameConstants.Instance != null)
		{
			if (UserIntel.Instance != null)
			{
				UserIntel.Instance.PlayerRatedGame();
				Application.OpenURL("http://get.studio.example/FB");
			}
		}
	}
}

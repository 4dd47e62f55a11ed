/*
 * Logs a cross-promotion analytics event tagged with GameName, then opens Url in the platform's
 * browser.
 */
using UnityEngine;

public class CrossPromoButton : MonoBehaviour {

	public string GameName , Url ;


	public void GoToGamePage()
	{



		GoogleAnalytics.Client.SendEventHit("CrossPromo", "Menu", GameName, 0);




	Application.OpenURL(Url);
	}


}

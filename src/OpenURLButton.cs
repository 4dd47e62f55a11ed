/*
 * Sends an analytics event carrying Url, then opens that address.
 */
using UnityEngine;

public class OpenURLButton : MonoBehaviour {

	public string Url;

	public void OpenURL()
	{
		GoogleAnalytics.Client.SendEventHit("Button","OpenURL", Url,0);
		Application.OpenURL(Url);
	}

}

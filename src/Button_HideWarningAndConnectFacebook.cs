/*
 * Shows the main panel, then starts connecting to Facebook.
 */
using UnityEngine;

public class Button_HideWarningAndConnectFacebook : MonoBehaviour {

	public void Action()
	{
		UIController.Instance.ShowMainPanel();
		FacebookFeaturesManager.Instance.Connect();
	}
}

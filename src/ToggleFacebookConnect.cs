/*
 * Toggle whose display follows the live login status of the SPFacebook singleton, polled every
 * half second, rather than IsOn. A click disconnects when logged in and connects otherwise, and
 * stores the matching auto-login preference.
 */
using UnityEngine;

public class ToggleFacebookConnect : ToggleButton
{
	void Awake()
	{
		m_Icon = GetComponentInChildren<UnityEngine.UI.Image>();
		m_Text = GetComponentInChildren<UnityEngine.UI.Text>();
	}
	
	void Start()
	{
		DisplayState(GetStartingValue());
		CancelInvoke("UpdateToggleState");
		InvokeRepeating("UpdateToggleState", 0f,0.5f);

	}

	public void UpdateToggleState()
	{
		DisplayState(GetStartingValue());
	}
	
	/// <summary>
	/// Ignores isOn and branches on the live login status. The display drawn from IsOn by the base
	/// click is overwritten by the next poll.
	/// </summary>
	protected override void Action(bool isOn)
	{
		if (SA_Singleton<SPFacebook>.instance.IsLoggedIn)
		{
			FacebookFeaturesManager.Instance.Disconnect();
			UserConfig.SetFacebookAutoLogin(false);
		}
		else
		{
			FacebookFeaturesManager.Instance.Connect();
			UserConfig.SetFacebookAutoLogin(true);
		}
	}
	
	protected override bool GetStartingValue()
	{
		// Inverted, so the toggle displays its on state while logged out.
		return !SA_Singleton<SPFacebook>.instance.IsLoggedIn;
	}
}

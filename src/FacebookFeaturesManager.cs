/*
 * Wraps the SPFacebook singleton. Awake publishes the component as Instance. Start initialises
 * SPFacebook and logs in at once when UserConfig.AutoConnectFacebook is set, and the other methods
 * pass straight through.
 */
using UnityEngine;
using System;

public class FacebookFeaturesManager : MonoBehaviour {

	public static FacebookFeaturesManager Instance;

	void Awake() {
		Instance = this;
	}

	// Use this for initialization
	void Start() {
		SPFacebook.instance.Init();

		if (UserConfig.AutoConnectFacebook) {
			Connect();
		}
	}

	public void Connect() {
		SPFacebook.instance.Login();
	}

	public void Disconnect() {
		SPFacebook.instance.Logout();
	}

	public void SubmitScore(int score) {
		SPFacebook.instance.SubmitScore(score);
	}

	public void ShareImage(Texture2D tex, Action onShared) {
		// Only a succeeded post calls onShared, and this assignment replaces any earlier posting
		// handler.
		SPFacebook.instance.OnPostingCompleteAction = (result) => {
			if (result.IsSucceeded) {
				onShared();
			}
		};
		SPFacebook.instance.PostImage("My picture in " + GameConstants.Instance.GameName, tex);
	}
}

/*
 * Fills two Text fields with a friend's name and score. UpdateFriendId, empty here, lets a
 * subclass set FriendId first, and a missing manager or unknown id blanks both texts.
 */
using UnityEngine;
using UnityEngine.UI;

public class FacebookFriendInformations : MonoBehaviour {

	public string FriendId;

	public Text NameText;
	public Text ScoreText;

	public void UpdateFriendInformations() {
		UpdateFriendId();

		FB_Score friend = null;
		if (FacebookFriendManager.Instance != null) {
			friend = FacebookFriendManager.Instance.GetFriendScore(FriendId);
		}

		if (friend != null) {
			NameText.text = friend.UserName;
			ScoreText.text = friend.Value.ToString();
		} else {
			NameText.text = string.Empty;
			ScoreText.text = string.Empty;
		}
	}

	protected virtual void UpdateFriendId() {
	}
}

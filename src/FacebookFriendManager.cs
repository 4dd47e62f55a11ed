/*
 * Answers lookups over SPFacebook.instance.AppScores by scanning the list. SpawnInGameFriends
 * clones Gameplay's inactive FriendModel for the first n entries in list order, sets each
 * FriendId, activates the copy and fills its labels.
 */
using UnityEngine;

public class FacebookFriendManager : MonoBehaviour {

	public static FacebookFriendManager Instance;

	void Awake() {
		Instance = this;
	}

	/// <summary>
	/// Picks the lowest score strictly above the given one: with scores 50, 120 and 80 and score 60
	/// it returns the UserId of 80; equal scores keep the earlier entry, and none higher gives
	/// null.
	/// </summary>
	public string GetNextLeaderboardFriendId(int score) {
		FB_Score next = null;

		foreach (FB_Score f in SPFacebook.instance.AppScores) {
			if (f.Value > score && (next == null || f.Value < next.Value)) {
				next = f;
			}
		}

		if (next == null) {
			return null;
		}
		return next.UserId;
	}

	public FB_Score GetFriendScore(string id) {
		foreach (FB_Score f in SPFacebook.instance.AppScores) {
			if (f.UserId == id) {
				return f;
			}
		}
		return null;
	}

	public void SpawnInGameFriends(int n) {
		for (int i = 0; i < n && i < SPFacebook.instance.AppScores.Count; i++) {
			FB_Score f = SPFacebook.instance.AppScores[i];

			FacebookFriendInformations friend = (FacebookFriendInformations)Instantiate(Gameplay.Instance.FriendModel, Gameplay.Instance.GetFriendPositionFromScore(f.Value), Quaternion.identity);
			friend.FriendId = f.UserId;
			friend.gameObject.SetActive(true);
			friend.UpdateFriendInformations();
		}
	}
}

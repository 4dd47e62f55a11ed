using UnityEngine;
using UnityEngine.UI;

public class FFI_NextInLeaderboard : FacebookFriendInformations {

	public float RefreshFrequency = 0.5f ; //2 Fois par seconde

	// Use this for initialization
	void Start () {

		// Starts at once and repeats every RefreshFrequency seconds; 0.5 gives two updates per
		// second.
		InvokeRepeating("UpdateFriendInformations" , 0 , RefreshFrequency );

	}

	protected override void UpdateFriendId()
	{
	//Could Implement something to show scores around
	
	if ( FacebookFriendManager.Instance != null )
	{
	// FriendId stays unchanged when there is no friend manager.
	FriendId =  FacebookFriendManager.Instance.GetNextLeaderboardFriendId( GameManager.Instance.CurrentScore ) ;
	}



	}
	
	
}

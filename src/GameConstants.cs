/*
 * Inspector-set configuration read through the static Instance by the ad, game-over and
 * leaderboard code.
 */
using UnityEngine;

public class GameConstants : MonoBehaviour {

	//REFERENCE
	public static GameConstants Instance ;

	void Awake() {
	// Whichever GameConstants wakes last becomes Instance.
	Instance = this ;
	}
	//END REFERENCE

	//VIDCOIN
	public bool UseVidCoin = false ;

	public string GameName = "Name Of The Game" ;
	public string Get8secUrl = "http://games.example/NameOfTheGame/" ;

	public string VidCoinGameId ;
	
	public string VidCoinPlacementCodeFreeMoney ;
	public string VidCoinPlacementCodeContinue ;

	/// <summary>
	/// Coins SEC_AdManager.ShowAd grants when a Unity ad finishes; at zero or below neither the
	/// reward nor the reward panel is given.
	/// </summary>
	public int VidCoinRewardAmount = 150 ;
	
	//UNITYADS
	public string UnityAdsGameId_Android ;
	public string UnityAdsGameId_IOS ;

	/// <summary>
	/// SEC_AdManager.ShowAd then shows at most one Unity ad ever, counted in the PlayerPrefs key
	/// UnityAdCount.
	/// </summary>
	public bool UnityAdsOnlyOnce = false ;

	public int UnityAdsEveryXRetries = 5 ;

	//RATE
	public int DaysUntilRatePopUp = 3 ;
	public int SessionCountUntilRatePopUp = 3 ;
	public int GamesPlayedBeforeAskRate = 2 ;

	//CROSSPROMO
	public int DaysUntilFirstAd = 2 ;
	public int SessionCountUntilFirstAd = 3 ;

	public int SessionCountUntilCrossPromo = 4 ;
	public int GamesPlayedBeforeCrossPromo = 2 ;

	//GOOGLEPLAY
	public int LowScore = 5 ;
	/// <summary>
	/// Google Play leaderboard used by GameManager and GameOverScript for submitting and showing
	/// scores.
	/// </summary>
	public string LeaderboardId_Android ;

	public string LeaderboardId_IOS ;
	
	
	public string Android_HelloWorld ;
	public string Android_Beginner ;
	public string Android_Confirmed ;
	public string Android_Expert ;
	public string Android_Master ;
	
	public string IOS_HelloWorld ;
	public string IOS_Beginner ;
	public string IOS_Confirmed ;
	public string IOS_Expert ;
	public string IOS_Master ;




	
	
}

/*
 * Button handlers for the game-over screen: next level, retry, share, back to menu, more games,
 * achievements, leaderboard, shop and rating. Most send a Google Analytics event, using the
 * current level id or 0 when there is none, and some load a scene or open a URL.
 */
using UnityEngine;
using UnityEngine.UI ;

public class GameOverScript : MonoBehaviour {

	public int score;

	GameObject shopPanel;
	RectTransform shop;
	/// <summary>
	/// posY and posTop are never assigned here, so they stay 0.
	/// </summary>
	float posY, posTop;


	void Start(){
		// "Panel Shop" must exist in the scene or Start throws.
		shopPanel = GameObject.Find ("Panel Shop");
		shop = shopPanel.GetComponent<RectTransform>();
	}


	public void NextLevel(){
		
		//Analytics 
		int LevelId = 0 ;

		if ( LevelManager.Instance != null )
			if ( LevelManager.Instance.CurrentLevel != null )
				LevelId = LevelManager.Instance.CurrentLevel.id ;

		GoogleAnalytics.Client.SendEventHit("Game", "Level", "Next", LevelId);
		

		// LevelManager loads the next id in the current pack; with no current level nothing
		// happens.
		LevelManager.Instance.NextLevel() ;
	
	        
 
	}
	public void Retry()
	{
		//Analytics

		int LevelId = 0 ;
		
		if ( LevelManager.Instance != null )
			if ( LevelManager.Instance.CurrentLevel != null )
			LevelId = LevelManager.Instance.CurrentLevel.id ;
		
		GoogleAnalytics.Client.SendEventHit("Game", "Start", "Retry", LevelId);





		// Reloading the Gameplay scene rebuilds its objects, which resets the score and state held
		// by the scene's GameManager.
		Application.LoadLevel("Gameplay")	;
        
	}

	public void Share(){
	// Shares this game's score, not the high score, with a screenshot and a message chosen by
	// whether the device language is French.
	score = GameManager.Instance.CurrentScore;

	
	
	Texture2D screenshot = TakeScreenShot.ScreenShot ();
	
	if(Application.systemLanguage == SystemLanguage.French)
	AndroidSocialGate.StartShareIntent(GameConstants.Instance.GameName,"Je viens de faire " + score +" sur " + GameConstants.Instance.GameName + ", essaye de battre ça ! " + GameConstants.Instance.Get8secUrl , screenshot , string.Empty);
		else
	AndroidSocialGate.StartShareIntent(GameConstants.Instance.GameName,"I just scored " + score +" in " + GameConstants.Instance.GameName + ", try to beat this! " + GameConstants.Instance.Get8secUrl , screenshot , string.Empty);

	//Analytics
	
	GoogleAnalytics.Client.SendEventHit("Share", "Score", string.Empty, score);
	
	}

	public void Back(){
	
	int LevelId = 0 ;
	
	if ( LevelManager.Instance != null )
		if ( LevelManager.Instance.CurrentLevel != null )
			LevelId = LevelManager.Instance.CurrentLevel.id ;
	
	GoogleAnalytics.Client.SendEventHit("Game", "End", "Cancel", LevelId);
	

	
	Application.LoadLevel("Menu")	;
	}


	public void MoreGames()
	{

	Application.OpenURL("http://games.example/all") ;


	GoogleAnalytics.Client.SendEventHit("Game", "Start", "More Games", 0);
	

	}
	
	public void ShowAchievements() {
		
		// When not connected it starts a connection instead, so the player has to tap again to see
		// the achievements.
		if(GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED) {
			SA_Singleton<GooglePlayManager>.instance.ShowAchievementsUI();
		} else {
			SA_Singleton<GooglePlayConnection>.instance.connect();
		}



		GoogleAnalytics.Client.SendEventHit("Game", "End", "Achievements", 0);
		

	}
	
	public void ShowLeaderboard() {
		
		
		if(GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED) {
			SA_Singleton<GooglePlayManager>.instance.ShowLeaderBoardById(GameConstants.Instance.LeaderboardId_Android );
		} else {
			
			// Disconnecting first gives the connect call a fresh start when the state is anything
			// but connected.
			SA_Singleton<GooglePlayConnection>.instance.disconnect();
			SA_Singleton<GooglePlayConnection>.instance.connect();
			
		}
		

		GoogleAnalytics.Client.SendEventHit("Game", "End", "Leaderboards", 0);
		

	}

	public void ShowShop(){
		
		// With both offsets at 0 the shop rect fills its anchors, which brings the panel on
		// screen.
		shop.offsetMin = new Vector2(0,posY);
		shop.offsetMax = new Vector2(0,posTop);
	//Analytics

	GoogleAnalytics.Client.SendEventHit("Shop", "Open", string.Empty, 0);
	

	GoogleAnalytics.Client.SendScreenHit("Shop Screen");

	}

	public void HideShop(){
		// Hides the shop by moving it to world x -2000 rather than disabling it.
		shopPanel.transform.position = new Vector2(-2000, 0);
		GoogleAnalytics.Client.SendScreenHit("Game Screen");

		GoogleAnalytics.Client.SendEventHit("Shop", "Closed", string.Empty, 0);
		

	}


	public void Rate(){
	
	// Rating reuses the same game URL that Share includes.
	Application.OpenURL(GameConstants.Instance.Get8secUrl );


	GoogleAnalytics.Client.SendEventHit("Game", "End", "Rate", 0);

	
	}
}

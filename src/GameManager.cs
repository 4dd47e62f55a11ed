/*
 * Tracks the game state and score and handles the end of a game. On game over it notifies the
 * registered GameStateChangeInterface observers, stores a new high score in PlayerPrefs and tries
 * to submit it to Facebook and Google Play, keeping per-service flags that are set to 1 only after
 * a reported success. SuccessLevel ends the game too and unlocks the next level. Score changes
 * count only in INGAME, which StartGameplay and Continue set.
 */
using UnityEngine;
using UnityEngine.UI ;
using System.Collections.Generic ;

public class GameManager : MonoBehaviour {
	
/// <summary>
/// Set in Awake; the last GameManager to wake wins.
/// </summary>
public static GameManager Instance;

	#region GameState
		/// <summary>
		/// m_CurrentGameState starts at INITIALIZATION as the enum's zero value; the code here
		/// assigns only INGAME and GAMEOVER.
		/// </summary>
		public enum GameState{

			INITIALIZATION ,
			INGAME ,
			GAMEOVER ,
			RETRY ,
			PAUSE 

		}

		private GameState m_CurrentGameState ;

	#endregion

	//RETRY
	public bool Retrying ;

	//PLAYERPREFS
	public int HighScore {

	// Read from PlayerPrefs on each access, 0 when nothing was saved.
	get { return PlayerPrefs.GetInt("Highscore" , 0 );}

	}

	public Level CurrentLevel {
	get { if ( LevelManager.Instance != null )
		    return LevelManager.Instance.CurrentLevel ; 

		return null ;
		}
    }

	private GameObject panelGameOver ,panelSuccess ,  panelTuto , panelHud ;

	/// <summary>
	/// Static, so registrations outlive scene reloads; GameOver skips null entries.
	/// </summary>
	public static List<  GameStateChangeInterface  > GameStateChangeInterfaces = new List<  GameStateChangeInterface  > () ;

	/// <summary>
	/// Copy of the stored high score loaded in Start and compared in GameOver.
	/// </summary>
	private int highscore  ; // Check PlayerPrefs
	private Text bestScoreDisplayer ;
	private Animator gameOverAnimation , successAnimation ;

	private AudioSource loseSound ;

	private int m_CurrentScore ;
	public int CurrentScore { get {return m_CurrentScore ; } }
	public GameState CurrentGameState { get { return m_CurrentGameState ; } }
	
	void Awake () {
		Instance = this;
	}
	
	
	
	// Use this for initialization
	void Start () {
		// Panels are found by exact name; "Panel Game Over" and the "Lose" object must exist or
		// Start throws, while "Panel Success" is optional.
		panelGameOver = GameObject.Find ("Panel Game Over");
		panelSuccess = GameObject.Find("Panel Success") ;
		panelHud = GameObject.Find("Panel HUD");

		ShowHUD (false);
		highscore = PlayerPrefs.GetInt ("Highscore", 0);
	 

		gameOverAnimation = panelGameOver.GetComponent(typeof(Animator)) as Animator;
		
		if ( panelSuccess != null )
		{
		successAnimation = panelSuccess.GetComponent(typeof(Animator)) as Animator;
		}
		loseSound = GameObject.Find("Lose").GetComponent<AudioSource>() ;
	
		

	}
	
	// Update is called once per frame
	void Update () {

	

	}

	public void StartGameplay()
	{
	m_CurrentGameState = GameState.INGAME ;
	}

		public void SuccessLevel()
		{
		
			// Success also sets GAMEOVER, so later SuccessLevel or GameOver calls for the same
			// game do nothing.
			if ( CurrentGameState != GameState.GAMEOVER )
			{
				
			Debug.Log("Game Success");

			
			m_CurrentGameState = GameState.GAMEOVER ;


			if ( UserConfig.Vibration)
			{
			Handheld.Vibrate() ;
			}



			if ( panelSuccess != null )
			panelSuccess.transform.localPosition = new Vector2( 0,0) ;
			panelHud.SetActive( false ) ;

			if ( successAnimation != null )
			successAnimation.SetTrigger( "Trigger" );


			//ANALYTICS
			GoogleAnalytics.Client.SendEventHit("Game", "End", "Level Success", m_CurrentScore);



			//USERPROGRESSION
			if ( LevelManager.Instance.CurrentLevel != null ){

					Debug.Log("[GameManager] Unlocking next level..");
					// Unlocks the id after the current one in the current pack, for example level
					// 4 unlocks 5.
					UserProgression.UnlockLevel( LevelManager.Instance.CurrentPackId, LevelManager.Instance.CurrentLevel.id + 1 ) ;

			}


			}

		}


	/// <summary>
	/// Only logs; GameOver calls it first and Continue calls RestoreStateForContinue, the pair a
	/// continue relies on.
	/// </summary>
	public void SaveStateForContinue()
	{
	Debug.LogWarning("[GameManager] Make sure to save everything you need to continue the game on GameOver");
	}

	public void RestoreStateForContinue()
	{
	Debug.LogWarning("[GameManager] Put everything back as it should to continue the game");
	}


	public void GameOver()
	{
		// Guard makes GameOver run once per game.
		if ( CurrentGameState != GameState.GAMEOVER)
		{
			SaveStateForContinue() ;
			Debug.Log ("GameOver");


			m_CurrentGameState = GameState.GAMEOVER;


			//ANALYTICS
			GoogleAnalytics.Client.SendEventHit("Game", "End", "Game Over", m_CurrentScore);


			if ( UserConfig.Vibration)
			{
			Handheld.Vibrate() ;
			}



			//NOTIFY ALL INTERFACES
			foreach( GameStateChangeInterface observer in GameStateChangeInterfaces ) {

				if ( observer != null )
				{

				observer.OnGameOver();

				}

			}



	
			//GAME SOUNDS
			loseSound.Play() ;		
					
			//SCORE
			bool CheckNewHighScore = false ;

			// A higher score is saved and both submission flags reset to -1, so the new record is
			// submitted again: best 10 and score 12 store 12.
			if (m_CurrentScore > highscore ) {
				CheckNewHighScore = true ;
				highscore = m_CurrentScore;
				PlayerPrefs.SetInt ("Highscore", highscore ); //! DONT REMOVE ! This is the game Highest Score
				//Save To Leaderboard
				PlayerPrefs.SetInt("Highscore_Submitted_Facebook" , -1 );
				PlayerPrefs.SetInt("Highscore_Submitted_GameCenter" , -1 );



			}

			
			if ( UIGameplayController.Instance != null )
			{
			UIGameplayController.Instance.ShowGameOver( CheckNewHighScore );
			}

			
			//LEADERBOARD
			if( PlayerPrefs.GetInt("Highscore_Submitted_Facebook" , -1 ) != 1 ){
				SubmitHighScoreToFacebook();
			}

			if( PlayerPrefs.GetInt("Highscore_Submitted_GameCenter" , -1 ) != 1 ){
				SubmitHighScoreToGameCenter();
			}

			//FACEBOOK
			if ( SA_Singleton<SPFacebook>.instance != null )
			if ( SA_Singleton<SPFacebook>.instance.IsInited && PlayerPrefs.GetInt("Highscore_Submitted_Facebook" , -1 ) == 1 ){
				FacebookFeaturesManager.Instance.SubmitScore( m_CurrentScore ) ;
			}
			
			
			//GOOGLE GAME SERVICE
		    if (GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED && PlayerPrefs.GetInt("Highscore_Submitted_GameCenter" , -1 ) == 1) {
				
				GooglePlayManager.ActionScoreSubmited += OnScoreSubmited;
				SA_Singleton<GooglePlayManager>.instance.SubmitScoreById( GameConstants.Instance.LeaderboardId_Android , m_CurrentScore );
			}
				
		}

	}

	//Called If Facebook available
	public void SubmitHighScoreToFacebook()
	{

	// Without a saved high score there is nothing to send, so it logs and returns.
	if ( !PlayerPrefs.HasKey("Highscore") ) {
		
		Debug.LogError("[GameManager] No high score to submit to leaderboards");
		return ;
		
	}
	
	int HighScore = PlayerPrefs.GetInt("Highscore") ;
	
	if ( SA_Singleton<SPFacebook>.instance != null )
		if ( SA_Singleton<SPFacebook>.instance.IsInited ){
			// Subscribing before the request lets OnFBHighScoreSubmitted catch the result; the
			// handler unsubscribes itself.
			SA_Singleton<SPFacebook>.instance.OnSubmitScoreRequestCompleteAction += OnFBHighScoreSubmitted ;
			FacebookFeaturesManager.Instance.SubmitScore( HighScore ) ;
		}
	
		
	}

	//Called If GooglePlayService Available
	//GameCenter integration
	public void SubmitHighScoreToGameCenter() {

		if ( !PlayerPrefs.HasKey("Highscore") ) {
			
			Debug.LogError("[GameManager] No high score to submit to leaderboards");
			return ;
			
		}
		
		int HighScore = PlayerPrefs.GetInt("Highscore") ;

		   // Nothing is sent while disconnected, so the flag stays unset and the next game over
		   // retries.
		   if (GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED) {
			
			GooglePlayManager.ActionScoreSubmited += OnHighScoreSubmitedOnGameCenterAndroid;
			SA_Singleton<GooglePlayManager>.instance.SubmitScoreById( GameConstants.Instance.LeaderboardId_Android , HighScore );
			
		}
	}
	

	
	void OnFBHighScoreSubmitted( FB_APIResult obj ){
		
		SA_Singleton<SPFacebook>.instance.OnSubmitScoreRequestCompleteAction -= OnFBHighScoreSubmitted ;

		// A failure leaves the flag unset, which makes GameOver try again next time.
		if ( obj.IsSucceeded )
		{
			
			PlayerPrefs.SetInt("Highscore_Submitted_Facebook" , 1 ) ;

		}
		
	}
	
	void OnHighScoreSubmitedOnGameCenterAndroid( GP_GamesResult obj ) {
		
		GooglePlayManager.ActionScoreSubmited -= OnHighScoreSubmitedOnGameCenterAndroid;
		if( obj.isSuccess ) {
			
			PlayerPrefs.SetInt("Highscore_Submitted_GameCenter" , 1 ) ;
		}
	}
	
	/// <summary>
	/// Same pattern as the Android handler: unsubscribe, then mark the shared GameCenter flag on
	/// success.
	/// </summary>
	void OnHighScoreSubmitedOnGameCenteriOS( ISN_Result res )
	{
		GameCenterManager.OnScoreSubmitted -= OnHighScoreSubmitedOnGameCenteriOS;
		if( res.IsSucceeded ) {
			
			PlayerPrefs.SetInt("Highscore_Submitted_GameCenter" , 1 ) ;
		}
		
	}
	

	//UTILITY
	public void AddScore( int i ){
	// Ignored unless INGAME, so points after game over or before StartGameplay are dropped.
	if ( m_CurrentGameState == GameState.INGAME ) 
			m_CurrentScore += i ;



	}

    public void SetScore( int i ){
		if ( m_CurrentGameState == GameState.INGAME )
			m_CurrentScore = i ;

	}

	/// <summary>
	/// Only raises the score: current 7 with 9 gives 9, with 5 it stays 7.
	/// </summary>
	public void SetSuperiorScore( int i ){
		if ( m_CurrentGameState == GameState.INGAME )
			if ( m_CurrentScore < i )
			{
			m_CurrentScore = i ;
			}
	}

	public void Continue()
	{
		
		
		// A game can be continued once; while Retrying is true further calls log and return.
		if ( Retrying )
		{
			
			Debug.LogError("[GameManager] Can't retry because current game is already a retry");
			return ;
		}
        
   		// 0 is reported to analytics when no level is loaded.
   		int LevelId = 0 ;

   		if ( LevelManager.Instance != null )
   			if ( LevelManager.Instance.CurrentLevel != null )
   				LevelId = LevelManager.Instance.CurrentLevel.id ;

		GoogleAnalytics.Client.SendEventHit("Game", "Start", "Continue", LevelId);


		Retrying = true ;
	
		RestoreStateForContinue() ;


		// Back to INGAME so scoring works again and GameOver can run again.
		m_CurrentGameState = GameState.INGAME ;


	}
	
	
	public void ShowHUD( bool state ) {

	}

	void OnScoreSubmited( GP_GamesResult result ) {
	
		GooglePlayManager.ActionScoreSubmited -= OnScoreSubmited;
		string leaderboardId = result.leaderboardId;	
		string message = result.message;	
		Debug.Log ("Score Submit Result for leaderboard " + leaderboardId + " :" + message);
	}


	void OnApplicationFocus(bool focus)
	{
		// Freezes game time while the app lacks focus and sets it back to 1 on return, whatever
		// the scale was before.
		if (focus)
		Time.timeScale = 1f;
		else
		Time.timeScale = 0f;



	}


}

/*
 * Starts a play session. Start asks FacebookFriendManager, if present, to spawn 10 in-game
 * friends, caches the AudioSource on the scene object named Win, and notifies UserIntel.
 * StartGameplay then puts GameManager into play, shows the HUD and lets PromoManager, if present,
 * show an interstitial.
 */
using UnityEngine;
using System.Collections.Generic;

public class Gameplay : MonoBehaviour {
	
	public static Gameplay Instance;

	private Touch touch;
	public FacebookFriendInformations FriendModel;

	private AudioSource winSound;

	[HideInInspector]
	List<ParticleSystem> particles = new List<ParticleSystem>();

	void Awake(){
		Instance = this;
	}
	
	void Start(){
		if (FacebookFriendManager.Instance != null) {
			FacebookFriendManager.Instance.SpawnInGameFriends (10);
		}
		winSound = GameObject.Find ("Win").GetComponent<AudioSource>();



		if (UserIntel.Instance != null) {
			UserIntel.Instance.StartGameplay ();
		}

		StartGameplay();
	}
	
	void Update () {
		for (int i = 0; i < Input.touchCount; ++i) {
			touch = Input.GetTouch (i);
			if (touch.phase == TouchPhase.Began && GameManager.Instance.CurrentGameState == GameManager.GameState.INGAME) {
				
			}
		}
	}

	public void StartGameplay () {
		GameManager.Instance.StartGameplay ();
		GameManager.Instance.ShowHUD (true);

		if (PromoManager.Instance != null) {
			PromoManager.Instance.ShowInterstitialForReviewer ();
		}
	}		

	public void GameplayNextStep(){

	}

	/// <summary>
	/// Maps a score to x = 3, y = score / 2, z = 0. A score of 10 gives (3, 5, 0).
	/// </summary>
	public Vector3 GetFriendPositionFromScore(float score){
		Debug.LogWarning ("[Gameplay] Make sure this function is correct with your gameplay.");
		return new Vector3 (3, score / 2);
	}
}

/*
 * Main-menu handlers: Start opens an analytics session, records the screen and enables immersive
 * mode; Play and MoreGames each log an event before loading the Gameplay scene or opening a web
 * page.
 */
using UnityEngine;

public class MenuScript : MonoBehaviour {

    // Use this for initialization
    void Start() {
        GoogleAnalytics.Client.StartSession();
        GoogleAnalytics.Client.SendScreenHit("Main Screen");
        ImmersiveMode.instance.EnableImmersiveMode();
    }
	
	public void Play()
	{
        GoogleAnalytics.Client.SendEventHit("Game", "Start", "Main Screen");
        Application.LoadLevel("Gameplay");
	}

    public void MoreGames() {
        GoogleAnalytics.Client.SendEventHit("Game", "Start", "More Games");
        Application.OpenURL("http://games.example/all");
    }
}

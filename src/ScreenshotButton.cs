/*
 * Takes a screenshot: Action hides panels and the money widget, plays a shutter sound, sends an
 * analytics event and starts SaveScreenshot, which copies the screen into tex and calls
 * OnScreenShotReady to save it to the gallery and show the share view.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ScreenshotButton : MonoBehaviour 
{
	public Texture2D tex;

	public AudioClip m_ShutterSound;

	public void Action()
	{
		//Hide whats needs to be hidden
		UIGameplayController.Instance.HideAllPanels ();
		UIGameplayController.Instance.HideMoneyWidget ();

		SoundManager.Instance.Play (m_ShutterSound);
		StartCoroutine (SaveScreenshot ());
		
		GoogleAnalytics.Client.SendEventHit("Game", "Take Screenshot","HUD Button", 0);
	}


	void OnScreenShotReady()
	{
		SA_Singleton<UM_Camera>.instance.SaveImageToGalalry(tex);
			UIGameplayController.Instance.ShowShareScreenshot(tex);
			UIGameplayController.Instance.ShowMoneyWidget();
		
	}


	void  OnImageSaved(UM_ImageSaveResult result) {
		if(result.IsSucceeded) {
			Debug.Log ("Screenshot Saved");
		} else {
			Debug.LogError ("Screenshot saving failed");
		}
		UIGameplayController.Instance.ShowMoneyWidget();
		UIGameplayController.Instance.ShowHUD();
	}

	public void GetScreenshot()
	{
		StartCoroutine (SaveScreenshot ());
	}

	IEnumerator SaveScreenshot()
	{
		// Waiting for the fully rendered frame lets ReadPixels copy the finished image with panels
		// hidden.
		yield return new WaitForEndOfFrame();

		int width = Screen.width;
		int height = Screen.height;
		// Frees the previous capture before allocating one at the current screen size.
		Destroy(tex);
		tex = new Texture2D( width, height, TextureFormat.RGB24, false );
		// Read screen contents into the texture
		tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);

		tex.Apply();

		Debug.LogError("READY");
		 OnScreenShotReady ();
	}
}

/*
 * Captures the main camera's view at screen size into a new RGB24 Texture2D, rendering through a
 * temporary RenderTexture that is destroyed afterwards.
 */
using UnityEngine;

public class TakeScreenShot : MonoBehaviour 
{
	
	
    public static Texture2D ScreenShot()
    {
		RenderTexture screenTexture = new RenderTexture(Screen.width, Screen.height,24);
		Camera.main.targetTexture = screenTexture;
		Camera.main.Render();
		RenderTexture.active = screenTexture;
		Texture2D renderedTexture  = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24,false);
		renderedTexture.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
		// These are reset before Destroy so the camera renders to the screen again.
		RenderTexture.active = null;
		Camera.main.targetTexture = null;
		Destroy(screenTexture);

		return renderedTexture;
    }
}

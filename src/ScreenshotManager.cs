/*
 * Provides two ways to take screenshots: a native Unity capture saved to a timestamped PNG, and a
 * save to the device gallery through UM_Camera, whose result is shown to the player in a native
 * message box.
 */
using UnityEngine;

public class ScreenshotManager : MonoBehaviour {

    private const string Screenshot_Suffix = "screenshot";

    private static string GetFileName() {
        // Spaces are removed from the game name, and the local time uses 24-hour, dash-separated
        // fields, so names sort by time and contain no colons.
        string name = GameConstants.Instance.GameName.Replace(" ", string.Empty) + "_" + Screenshot_Suffix + "_" + System.DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss") + ".png";
        return name;
    }

    public static void TakeUnityNativeScreenshot() {
        Application.CaptureScreenshot(GetFileName());
    }

    public static void Action() {
        // The callback is assigned before saving, so the result is not missed; this replaces any
        // handler set earlier.
        UM_Camera.instance.OnImageSaved = OnImageSaved;
        UM_Camera.instance.SaveScreenshotToGallery();
    }

    public static void OnImageSaved(UM_ImageSaveResult result) {
        if (result.IsSucceeded) {
            Debug.Log("Screenshot Saved");
            new MobileNativeMessage("Image Saved", result.imagePath);
        }
        else {
            Debug.LogError("Screenshot saving failed");
            new MobileNativeMessage("Failed", "Image Save Failed");
        }
    }

}

using UnityEngine;

/// <summary>
/// Settings are read from PlayerPrefs on every access, so changes apply at once. Setters do not
/// call PlayerPrefs.Save.
/// </summary>
public class UserConfig : MonoBehaviour 
{
	const string Key_SoundFX = "UserConfig_SoundFX";
	const string Key_AmbiantSound = "UserConfig_AmbiantSound";
	const string Key_AutoConnectFacebook = "UserConfig_AutoConnectFacebook";	
	const string Key_Vibration = "UserConfig_Vibration";	
	const string Key_Notification = "UserConfig_Notification";	

	/// <summary>
	/// Gets a value indicating whether this <see cref="UserConfig"/> has the SoundFX on
	/// </summary>
	/// <value><c>true</c> if SoundFX is on ; otherwise, <c>false</c>.</value>
	public static bool SoundFX
	{
		get{
			// Only a stored 1 means on. A missing key defaults to on.
			if (PlayerPrefs.GetInt(Key_SoundFX, 1) == 1) return true;
			return false;
		}
	}

	/// <summary>
	/// Gets a value indicating whether this <see cref="UserConfig"/> has the ambiant sound on
	/// </summary>
	/// <value><c>true</c> if ambiant sound is on ; otherwise, <c>false</c>.</value>
	public static bool AmbiantSound
	{
		get{
			if (PlayerPrefs.GetInt(Key_AmbiantSound, 1) == 1) return true;
			return false;
		}
	}

	/// <summary>
	/// Gets a value indicating whether this <see cref="UserConfig"/> has Facebook auto login on
	/// </summary>
	/// <value><c>true</c> if we have to login to Facebook at lauch ; otherwise, <c>false</c>.</value>
	public static bool AutoConnectFacebook
	{
		get{
			// Unlike the other settings, a missing key means off.
			if (PlayerPrefs.GetInt(Key_AutoConnectFacebook, 0) == 1) return true;
			return false;
		}
	}

	/// <summary>
	/// Gets a value indicating whether this <see cref="UserConfig"/> has vibration on
	/// </summary>
	/// <value><c>true</c> if vibration is on ; otherwise, <c>false</c>.</value>
	public static bool Vibration
	{
		get{
			if (PlayerPrefs.GetInt(Key_Vibration, 1) == 1) return true;
			return false;
		}
	}

	/// <summary>
	/// Gets a value indicating whether this <see cref="UserConfig"/> has notifications on
	/// </summary>
	/// <value><c>true</c> if notifications are on ; otherwise, <c>false</c>.</value>
	public static bool Notification
	{
		get{
			if (PlayerPrefs.GetInt(Key_Notification, 1) == 1) return true;
			return false;
		}
	}
	/// <summary>
	/// Toggles the SoundFX setting
	/// </summary>
	public static void SetSoundFX(bool isON)
	{
		// Writes 1 or 0, the only values the getters distinguish.
		if (isON)
		{
			PlayerPrefs.SetInt(Key_SoundFX, 1);
		} else {
			PlayerPrefs.SetInt(Key_SoundFX, 0);
		}
	}

	/// <summary>
	/// Toggles the Ambiant Sound setting
	/// </summary>
	public static void SetAmbiantSound(bool isON)
	{
		if (isON)
		{
			PlayerPrefs.SetInt(Key_AmbiantSound, 1);
		} else {
			PlayerPrefs.SetInt(Key_AmbiantSound, 0);
		}
	}

	/// <summary>
	/// Toggles the Facebook auto login setting
	/// </summary>
	public static void SetFacebookAutoLogin(bool isON)
	{
		if (isON)
		{
			PlayerPrefs.SetInt(Key_AutoConnectFacebook, 1);
		} else {
			PlayerPrefs.SetInt(Key_AutoConnectFacebook, 0);
		}
	}

	/// <summary>
	/// Toggles the Vibration setting
	/// </summary>
	public static void SetVibration(bool isON)
	{
		if (isON)
		{
			PlayerPrefs.SetInt(Key_Vibration, 1);
		} else {
			PlayerPrefs.SetInt(Key_Vibration, 0);
		}
	}

	/// <summary>
	/// Toggles the Notification setting
	/// </summary>
	public static void SetNotification(bool isON)
	{
		if (isON)
		{
			PlayerPrefs.SetInt(Key_Notification, 1);
		} else {
			PlayerPrefs.SetInt(Key_Notification, 0);
		}
	}
}

// Stand-in for Stan's Assets mobile plug-ins: plain in-memory services that answer on a later frame.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class SA_Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	static T current;

	public static T instance
	{
		get
		{
			if (current == null)
				current = FindObjectOfType<T>();
			if (current == null)
			{
				GameObject host = new GameObject(typeof(T).Name);
				host.hideFlags = HideFlags.HideInHierarchy;
				DontDestroyOnLoad(host);
				current = host.AddComponent<T>();
			}
			return current;
		}
	}
}

public class FBPostResult
{
	public FBPostResult(bool succeeded) { IsSucceeded = succeeded; }
	public bool IsSucceeded { get; private set; }
}

public class FB_APIResult
{
	public FB_APIResult(bool succeeded) { IsSucceeded = succeeded; }
	public bool IsSucceeded { get; private set; }
}

public class FB_Score
{
	public string UserId;
	public string UserName;
	public int Value;
}

public class SPFacebook : SA_Singleton<SPFacebook>
{
	public Action<FBPostResult> OnPostingCompleteAction;
	public Action<FB_APIResult> OnSubmitScoreRequestCompleteAction;
	public List<FB_Score> AppScores = new List<FB_Score>();

	public bool IsInited { get; private set; }
	public bool IsLoggedIn { get; private set; }

	public void Init()
	{
		Debug.Log("[SPFacebook] Init");
		IsInited = true;
	}

	/// <summary>
	/// Logs in at once with no Facebook dialog, unlike SPFacebook, which goes through the Facebook
	/// SDK and can fail.
	/// </summary>
	public void Login()
	{
		Debug.Log("[SPFacebook] Login");
		IsLoggedIn = true;
	}

	public void Logout()
	{
		Debug.Log("[SPFacebook] Logout");
		IsLoggedIn = false;
	}

	public void PostWithAuthCheck(string toId, string link, string name, string caption, string description, string picture)
	{
		Debug.Log("[SPFacebook] Post: " + name + " - " + caption + " - " + link);
		Posted();
	}

	public void PostImage(string caption, Texture2D image)
	{
		Debug.Log("[SPFacebook] Post image: " + caption);
		Posted();
	}

	/// <summary>
	/// Nothing is posted; every post reports success through Player.Later, while the real plug-in
	/// posts to Facebook and can report failure.
	/// </summary>
	void Posted()
	{
		Player.Later(() =>
		{
			if (OnPostingCompleteAction != null)
				OnPostingCompleteAction(new FBPostResult(true));
		});
	}

	public void SubmitScore(int score)
	{
		Debug.Log("[SPFacebook] Submit score: " + score);
		Player.Later(() =>
		{
			if (OnSubmitScoreRequestCompleteAction != null)
				OnSubmitScoreRequestCompleteAction(new FB_APIResult(true));
		});
	}
}

public enum GPConnectionState { STATE_DISCONNECTED, STATE_CONNECTING, STATE_CONNECTED }

public class GooglePlayConnection : SA_Singleton<GooglePlayConnection>
{
	static GooglePlayConnection()
	{
		Player.Resetting += () => state = GPConnectionState.STATE_DISCONNECTED;
	}

	public static GPConnectionState state { get; private set; }

	/// <summary>
	/// Reaches STATE_CONNECTED without any Google Play sign-in, which can fail in the real plug-in.
	/// </summary>
	public void connect()
	{
		Debug.Log("[GooglePlayConnection] Connect");
		state = GPConnectionState.STATE_CONNECTING;
		Player.Later(() =>
		{
			if (state == GPConnectionState.STATE_CONNECTING)
				state = GPConnectionState.STATE_CONNECTED;
		});
	}

	public void disconnect()
	{
		Debug.Log("[GooglePlayConnection] Disconnect");
		state = GPConnectionState.STATE_DISCONNECTED;
	}
}

public class GP_GamesResult
{
	public GP_GamesResult(bool success, string leaderboardId, string message)
	{
		isSuccess = success;
		this.leaderboardId = leaderboardId;
		this.message = message;
	}

	public bool isSuccess { get; private set; }
	public string leaderboardId { get; private set; }
	public string message { get; private set; }
}

public class GooglePlayManager : SA_Singleton<GooglePlayManager>
{
	public static Action<GP_GamesResult> ActionScoreSubmited;

	static GooglePlayManager()
	{
		Player.Resetting += () => ActionScoreSubmited = null;
	}

	public void SubmitScoreById(string leaderboardId, int score)
	{
		Debug.Log("[GooglePlayManager] Submit score " + score + " to " + leaderboardId);
		Player.Later(() =>
		{
			if (ActionScoreSubmited != null)
				ActionScoreSubmited(new GP_GamesResult(true, leaderboardId, "Score submitted"));
		});
	}

	public void ShowAchievementsUI()
	{
		Debug.Log("[GooglePlayManager] Show achievements");
	}

	public void ShowLeaderBoardById(string leaderboardId)
	{
		Debug.Log("[GooglePlayManager] Show leaderboard " + leaderboardId);
	}
}

public class ISN_Result
{
	public ISN_Result(bool succeeded) { IsSucceeded = succeeded; }
	public bool IsSucceeded { get; private set; }
}

public static class GameCenterManager
{
	public static Action<ISN_Result> OnScoreSubmitted;

	static GameCenterManager()
	{
		Player.Resetting += () => OnScoreSubmitted = null;
	}
}

public class IOSProductTemplate
{
	public string localizedPrice;
}

public class IOSStoreKitResult : ISN_Result
{
	public IOSStoreKitResult(string productIdentifier, bool paid) : base(paid) { ProductIdentifier = productIdentifier; }
	public string ProductIdentifier { get; private set; }
}

public class IOSInAppPurchaseManager : SA_Singleton<IOSInAppPurchaseManager>
{
	public static Action<ISN_Result> OnStoreKitInitComplete;
	public static Action<IOSStoreKitResult> OnTransactionComplete;

	bool paying;

	static IOSInAppPurchaseManager()
	{
		Player.Resetting += () =>
		{
			OnStoreKitInitComplete = null;
			OnTransactionComplete = null;
		};
	}

	public bool IsStoreLoaded { get; private set; }

	public void LoadStore()
	{
		Debug.Log("[IOSInAppPurchaseManager] Load store");
		Player.Later(() =>
		{
			IsStoreLoaded = true;
			if (OnStoreKitInitComplete != null)
				OnStoreKitInitComplete(new ISN_Result(true));
		});
	}

	/// <summary>
	/// Always null here, so no localized price exists; the real manager returns products loaded
	/// from the App Store.
	/// </summary>
	public IOSProductTemplate GetProductById(string productId)
	{
		return null;
	}

	/// <summary>
	/// The result is paid only if SetPaying(true) was called, and it is false by default; StoreKit
	/// instead asks the user to pay.
	/// </summary>
	public void BuyProduct(string productId)
	{
		Debug.Log("[IOSInAppPurchaseManager] Buy " + productId);
		Player.Later(() =>
		{
			if (OnTransactionComplete != null)
				OnTransactionComplete(new IOSStoreKitResult(productId, paying));
		});
	}

	public void SetPaying(bool paying)
	{
		this.paying = paying;
	}

	public void restorePurchases()
	{
		Debug.Log("[IOSInAppPurchaseManager] Restore purchases");
	}
}

public static class AndroidSocialGate
{
	public static void StartShareIntent(string caption, string message, Texture2D texture, string packageName)
	{
		Debug.Log("[AndroidSocialGate] Share: " + caption + " - " + message);
	}
}

public class ImmersiveMode : SA_Singleton<ImmersiveMode>
{
	public void EnableImmersiveMode()
	{
		Debug.Log("[ImmersiveMode] Enabled");
	}
}

public class MobileNativeMessage
{
	public MobileNativeMessage(string title, string message)
	{
		Debug.Log("[MobileNativeMessage] " + title + ": " + message);
	}
}

public class UM_LocalNotification
{
	public string Title;
	public string Message;
	public int Seconds;
}

public class UM_NotificationController : SA_Singleton<UM_NotificationController>
{
	public List<UM_LocalNotification> Scheduled = new List<UM_LocalNotification>();

	public void ScheduleLocalNotification(string title, string message, int seconds)
	{
		Debug.Log("[UM_NotificationController] Scheduled in " + seconds + " s: " + title + " - " + message);
		Scheduled.Add(new UM_LocalNotification { Title = title, Message = message, Seconds = seconds });
	}

	public void CancelAllLocalNotifications()
	{
		Debug.Log("[UM_NotificationController] Cancelled all");
		Scheduled.Clear();
	}
}

public class UM_ImageSaveResult
{
	public UM_ImageSaveResult(bool succeeded, string imagePath)
	{
		IsSucceeded = succeeded;
		this.imagePath = imagePath;
	}

	public bool IsSucceeded { get; private set; }
	public string imagePath { get; private set; }
}

public class UM_Camera : SA_Singleton<UM_Camera>
{
	public Action<UM_ImageSaveResult> OnImageSaved;

	int saved;

	public void SaveImageToGalalry(Texture2D image)
	{
		Save("image");
	}

	public void SaveScreenshotToGallery()
	{
		Save("screenshot");
	}

	/// <summary>
	/// The texture is ignored and no file is written, yet success is reported with a made-up path;
	/// the real plug-in saves to the device gallery.
	/// </summary>
	void Save(string kind)
	{
		saved++;
		string path = Path.Combine(Application.persistentDataPath, "Gallery", kind + "_" + saved + ".png");
		Debug.Log("[UM_Camera] Saved " + kind + " to gallery: " + path);
		Player.Later(() =>
		{
			if (OnImageSaved != null)
				OnImageSaved(new UM_ImageSaveResult(true, path));
		});
	}
}

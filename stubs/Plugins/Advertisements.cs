// Stand-in for Unity Ads: an ad service that is ready once initialised and plays each ad for a frame.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback { get; set; }
		public bool pause { get; set; }
	}

	public static class Advertisement
	{
		static ShowResult nextResult = ShowResult.Finished;

		static Advertisement()
		{
			Player.Resetting += () =>
			{
				isInitialized = false;
				isShowing = false;
				nextResult = ShowResult.Finished;
			};
		}

		public static bool isInitialized { get; private set; }
		public static bool isShowing { get; private set; }

		public static void Initialize(string gameId)
		{
			Initialize(gameId, false);
		}

		public static void Initialize(string gameId, bool testMode)
		{
			Debug.Log("[Advertisement] Initialize: " + gameId);
			isInitialized = true;
		}

		public static bool isReady()
		{
			return isInitialized && !isShowing;
		}

		public static void Show()
		{
			Show(null, null);
		}

		public static void Show(string zoneId)
		{
			Show(zoneId, null);
		}

		/// <summary>
		/// No ad is displayed; the callback gets nextResult through Player.Later, unlike Unity Ads,
		/// which plays a real ad and reports how it ended.
		/// </summary>
		public static void Show(string zoneId, ShowOptions options)
		{
			Debug.Log("[Advertisement] Show: " + (zoneId ?? "default zone"));
			isShowing = true;
			Player.Later(() =>
			{
				ShowResult result = nextResult;
				nextResult = ShowResult.Finished;
				isShowing = false;
				if (options != null && options.resultCallback != null)
					options.resultCallback(result);
			});
		}

		public static void SetNextResult(ShowResult result)
		{
			nextResult = result;
		}
	}
}

// Stand-in for the VidCoin video-ad plug-in: campaigns arrive and every ad is watched and validated on later frames.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class VidCoin
{
	public enum VCStatusCode { VALIDATED_LOCALLY, REJECTED_LOCALLY, USER_CANCELLED, VALIDATED_BY_SERVER, REJECTED_BY_SERVER }

	public static List<Action> OnCampaignsUpdate = new List<Action>();
	public static List<Action<Dictionary<string, object>>> OnViewDidDisappear = new List<Action<Dictionary<string, object>>>();
	public static List<Action<Dictionary<string, object>>> OnDidValidateView = new List<Action<Dictionary<string, object>>>();

	static bool campaignsLoaded;
	static VCStatusCode nextDisappear = VCStatusCode.VALIDATED_LOCALLY;
	static VCStatusCode nextValidate = VCStatusCode.VALIDATED_BY_SERVER;

	static VidCoin()
	{
		Player.Resetting += () =>
		{
			OnCampaignsUpdate.Clear();
			OnViewDidDisappear.Clear();
			OnDidValidateView.Clear();
			campaignsLoaded = false;
			nextDisappear = VCStatusCode.VALIDATED_LOCALLY;
			nextValidate = VCStatusCode.VALIDATED_BY_SERVER;
		};
	}

	public static void StartWithGameId(string gameId)
	{
		Debug.Log("[VidCoin] Start: " + gameId);
		Player.Later(() =>
		{
			campaignsLoaded = true;
			foreach (Action listener in OnCampaignsUpdate.ToArray())
				listener();
		});
	}

	public static bool VideoIsAvailableForPlacement(string placementCode)
	{
		// Any non-empty placement code has a video once campaigns are marked loaded, on the frame
		// after StartWithGameId; no server is asked.
		return campaignsLoaded && !string.IsNullOrEmpty(placementCode);
	}

	public static void PlayAdForPlacementCode(string placementCode)
	{
		Debug.Log("[VidCoin] Play ad: " + placementCode);
		VCStatusCode disappear = nextDisappear;
		VCStatusCode validate = nextValidate;
		nextDisappear = VCStatusCode.VALIDATED_LOCALLY;
		nextValidate = VCStatusCode.VALIDATED_BY_SERVER;
		Player.Later(() =>
		{
			Report(OnViewDidDisappear, disappear);
			Player.Later(() => Report(OnDidValidateView, validate));
		});
	}

	public static void SetNextResult(VCStatusCode disappear, VCStatusCode validate)
	{
		nextDisappear = disappear;
		nextValidate = validate;
	}

	static void Report(List<Action<Dictionary<string, object>>> listeners, VCStatusCode status)
	{
		foreach (Action<Dictionary<string, object>> listener in listeners.ToArray())
			listener(new Dictionary<string, object> { { "statusCode", status } });
	}
}

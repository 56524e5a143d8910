// Plain stand-in for the RiseSdk ad SDK: there is no ad network here, so it shows nothing and pays
// nothing; each call logs its arguments. The network's answer is raised on RiseSdkListener.OnAdEvent
// by whoever plays the device.
using System;
using UnityEngine;

public class RiseSdk
{
	public enum AdEventType
	{
		EVENT_ON_ADS_VIDEO_COMPLETED,
		EVENT_ON_ADS_VIDEO_FAILED,
	}

	public static readonly RiseSdk Instance = new RiseSdk();

	public void ShowRewardAd(int tag)
	{
		Debug.Log("RiseSdk.ShowRewardAd " + tag);
	}

	public void ShowNativeAd(string tag, int x, int y, string config)
	{
		Debug.Log("RiseSdk.ShowNativeAd " + tag + " " + x + " " + y + " " + config);
	}

	public void Toast(string text)
	{
		Debug.Log("RiseSdk.Toast " + text);
	}
}

public static class RiseSdkListener
{
	/// <summary>
	/// Arguments: the event, the gold, the tag and the ad type.
	/// </summary>
	public static Action<RiseSdk.AdEventType, int, string, int> OnAdEvent;
}

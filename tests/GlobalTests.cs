using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class GlobalTests
{
	/// <summary>
	/// After a failed ad the handler is cleared, so an answer with no listener is dropped rather
	/// than invoked on null.
	/// </summary>
	private static void Answer(RiseSdk.AdEventType result)
	{
		if (RiseSdkListener.OnAdEvent != null)
		{
			RiseSdkListener.OnAdEvent(result, 0, "", 0);
		}
	}

	[Fact]
	public void RewardAdsPayOnlyTheLatestCallerOnceAndToastOnFailure()
	{
		List<int> coins = new List<int>();
		Global.getFreeCoin(coins.Add);
		Answer(RiseSdk.AdEventType.EVENT_ON_ADS_VIDEO_COMPLETED);
		// The second answer must pay nothing, since each request pays once.
		Answer(RiseSdk.AdEventType.EVENT_ON_ADS_VIDEO_COMPLETED);
		Assert.Equal(new[] { Global.P_ITEM }, coins);

		coins.Clear();
		string log = SceneTests.Capture(() =>
		{
			Global.getFreeCoin(coins.Add);
			Answer(RiseSdk.AdEventType.EVENT_ON_ADS_VIDEO_FAILED);
		});
		Assert.Empty(coins);
		Assert.Contains("RiseSdk.Toast", log);
		Assert.Null(RiseSdkListener.OnAdEvent);

		List<int> revives = new List<int>();
		// The revive request replaces the coin request, so only the revive callback is paid.
		Global.getFreeCoin(coins.Add);
		Global.getFreeRevive(revives.Add);
		Answer(RiseSdk.AdEventType.EVENT_ON_ADS_VIDEO_COMPLETED);
		Assert.Empty(coins);
		Assert.Equal(new[] { Global.P_ITEM }, revives);
	}

	[Fact]
	public void NativeAdTakesTheNearestScreenRatio()
	{
		Screen.width = 1080;
		Screen.height = 1920;
		string tall = SceneTests.Capture(Global.ShowNativeLevel);
		// 1080 by 1920 is 16:9, while 1080 by 2340 is about 2.17, nearest to 2:1.
		Screen.height = 2340;
		string taller = SceneTests.Capture(Global.ShowNativeLevel);
		// The defaults are restored for the tests that follow.
		Screen.width = 768;
		Screen.height = 1280;
		Assert.Equal("RiseSdk.ShowNativeAd loading 70 70 Config16_9", tall.Trim());
		Assert.Equal("RiseSdk.ShowNativeAd loading 25 70 Config2_1", taller.Trim());
	}
}

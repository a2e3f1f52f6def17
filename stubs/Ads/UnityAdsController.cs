// Stand-in for the game's UnityAdsController (not in the scripts; it wrapped the Unity Ads SDK;
// not rebuilt): an ad service with no ad to show. checkShow answers that no ad is ready;
// ShowRewardedAd shows nothing and gives no reward: it tells the game object
// "ApplicationController" that the video failed (ShowMovieFailed), as Unity Ads reports an ad
// that could not be shown.
using UnityEngine;

public static class UnityAdsController
{
	public static bool checkShow()
	{
		Debug.Log("UnityAdsController.checkShow: no ad (stand-in)");
		return false;
	}

	public static void ShowRewardedAd()
	{
		Debug.Log("UnityAdsController.ShowRewardedAd: no ad to show, no reward (stand-in)");
		GameObject app = GameObject.Find("ApplicationController");
		if (app != null) app.SendMessage("ShowMovieFailed", SendMessageOptions.DontRequireReceiver);
	}
}

// Stand-in for the game's AdmobController (not in the scripts; it wrapped the Google Mobile Ads
// SDK; not rebuilt): a banner service with no banner. Calls are logged, nothing is shown.
using UnityEngine;

public static class AdmobController
{
	public static void RequestBanner() => Debug.Log("AdmobController.RequestBanner: no banner (stand-in)");
	public static void DestroyAdmobBanner() => Debug.Log("AdmobController.DestroyAdmobBanner (stand-in)");
}

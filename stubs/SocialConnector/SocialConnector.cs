// Stand-in for the SocialConnector plugin (the device's share sheet; not rebuilt): nothing is
// shared; what would have been offered to share is logged.
using UnityEngine;

public static class SocialConnector
{
	public static void Share(string text, string url, string textureUrl)
	{
		Debug.Log("SocialConnector.Share text=\"" + text + "\" url=\"" + url + "\" image=\"" + textureUrl + "\" (stand-in, not shared)");
	}
}

// Stand-in for the Unity engine's Social API (sign-in and leaderboards of the device's game service):
// no such service is here, so the user is never signed in.
using System;

namespace UnityEngine.SocialPlatforms
{
	public interface ILeaderboard { }
	public interface ILocalUser
	{
		void Authenticate(Action<bool> callback);
	}
}

namespace UnityEngine
{
	using UnityEngine.SocialPlatforms;

	public static class Social
	{
		class LocalUser : ILocalUser
		{
			public void Authenticate(Action<bool> callback) { Debug.Log("Social: sign-in asked, not signed in"); callback(false); }
		}
		public static ILocalUser localUser { get; } = new LocalUser();
	}
}

// Stand-in for the AWS SDK for Unity's start-up hook (Amazon.UnityInitializer; not rebuilt): it
// does nothing but log.
namespace Amazon
{
	public static class UnityInitializer
	{
		public static void AttachToGameObject(UnityEngine.GameObject gameObject)
		{
			UnityEngine.Debug.Log("Amazon.UnityInitializer.AttachToGameObject " + (gameObject == null ? "null" : gameObject.name) + " (stand-in)");
		}
	}
}

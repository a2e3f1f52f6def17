/// <summary>
/// Destroys its own object after 1.5 seconds of Play status, or at once otherwise.
/// </summary>
[System.Serializable]
public class MessageBanner : UnityEngine.MonoBehaviour
{
	private float timer;
	public virtual void Start()
	{
		timer = 0;
	}
	public virtual void Update()
	{
		if (StaticVar.playStatus == "Play")
		{
			timer += UnityEngine.Time.deltaTime;
			// Time counts only frames spent in Play.
			if (!(timer <= 1.5f))
			{
				UnityEngine.Object.Destroy(this.gameObject);
			}
		}
		else
		{
			UnityEngine.Object.Destroy(this.gameObject);
		}
	}
}

/// <summary>
/// reward vedio ad listener.
/// </summary>
public class WKRewardVedioAdListener : WKAdListener
{
	public event WKAdRewardEventHandler AdRewardedEvent;


	public WKRewardVedioAdListener ()
	{
		
	}
	/// <summary>
	/// Forwards to AdRewardedEvent subscribers, if any. The FB paths in this code pass a null
	/// reward.
	/// </summary>
	public virtual void OnAdRewarded (object sender, WKReward reward)
	{
		if (AdRewardedEvent != null) {
			AdRewardedEvent (sender, reward);
		}
	}
}

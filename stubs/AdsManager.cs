// Stand-in for the game's ad service (rewarded videos and the ads shown on reaching a page): a
// plain stand-in that shows no ad, so a rewarded video is never shown and never rewards.
public enum RewardType { Coins }

public enum ReachedPage { LevelFail }

public class AdsManager
{
	public static readonly AdsManager Instance = new AdsManager();

	/// <summary>Seconds after the level-fail page that its ad would come.</summary>
	public float levelFailAdDelay = 2f;

	public void ShowRewardedVideo(RewardType rewardType) { }

	public void SetStatusWithDelay(ReachedPage page, float delay, int count) { }
}

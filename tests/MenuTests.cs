/*
 * Checks the menu's draggable pages, the share buttons, text sizing, rising score texts and
 * objects kept across scene loads. Each test starts the scene it needs and runs one frame before
 * reading it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The menu pages, sharing, the text helpers and objects kept across loads (J12 to J15).</summary>
public class MenuTests
{
	static Transform Named(string name) { return GameObject.Find(name).transform; }

	[Fact]
	public void DraggingTheDailyRewardPageMovesItSidewaysAndItEasesBackPastALimit()
	{
		Host.Start("Menu");
		Host.Frames(1);
		Vector3 start = Named("RewardDays").position;
		Host.Run("drag DailyRewardPage -200 0");
		// A drag of -200 moves the reward days 0.2 to the left and leaves their height unchanged.
		Assert.Equal(start.x - 0.2f, Named("RewardDays").position.x, 1);
		Assert.Equal(start.y, Named("RewardDays").position.y);
		Host.Run("drag DailyRewardPage 800 0");
		Assert.True(Named("RewardDays").position.x > 0.55f);
		Play.Seconds(2);
		// A drag past the limit eases back to x 0.5 within 2 seconds.
		Assert.Equal(0.5f, Named("RewardDays").position.x, 2);
	}

	[Fact]
	public void DraggingTheUpgradePageMovesItUpAndDownAndItEasesBackPastALimit()
	{
		Host.Start("Menu");
		Host.Frames(1);
		Vector3 start = Named("UpgradeList").position;
		Host.Run("drag UpgradePage 0 100");
		Assert.Equal(start.y + 0.1f, Named("UpgradeList").position.y, 1);
		Assert.Equal(start.x, Named("UpgradeList").position.x);
		Host.Run("drag UpgradePage 0 -800");
		Assert.True(Named("UpgradeList").position.y < -0.05f);
		Play.Seconds(2);
		// Dragged too far down, the upgrade list eases back to height 0 within 2 seconds.
		Assert.Equal(0f, Named("UpgradeList").position.y, 2);
	}

	[Fact]
	public void OnlyTheFacebookButtonShares()
	{
		Host.Start("Menu");
		Host.Frames(1);
		int asked = FacebookHandler.Instance.SharesAsked;
		Host.Run("tap Btn_Twt");
		Host.Run("tap Btn_Wats");
		// Twitter and WhatsApp taps leave the share count unchanged, and only the Facebook tap
		// adds one.
		Assert.Equal(asked, FacebookHandler.Instance.SharesAsked);
		Host.Run("tap Btn_Fb");
		Assert.Equal(asked + 1, FacebookHandler.Instance.SharesAsked);
	}

	[Fact]
	public void TextSizerSizesFromTheScreenWidth()
	{
		Host.Start("Menu");
		Host.Frames(1);
		// Integer division, so a width of 1280 gives a font size of 42.
		Assert.Equal(Screen.width / 30, GameObject.Find("Title").GetComponent<GUIText>().fontSize);
	}

	[Fact]
	public void ScoreTextsRiseFadeAndGo()
	{
		Play.City(1);
		Host.Touch("Hydrant");
		GameObject text = EngineHost.Objects.Last(o => o.name == "MainText");
		float y = text.transform.position.y;
		Play.Seconds(1.2f);
		Assert.True(text.transform.position.y > y);
		// Within 1.2 seconds, the newest MainText has risen and faded to 0 alpha; by 5.2 seconds
		// it has been removed.
		Assert.Equal(0f, text.GetComponent<GUIText>().color.a);
		Play.Seconds(4);
		Assert.DoesNotContain(text, EngineHost.Objects);

		Text_Up.myScript.TextUp(PlayArea.myScript.Text_Score, 7);
		y = Text_Up.myScript.transform.position.y;
		Play.Seconds(1.2f);
		Assert.Equal("+7", Text_Up.myScript.GetComponent<GUIText>().text);
		// TextUp with 7 shows "+7", rises 0.055 in 1.2 seconds and fades out.
		Assert.Equal(y + 0.055f, Text_Up.myScript.transform.position.y, 3);
		Assert.Equal(0f, Text_Up.myScript.GetComponent<GUIText>().color.a);
	}

	[Fact]
	public void AKeptObjectSurvivesASceneLoad()
	{
		Host.Start("Menu");
		Host.Frames(1);
		GameObject music = GameObject.Find("MenuMusic");
		Host.Run("scene City_Theme");
		// MenuMusic survives the load into City_Theme, while the menu's DailyReward is gone.
		Assert.Contains(music, EngineHost.Objects);
		Assert.Null(GameObject.Find("DailyReward"));
		Assert.NotNull(GameObject.Find("PlayArea"));
	}
}

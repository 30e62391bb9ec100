/*
 * Checks the flow around play: the mission card that starts the clock, completing a level or
 * running out of time, pause, the back-key exit popup, the end-page buttons, saved progress and
 * arcade mode. Most tests load City_Theme, tap Panel_Task to start, then advance time or tap
 * buttons and read the HUD through Host.Show.
 */
using UnityEngine;
using Xunit;

/// <summary>The level clock and end pages, the in-level controls, progress and arcade (J6 to J9).</summary>
public class LevelTests
{
	/// <summary>
	/// Starts the level, smashes its targets, then waits a second so the end page can appear.
	/// </summary>
	static void CompleteLevel(int level)
	{
		Play.City(level);
		Host.Run("tap Panel_Task");
		Play.MeetCityTargets();
		Play.Seconds(1);
	}

	[Fact]
	public void MeetingTheTargetsShowsTheCompletePage()
	{
		CompleteLevel(1);
		Assert.True(PlayArea.myScript.LevelWin_PopUp.activeInHierarchy);
		Assert.False(GameTimerHandler.myScript.Is_LevelFail);
		// The first game brings in its own home button.
		Assert.Equal(1, PlayArea.myScript.Btn_Home_Lc2.GetComponent<Animator>().GetInteger("PlayCount"));
		Assert.Contains("picture Panel_LC", Host.Show());
	}

	[Fact]
	public void RunningOutOfTimeFailsTheLevel()
	{
		Play.City(1);
		Host.Run("tap Panel_Task");
		// Level 1 has 60 seconds, so 62 seconds of frames runs it out with a margin.
		Play.Seconds(62);
		Assert.True(GameTimerHandler.myScript.Is_LevelFail);
		Assert.False(PlayArea.myScript.LevelWin_PopUp.activeInHierarchy);
		// The retry button on the fail page ends at height 0.23.
		Assert.Equal(0.23f, PlayArea.myScript.Btn_Retry_LF.transform.position.y, 3);
		string screen = Host.Show();
		Assert.Contains("text Text_Time: 0:00\n", screen);
		Assert.Contains("picture Panel_Lf", screen);
	}

	[Fact]
	public void TheMissionCardStartsPlayAndTheClock()
	{
		Play.City(1);
		Play.Seconds(1);
		Assert.False(PlayArea.myScript.Is_GameStarted);
		// Before the card is tapped the clock does not run.
		Assert.Equal(60f, GameTimerHandler.myScript.mf_LevelCompleteTimer);
		Host.Run("tap Panel_Task");
		Assert.True(PlayArea.myScript.Is_GameStarted);
		Play.Seconds(1.5f);
		// After 1.5 seconds of play, 58.5 seconds remain, and the clock shows 0:59.
		Assert.Contains("text Text_Time: 0:59\n", Host.Show());
		Assert.DoesNotContain("Panel_Task", Host.Show());
	}

	[Fact]
	public void PauseStopsTimeAndResumeStartsItAgain()
	{
		Play.City(1);
		Host.Run("tap Panel_Task");
		Host.Run("tap Btn_Pause");
		Play.Seconds(1);
		Assert.Equal(0f, Time.timeScale);
		float clock = GameTimerHandler.myScript.mf_LevelCompleteTimer;
		Play.Seconds(1);
		// While paused, the clock holds its value across a further second.
		Assert.Equal(clock, GameTimerHandler.myScript.mf_LevelCompleteTimer);
		Assert.Contains("picture Btn_Resume", Host.Show());
		Host.Run("tap Btn_Resume");
		Assert.Equal(1f, Time.timeScale);
		Play.Seconds(1);
		// After resuming, a second takes at least 0.9 seconds off the clock.
		Assert.True(GameTimerHandler.myScript.mf_LevelCompleteTimer < clock - 0.9f);
		Assert.DoesNotContain("picture Btn_Resume", Host.Show());
		// A resume as soon as it can be tapped, before the rest has faded in.
		Host.Run("tap Btn_Pause");
		Play.Seconds(0.5f);
		Host.Run("tap Btn_Resume");
		Play.Seconds(1);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void TheBackKeyOpensTheExitPopupWhereNoPlaysOnAndYesEndsTheLevel()
	{
		Play.City(1);
		Host.Run("tap Panel_Task");
		Host.Run("hold Escape");
		// Escape is held for one frame before release to open the popup, which stops time.
		Host.Frames(1);
		Host.Run("release Escape");
		Assert.Equal(0f, Time.timeScale);
		Assert.Contains("picture Btn_YesExit", Host.Show());
		Host.Run("tap Btn_NoExit");
		Assert.Equal(1f, Time.timeScale);
		Assert.DoesNotContain("picture Btn_YesExit", Host.Show());
		Host.Run("hold Escape");
		Host.Frames(1);
		Host.Run("tap Btn_YesExit");
		Play.Seconds(2);
		// Choosing Yes ends the level as a fail within 2 seconds.
		Assert.True(GameTimerHandler.myScript.Is_LevelFail);
		Assert.Contains("picture Panel_Lf", Host.Show());
	}

	[Fact]
	public void TheNextLevelButtonSavesTheLevelAndGoesThroughLoadingToMenu()
	{
		CompleteLevel(1);
		// On the complete page, Btn_Retry_Lc saves level 2 and loads Loading, and Loading moves on
		// to Menu one frame later.
		Host.Run("tap Btn_Retry_Lc");
		Assert.Equal(2, PlayerPrefs.GetInt(MyGameprefs.Current1Level));
		Assert.Equal("Loading", Application.loadedLevelName);
		Host.Frames(1);
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void CompletingALevelUnlocksTheNextForTheNextLoad()
	{
		CompleteLevel(1);
		Assert.Equal(2, PlayerPrefs.GetInt(MyGameprefs.UnLckLevels1));
		Host.Run("scene City_Theme");
		Host.Frames(1);
		Assert.Equal("Destroy 2 Trees", Play.Card(CityTaskScript.myScript.tasks, 0));
		// Reloading the city after the win gives the level 2 card and its 90 seconds.
		Assert.Equal(90f, GameTimerHandler.myScript.mf_LevelCompleteTimer);
	}

	[Fact]
	public void CompletingTheLastLevelKeepsItTheLast()
	{
		CompleteLevel(25);
		Assert.True(PlayArea.myScript.LevelWin_PopUp.activeInHierarchy);
		// Winning level 25 leaves the unlocked city level at 25.
		Assert.Equal(25, PlayerProgress.gameData.cityUnlockedLevels);
	}

	[Fact]
	public void PauseHomeGoesThroughLoadingToMenuAndRetryReloadsTheLevel()
	{
		foreach (string button in new[] { "Btn_Home", "Btn_Retry" })
		{
			Play.City(2);
			Host.Run("tap Panel_Task");
			Host.Run("tap Btn_Pause");
			Play.Seconds(1);
			Host.Run("tap " + button);
			Host.Frames(1);
			Assert.Equal(1f, Time.timeScale);
			// Each button restores time and loads the scene named in Loading_RS.levelName.
			Assert.Equal(button == "Btn_Home" ? "Menu" : "City_Theme", Loading_RS.levelName);
			Assert.Equal(Loading_RS.levelName, Application.loadedLevelName);
		}
		// The last pass was Retry, so level 2 is reloaded with its card showing and play not yet
		// started.
		Assert.Equal("Destroy 2 Trees", Play.Card(CityTaskScript.myScript.tasks, 0));
		Assert.False(PlayArea.myScript.Is_GameStarted);
	}

	[Fact]
	public void ArcadeStartsAtOnceWithTenMinutesAndNoTargetsAndEndsInTimesUp()
	{
		Play.City(1, "pref GameMode 1");
		Assert.True(PlayArea.myScript.Is_GameStarted);
		// Arcade starts at once with 600 seconds and shows no target counter, target panel, target
		// button or mission card.
		Assert.Equal(600f, GameTimerHandler.myScript.mf_LevelCompleteTimer, 0);
		string screen = Host.Show();
		Assert.DoesNotContain("Text_TargetCount", screen);
		Assert.DoesNotContain("picture TargetPanel ", screen);
		Assert.DoesNotContain("Btn_Target ", screen);
		Assert.DoesNotContain("Panel_Task", screen);
		Assert.DoesNotContain("CardText", screen);
		Host.Touch("Vehicle");
		Play.Seconds(601);
		Assert.True(GameTimerHandler.myScript.Is_LevelFail);
		Assert.False(PlayArea.myScript.LevelWin_PopUp.activeInHierarchy);
		screen = Host.Show();
		Assert.Contains("picture Ttl_TimesUp", screen);
		// Running past 600 seconds ends on the Times Up page showing the vehicle's 20 points.
		Assert.Contains("text Text_Score_Lc: 20\n", screen);
	}
}

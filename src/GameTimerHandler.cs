using UnityEngine;

/// <summary>
/// The level clock of the game scenes. Once play has started it counts mf_LevelCompleteTimer down
/// on PlayArea's Text_Time and ends the level once: complete when the scene's collider has met
/// every target (mission mode), failed or times-up when the clock reaches 0.
/// </summary>
public class GameTimerHandler : MonoBehaviour {

	public static GameTimerHandler myScript;

	/// <summary>
	/// The saved MyGameprefs.GameMode: 1 is arcade, anything else mission.
	/// </summary>
	public int gameMode;

	public float mf_LevelCompleteTimer;

	public bool Is_LevelFail;

	private bool Is_LevelOver;

	void Awake ()
	{
		myScript = this;
		gameMode = PlayerPrefs.GetInt(MyGameprefs.GameMode);
	}

	void Update ()
	{
		if(Is_LevelOver || !PlayArea.myScript.Is_GameStarted)
		{
			return;
		}

		if(gameMode != 1 && (Application.loadedLevelName == "City_Theme" ? DinoCollider.myScript.Is_LeveComplete : DinoCollider_F.myScript.Is_LeveComplete))
		{
			Is_LevelOver = true;
			PlayArea.myScript.LevelCompleteIn();
			return;
		}

		mf_LevelCompleteTimer = Mathf.Max(0f, mf_LevelCompleteTimer - Time.deltaTime);
		int seconds = Mathf.CeilToInt(mf_LevelCompleteTimer);
		PlayArea.myScript.Text_Time.text = seconds / 60 + ":" + (seconds % 60).ToString("00");

		if(mf_LevelCompleteTimer <= 0f)
		{
			Is_LevelFail = true;
			Is_LevelOver = true;

			if(gameMode == 1)
			{
				PlayArea.myScript.TimesUpIn();
			}
			else
			{
				PlayArea.myScript.LevelFailIn();
			}
		}
	}
}

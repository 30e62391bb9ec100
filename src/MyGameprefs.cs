/// <summary>
/// The PlayerPrefs key names the game saves under.
/// </summary>
public static class MyGameprefs {

	/// <summary>
	/// Changing a value renames the saved key, so progress stored under the old name is no longer
	/// read back.
	/// </summary>
	public const string GameMode = "GameMode";
	public const string GameTheme = "GameTheme";
	public const string FromGame = "FromGame";
	public const string Is_TargetHelpNeed = "Is_TargetHelpNeed";
	public const string Is_GameNew = "Is_GameNew";
	public const string Is_RateDone = "Is_RateDone";
	public const string Current1Level = "Current1Level";
	public const string Current2Level = "Current2Level";
	public const string UnLckLevels1 = "UnLckLevels1";
	public const string UnLckLevels2 = "UnLckLevels2";
	public const string UnLckDino2 = "UnLckDino2";
	public const string UnLckDino3 = "UnLckDino3";
	public const string UnLckDino4 = "UnLckDino4";
	public const string UnLckDino5 = "UnLckDino5";
}

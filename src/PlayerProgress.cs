using UnityEngine;

/// <summary>
/// The player's saved progress. The unlocked city level is kept under MyGameprefs.UnLckLevels1,
/// so it is the figure PlayArea reads there too.
/// </summary>
public class PlayerProgress {

	public static PlayerProgress gameData = new PlayerProgress();

	public DinoDetails[] allDinoDetails = {
		new DinoDetails { speed = 2f },
		new DinoDetails { speed = 2.5f },
		new DinoDetails { speed = 3f },
		new DinoDetails { speed = 3.5f },
		new DinoDetails { speed = 4f },
	};

	/// <summary>
	/// 1 on a fresh install.
	/// </summary>
	public int cityUnlockedLevels
	{
		get { return PlayerPrefs.GetInt(MyGameprefs.UnLckLevels1, 1); }
		set { PlayerPrefs.SetInt(MyGameprefs.UnLckLevels1, value); }
	}
}

public class DinoDetails {

	public float speed;
}

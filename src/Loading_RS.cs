using UnityEngine;

/// <summary>
/// The Loading scene's script: it loads the level named in levelName.
/// </summary>
public class Loading_RS : MonoBehaviour {

	public static string levelName;

	void Start ()
	{
		Application.LoadLevel(levelName);
	}
}

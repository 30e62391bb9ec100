using UnityEngine;

/// <summary>
/// Shows the end pages of a level through PlayArea.
/// </summary>
public class GameHandler : MonoBehaviour {

	public static GameHandler ins;

	void Awake ()
	{
		ins = this;
	}

	/// <summary>
	/// The complete page, whose buttons come in once the popup is up.
	/// </summary>
	public void ShowCompletePage ()
	{
		PlayArea.myScript.LevelUpPopup();
		PlayArea.myScript.Invoke("LCBtnsAnimIn", 0.7f);
	}

	/// <summary>
	/// The fail page; its buttons come in after the panel, title and stars.
	/// </summary>
	public void ShowFailPage ()
	{
		PlayArea.myScript.LevelFailPopUp();
		PlayArea.myScript.Invoke("LFBtnsAnimIn", 1.2f);
	}
}

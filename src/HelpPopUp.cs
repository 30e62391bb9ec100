using UnityEngine;

/// <summary>
/// _helpIsDisplayed is true while the help popup is shown.
/// </summary>
public class HelpPopUp : MonoBehaviour {

	public static bool _helpIsDisplayed;
}

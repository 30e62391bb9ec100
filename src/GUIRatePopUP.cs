using UnityEngine;

/// <summary>
/// Is_PopUpon is true while the rate popup is open.
/// </summary>
public class GUIRatePopUP : MonoBehaviour {

	public static bool Is_PopUpon;
}

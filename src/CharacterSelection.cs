using UnityEngine;

/// <summary>
/// The chosen dino, counted from 1.
/// </summary>
public class CharacterSelection : MonoBehaviour {

	public static int dino = 1;
}

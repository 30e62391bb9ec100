using UnityEngine;

/// <summary>
/// Both callbacks are empty, so this component does nothing on its object.
/// </summary>
public class PopUp_Exit : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

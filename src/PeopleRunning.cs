using UnityEngine;

/// <summary>
/// Moves its person forward while enabled.
/// </summary>
public class PeopleRunning : MonoBehaviour {

	public float speed = 1.5f;

	void Update ()
	{
		transform.Translate(Vector3.forward * speed * Time.deltaTime);
	}
}

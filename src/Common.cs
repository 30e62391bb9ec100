using UnityEngine;

/// <summary>
/// Life state shared by the dino and the enemies.
/// </summary>
public class Common : MonoBehaviour {

	public bool die;

	/// <summary>
	/// Puts the Animators of this object and its children, shown or not, back to idle.
	/// </summary>
	public void MakeIdle ()
	{
		foreach(Animator anim in gameObject.GetComponentsInChildren<Animator>(true))
		{
			anim.SetInteger("State", 0);
			anim.SetInteger("Attack", 0);
			anim.SetInteger("Eat", 0);
		}
	}
}

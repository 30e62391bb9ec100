// Replacement for the cross-platform input of Unity's standard assets, written from its caller
// here: the "Horizontal" and "Vertical" axes follow the arrow keys, from -1 to 1.
using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput
{
	public static class CrossPlatformInputManager
	{
		public static float GetAxis(string name)
		{
			bool vertical = name == "Vertical";
			float plus = Input.GetKey(vertical ? KeyCode.UpArrow : KeyCode.RightArrow) ? 1f : 0f;
			float minus = Input.GetKey(vertical ? KeyCode.DownArrow : KeyCode.LeftArrow) ? 1f : 0f;
			return plus - minus;
		}
	}
}

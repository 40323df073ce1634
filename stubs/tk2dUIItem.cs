// Stand-in for 2D Toolkit's UI item (tk2dUIItem), not the package itself. There is no touch screen
// here, so the host raises OnDown and OnUp through Press and Release.
using UnityEngine;

public class tk2dUIItem : MonoBehaviour
{
	public event System.Action OnDown;
	public event System.Action OnUp;
	public tk2dUITouch Touch;

	public void Press(Vector2 position)
	{
		Touch.position = position;
		if (OnDown != null) OnDown();
	}

	public void Release()
	{
		if (OnUp != null) OnUp();
	}
}

public struct tk2dUITouch
{
	public Vector2 position;
}

/*
 * On press down, sends `TouchScreen` to this object and its ancestors.
 */
using UnityEngine;

public class FullScreenButton : MonoBehaviour
{
	private void OnPress(bool isDown)
	{
		if (isDown)
		{
			base.SendMessageUpwards("TouchScreen");
		}
	}
}

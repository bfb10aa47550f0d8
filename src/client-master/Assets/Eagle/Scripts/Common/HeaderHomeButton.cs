/*
 * Turns a press held for 0.3 s into a long press. Pressing enables UIButtonMessage and schedules
 * ShowSubMenuObject, and releasing or dragging cancels it. When it fires, it disables
 * UIButtonMessage for that press, asks ancestors to open the submenu and update the return sprite,
 * and logs an analytics event.
 */
using UnityEngine;

public class HeaderHomeButton : MonoBehaviour
{
	UIButtonMessage buttonMessage;
	readonly float waitTime = 0.3f;

	void Awake ()
	{
		buttonMessage = GetComponent<UIButtonMessage> ();
	}
	
	void OnPress (bool isPressed)
	{
		if (isPressed) {
			buttonMessage.enabled = true;
			Invoke ("ShowSubMenuObject", waitTime);
		} else {
			CancelInvoke ("ShowSubMenuObject");
		}
	}
	
	void OnDrag (Vector2 delta)
	{
		CancelInvoke ("ShowSubMenuObject");
	}
	
	void ShowSubMenuObject ()
	{
		buttonMessage.enabled = false;
		SendMessageUpwards ("ShowSubMenu", true, SendMessageOptions.RequireReceiver);
		SendMessageUpwards ("ChangeReturnButtonSprite", SendMessageOptions.RequireReceiver);
		GoogleAnalytics.Instance.TrackEvent ("Menu", "HeaderHomeButton", Application.loadedLevelName, 0);
	}
}

/*
 * Day divider for the chat. Awake finds the child label by name, SetDate writes to that label, and
 * Centering stretches the child sprite to the width and moves the divider to half of it.
 */
using UnityEngine;

public class DaySeparator : MonoBehaviour {
	private UILabel dayLabel;

	private void Awake() {
		dayLabel = transform.FindChild("Day Label").GetComponent<UILabel>();
	}
	
	public void SetDate(string date) {
		dayLabel.text = date;
	}

	public void Centering(float width) {
		var placeHolder = GetComponentInChildren<UISprite>();
		if (placeHolder == null) {
			return;
		}

		// A width of 600 gives the sprite a width of 600 and the divider a local x of 300.
		placeHolder.width = (int)width;

		var position = transform.localPosition;
		position.x = width / 2;
		transform.localPosition = position;
	}
}

/*
 * Area selection button: when unlocked, a click waits 0.1 s and then sends ShowHoleSetList with
 * courceNo up the hierarchy; when locked, clicks are ignored.
 */
using UnityEngine;
using System.Collections;

public class AreaButton : Eagle.UI.UIBehaviour {

	[SerializeField]
	public int courceNo;

	private bool isUnlock;

	public bool IsUnlock {
		get {
			return isUnlock;
		}
		set {
			isUnlock = value;
			UpdateUnlock();
		}
	}

	IEnumerator OnClick() {
		if (isUnlock == false) {
			yield break;
		}
		yield return new WaitForSeconds(0.1f);
		SendMessageUpwards("ShowHoleSetList", courceNo);
	}

	private void UpdateUnlock()
	{
		if (isUnlock) {
			return;
		}

		UISprite[] spriteArray = GetComponentsInChildren<UISprite>();
		foreach (UISprite sprite in spriteArray) {
			// Greys a locked button while keeping each sprite's own alpha, e.g. alpha 0.5 gives
			// 255*0.5 = 127.5, cast to 127.
			sprite.color = new Color32(100, 100, 100, (byte)(255 * sprite.color.a));
		}
	}
}

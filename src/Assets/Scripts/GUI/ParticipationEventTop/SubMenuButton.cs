/*
 * Opens and closes a sub-menu by playing its TweenScale forward or backward and swaps the menu
 * button's sprite to match. The object stays active until the closing tween finishes. The tween
 * then sends OnSubMenuClosed to this same object, which deactivates it.
 */
using UnityEngine;

[RequireComponent(typeof(TweenScale))]
public class SubMenuButton : MonoBehaviour {

	[SerializeField]
	private UISprite menuButton;

	[SerializeField]
	private string buttonClosedSprite;

	[SerializeField]
	private string buttonOpenSprite;

	private TweenScale tween;

	void Awake() {
		tween = GetComponent<TweenScale>();
		// Tween-finished messages are sent to this object, which is how OnSubMenuClosed gets
		// called.
		tween.eventReceiver = gameObject;
	}

	public bool IsOpen { get { return gameObject.activeInHierarchy; } }

	public void OpenSubMenu() {
		gameObject.SetActive(true);
		tween.Play(true);
		// Clears any pending close callback, so an opening tween does not deactivate the menu when
		// it finishes.
		tween.callWhenFinished = string.Empty;
		UpdateMenuButtonSprite(true);
	}

	public void CloseSubMenu() {
		// Skipping an already inactive menu avoids playing a reverse tween on a hidden object.
		if(!IsOpen) { return; }

		tween.Play(false);
		tween.callWhenFinished = "OnSubMenuClosed";
		UpdateMenuButtonSprite(false);
	}

	void OnSubMenuClosed() {
		gameObject.SetActive(false);
	}

	void UpdateMenuButtonSprite(bool isOpen) {
		menuButton.spriteName = isOpen ? buttonOpenSprite : buttonClosedSprite;
		// Resizes the sprite to the new image's native size, since the open and closed sprites may
		// differ.
		menuButton.MakePixelPerfect();
	}
}

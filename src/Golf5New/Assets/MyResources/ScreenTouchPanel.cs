/*
 * Turns NGUI press and drag messages on this panel, plus a pinch tracker polled every frame, into
 * events that other code subscribes to.
 */
using System;
using UnityEngine;

public class ScreenTouchPanel : MonoBehaviour {

	void Start () {
		pinch = new Pinch();
	}

	void Update () {
		pinch.Update();

		if(pinch.Began && onPinchScreen != null) {
			onPinchScreen(pinch.Dist, pinch.Increase);
		}

		// A held touch is reported every frame, except on frames where a pinch has begun.
		if(isTouch && onTouchScreen != null && pinch.Began == false) {
			onTouchScreen(UICamera.lastTouchPosition);
		}
	}

	void OnPress(bool isPressed) {
		if(isPressed && onFirstTouchScreen != null) {
			onFirstTouchScreen();
		}

		// Leave fires only on a release that follows a press.
		if(isTouch && !isPressed && onLeaveScreen != null) {
			onLeaveScreen();
		}

		isTouch = isPressed;
	}

	void OnDrag(Vector2 delta) {
		if(onDragScreen != null) {
			onDragScreen(delta);
		}
	}

	public event Action onFirstTouchScreen;
	public event Action<Vector2> onTouchScreen;
	public event Action<Vector2> onDragScreen;
	public event Action onLeaveScreen;
	public event Action<float, float> onPinchScreen;

	private bool isTouch = false;
	private Pinch pinch;
}

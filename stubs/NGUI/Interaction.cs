// Stand-in for NGUI's interaction components (NGUI library): buttons, toggles, sliders, inputs and popup lists hold their state and answer the input messages UICamera sends.
using System.Collections.Generic;
using UnityEngine;

public class UIWidgetContainer : MonoBehaviour { }

public class UIButtonColor : UIWidgetContainer
{
	public enum State { Normal, Hover, Pressed, Disabled }

	public GameObject tweenTarget;
	public Color hover = new Color(0.882f, 0.784f, 0.588f, 1f);
	public Color pressed = new Color(0.717f, 0.639f, 0.482f, 1f);
	public Color disabledColor = Color.grey;
	public float duration = 0.2f;

	[System.NonSerialized] protected Color mDefaultColor;
	[System.NonSerialized] protected bool mInitDone;
	[System.NonSerialized] protected State mState = State.Normal;

	public State state { get { return mState; } set { SetState(value, false); } }
	public Color defaultColor { get { if (!mInitDone) OnInit(); return mDefaultColor; } set { if (!mInitDone) OnInit(); mDefaultColor = value; } }

	protected UIWidget TargetWidget { get { return tweenTarget == null ? null : tweenTarget.GetComponent<UIWidget>(); } }

	// Takes the target and its present colour as the normal look.
	protected virtual void OnInit()
	{
		mInitDone = true;
		if (tweenTarget == null) tweenTarget = gameObject;
		UIWidget w = TargetWidget;
		mDefaultColor = w != null ? w.color : Color.white;
	}

	public virtual void SetState(State state, bool instant)
	{
		if (!mInitDone) OnInit();
		mState = state;
		UIWidget w = TargetWidget;
		if (w == null) return;
		switch (state) {
			case State.Hover: w.color = hover; break;
			case State.Pressed: w.color = pressed; break;
			case State.Disabled: w.color = disabledColor; break;
			default: w.color = mDefaultColor; break;
		}
	}
}

public class UIButton : UIButtonColor
{
	public static UIButton current;

	public List<EventDelegate> onClick = new List<EventDelegate>();
	public string hoverSprite;
	public string pressedSprite;
	public string disabledSprite;
	[SerializeField] string mNormalSprite;
	[SerializeField] bool mIsEnabled = true;

	public string normalSprite
	{
		get { if (!mInitDone) OnInit(); return mNormalSprite; }
		set {
			if (!mInitDone) OnInit();
			mNormalSprite = value;
			if (mState == State.Normal) SetSprite(value);
		}
	}

	public bool isEnabled
	{
		get { return enabled && mIsEnabled; }
		set {
			if (mIsEnabled == value) return;
			mIsEnabled = value;
			SetState(value ? State.Normal : State.Disabled, false);
		}
	}

	protected override void OnInit()
	{
		base.OnInit();
		UISprite sprite = tweenTarget.GetComponent<UISprite>();
		if (sprite != null && string.IsNullOrEmpty(mNormalSprite)) mNormalSprite = sprite.spriteName;
	}

	public override void SetState(State state, bool instant)
	{
		base.SetState(state, instant);
		switch (state) {
			case State.Hover: SetSprite(hoverSprite); break;
			case State.Pressed: SetSprite(pressedSprite); break;
			case State.Disabled: SetSprite(disabledSprite); break;
			default: SetSprite(mNormalSprite); break;
		}
	}

	void SetSprite(string name)
	{
		if (string.IsNullOrEmpty(name) || tweenTarget == null) return;
		UISprite sprite = tweenTarget.GetComponent<UISprite>();
		if (sprite != null) sprite.spriteName = name;
	}

	void OnPress(bool isPressed)
	{
		if (isEnabled) SetState(isPressed ? State.Pressed : State.Normal, false);
	}

	void OnClick()
	{
		if (current != null || !isEnabled) return;
		current = this;
		EventDelegate.Execute(onClick);
		current = null;
	}
}

// Sends a message to a target (its own object when none is set) when clicked.
public class UIButtonMessage : MonoBehaviour
{
	public enum Trigger { OnClick, OnMouseOver, OnMouseOut, OnPress, OnRelease, OnDoubleClick }

	public GameObject target;
	public string functionName;
	public Trigger trigger = Trigger.OnClick;
	public bool includeChildren;

	void OnClick() { if (enabled && trigger == Trigger.OnClick) Send(); }

	void OnPress(bool isPressed)
	{
		if (!enabled) return;
		if ((isPressed && trigger == Trigger.OnPress) || (!isPressed && trigger == Trigger.OnRelease)) Send();
	}

	void Send()
	{
		if (string.IsNullOrEmpty(functionName)) return;
		GameObject to = target != null ? target : gameObject;
		if (!includeChildren) {
			to.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
			return;
		}
		foreach (Transform t in to.GetComponentsInChildren<Transform>(true))
			t.gameObject.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
	}
}

// Turns its target on (or off) when clicked: a scene's button that opens a pop-up.
public class UIButtonActivate : MonoBehaviour
{
	public GameObject target;
	public bool state = true;

	void OnClick() { if (enabled && target != null) target.SetActive(state); }
}

public class UIButtonScale : MonoBehaviour
{
	public Transform tweenTarget;
	public Vector3 hover = new Vector3(1.1f, 1.1f, 1.1f);
	public Vector3 pressed = new Vector3(1.05f, 1.05f, 1.05f);
	public float duration = 0.2f;
}

public class UIEventTrigger : MonoBehaviour
{
	public static UIEventTrigger current;
	public List<EventDelegate> onRelease = new List<EventDelegate>();

	void OnPress(bool isPressed)
	{
		if (isPressed || current != null) return;
		current = this;
		EventDelegate.Execute(onRelease);
		current = null;
	}
}

public class UIToggle : UIWidgetContainer
{
	public static UIToggle current;
	public bool startsActive;
	public List<EventDelegate> onChange = new List<EventDelegate>();
	[SerializeField] bool mIsActive;
	[System.NonSerialized] bool mStarted;

	public bool value
	{
		get { return mStarted ? mIsActive : startsActive; }
		set {
			if (!mStarted) startsActive = value;
			if (mIsActive == value) return;
			mIsActive = value;
			UIToggle prev = current;
			current = this;
			EventDelegate.Execute(onChange);
			current = prev;
		}
	}

	public bool isChecked { get { return value; } set { this.value = value; } }

	void Start()
	{
		if (mStarted) return;
		mStarted = true;
		mIsActive = startsActive;
	}

	void OnClick()
	{
		if (!enabled) return;
		Start();
		value = !value;
	}
}

public class UIProgressBar : UIWidgetContainer
{
	public static UIProgressBar current;
	public List<EventDelegate> onChange = new List<EventDelegate>();
	[SerializeField] protected float mValue = 1f;
	[SerializeField] float mAlpha = 1f;

	public float value
	{
		get { return mValue; }
		set {
			float v = Mathf.Clamp01(value);
			if (mValue == v) return;
			mValue = v;
			UIProgressBar prev = current;
			current = this;
			EventDelegate.Execute(onChange);
			current = prev;
		}
	}

	public float alpha
	{
		get { return mAlpha; }
		set {
			mAlpha = value;
			foreach (UIWidget w in GetComponentsInChildren<UIWidget>(true)) w.alpha = value;
		}
	}
}

public class UISlider : UIProgressBar
{
	public float sliderValue { get { return value; } set { this.value = value; } }
}

public class UIScrollBar : UISlider
{
	[SerializeField] float mSize = 1f;
	public float barSize { get { return mSize; } set { mSize = Mathf.Clamp01(value); } }
	public float scrollValue { get { return value; } set { this.value = value; } }
}

public class UIInput : MonoBehaviour
{
	public static UIInput current;
	public string defaultText = "";
	public List<EventDelegate> onChange = new List<EventDelegate>();
	[SerializeField] string mValue = "";

	public string value
	{
		get { return mValue; }
		set {
			value = value ?? "";
			if (mValue == value) return;
			mValue = value;
			// The input shows its text in the label it types into (the one on its object).
			foreach (Component c in gameObject.components)
				if (c is UILabel) ((UILabel)c).text = mValue;
			UIInput prev = current;
			current = this;
			EventDelegate.Execute(onChange);
			current = prev;
		}
	}

	public string text { get { return value; } set { this.value = value; } }
}

public class UIPopupList : UIWidgetContainer
{
	public List<string> items = new List<string>();
	[SerializeField] string mSelectedItem;
	public string value { get { return mSelectedItem; } set { mSelectedItem = value; } }
}

// NGUI's event camera. Input here comes from the host: Click and Press send the messages a touch would.
[RequireComponent(typeof(Camera))]
public class UICamera : MonoBehaviour
{
	public enum ClickNotification { None, Always, BasedOnDelta }

	public class MouseOrTouch
	{
		public Vector2 pos;
		public Vector2 delta;
		public GameObject current;
		public GameObject pressed;
		public ClickNotification clickNotification = ClickNotification.Always;
	}

	public static MouseOrTouch currentTouch;
	public static Vector2 lastTouchPosition;
	public static GameObject hoveredObject;
	public static bool isDragging;

	// A tap's click: OnClick on the object, unless a press handler cancelled it.
	public static void Click(GameObject go)
	{
		if (go == null) return;
		if (currentTouch == null || currentTouch.current != go) Begin(go);
		bool click = currentTouch.clickNotification != ClickNotification.None;
		if (click) go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		End();
	}

	// A press and its release: OnPress(true), then OnPress(false).
	public static void Press(GameObject go)
	{
		if (go == null) return;
		Begin(go);
		go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
		go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
		End();
	}

	static void Begin(GameObject go)
	{
		lastTouchPosition = new Vector2(Screen.width * 0.5f, Screen.height * 0.5f);
		currentTouch = new MouseOrTouch { pos = lastTouchPosition, current = go, pressed = go };
		hoveredObject = go;
	}

	static void End()
	{
		currentTouch = null;
		hoveredObject = null;
	}

	// The game's UI cameras draw its "2D UI" layer: a camera whose mask the scene would have set gets that mask.
	// A UI camera is orthographic, as the scene sets NGUI's cameras.
	void Awake()
	{
		Camera c = GetComponent<Camera>();
		if (c != null && c.cullingMask == -1) c.cullingMask = 1 << LayerMask.NameToLayer("2D UI");
		if (c != null) c.orthographic = true;
	}
}

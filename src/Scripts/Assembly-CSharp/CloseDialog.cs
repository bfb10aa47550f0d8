/*
 * Drives a dialog with a title, a message and up to three buttons. Text properties write straight
 * into NGUI labels. Each click handler raises its event, then destroys the dialog if
 * `IsDestroyOnButtonClick` is set. The Android back handler marks the listener as handled and
 * calls the first handler with subscribers, in the order back, center, left, right. Button label
 * references are found in `Awake`, so the button text properties work only after `Awake`.
 */
using System;
using UnityEngine;

public class CloseDialog : MonoBehaviour
{
	public event Action onLeftClick;

	public event Action onRightClick;

	public event Action onCenterClick;

	public event Action onAndroidBack;

	public string Message
	{
		get
		{
			return this.message.text;
		}
		set
		{
			this.message.text = value;
		}
	}

	public string Title
	{
		get
		{
			return this.title.text;
		}
		set
		{
			this.title.text = value;
		}
	}

	public void EnableLeftButton(bool enabled)
	{
		this.leftButton.SetActive(enabled);
	}

	public void EnableRightButton(bool enabled)
	{
		this.rightButton.SetActive(enabled);
	}

	/// <summary>
	/// Showing the center button switches to the root holding all buttons. Hiding it shows the root
	/// for the two-button layout instead.
	/// </summary>
	public void EnableCenterButton(bool enabled)
	{
		this.centerButton.SetActive(enabled);
		this.allButtonRoot.SetActive(enabled);
		this.yesnoOnlyButtonRoot.SetActive(!enabled);
	}

	public bool IsDestroyOnButtonClick
	{
		get
		{
			return this.isDestroyOnButtonClick;
		}
		set
		{
			this.isDestroyOnButtonClick = value;
		}
	}

	public string CenterButtonText
	{
		get
		{
			return this.centerButtonLabel.text;
		}
		set
		{
			this.centerButtonLabel.text = value;
		}
	}

	public string LeftButtonText
	{
		get
		{
			return this.leftButtonLabel.text;
		}
		set
		{
			this.leftButtonLabel.text = value;
		}
	}

	public string RightButtonText
	{
		get
		{
			return this.rightButtonLabel.text;
		}
		set
		{
			this.rightButtonLabel.text = value;
		}
	}

	private void Awake()
	{
		// Each label is the first `UILabel` found on or under its button object.
		this.centerButtonLabel = this.centerButton.GetComponentInChildren<UILabel>();
		this.leftButtonLabel = this.leftButton.GetComponentInChildren<UILabel>();
		this.rightButtonLabel = this.rightButton.GetComponentInChildren<UILabel>();
	}

	public void OnLeftClick()
	{
		if (this.onLeftClick != null)
		{
			this.onLeftClick.Invoke();
		}
		// The event runs before destruction, so handlers can still read `Message` or `Title`.
		if (this.IsDestroyOnButtonClick)
		{
			NGUITools.Destroy(base.gameObject);
		}
	}

	public void OnRightClick()
	{
		if (this.onRightClick != null)
		{
			this.onRightClick.Invoke();
		}
		if (this.IsDestroyOnButtonClick)
		{
			NGUITools.Destroy(base.gameObject);
		}
	}

	public void OnCenterClick()
	{
		if (this.onCenterClick != null)
		{
			this.onCenterClick.Invoke();
		}
		if (this.IsDestroyOnButtonClick)
		{
			NGUITools.Destroy(base.gameObject);
		}
	}

	public void OnAndroidBack()
	{
		if (this.onAndroidBack != null)
		{
			this.onAndroidBack.Invoke();
		}
		if (this.IsDestroyOnButtonClick)
		{
			NGUITools.Destroy(base.gameObject);
		}
	}

	public void OnAndroidBackButton(AndroidBackListener listener)
	{
		// Marked as received even when no event has subscribers. In that case nothing else happens
		// and the dialog stays open.
		listener.EventReceived = true;
		if (this.onAndroidBack != null)
		{
			this.OnAndroidBack();
		}
		else if (this.onCenterClick != null)
		{
			this.OnCenterClick();
		}
		else if (this.onLeftClick != null)
		{
			this.OnLeftClick();
		}
		else if (this.onRightClick != null)
		{
			this.OnRightClick();
		}
	}

	[SerializeField]
	private UILabel message;

	[SerializeField]
	private UILabel title;

	[SerializeField]
	private bool isDestroyOnButtonClick;

	[SerializeField]
	private GameObject centerButton;

	[SerializeField]
	private GameObject leftButton;

	[SerializeField]
	private GameObject rightButton;

	[SerializeField]
	private GameObject allButtonRoot;

	[SerializeField]
	private GameObject yesnoOnlyButtonRoot;

	private UILabel centerButtonLabel;

	private UILabel leftButtonLabel;

	private UILabel rightButtonLabel;
}

/*
 * Tab buttons for the shop modes share a static list and a static current mode, and each button
 * adds itself to the list on Awake. Clicking a button for a different mode highlights it through
 * ModeSwitch and sends the mode, by method name, to a configured target. ModeSwitch can also be
 * called from outside to set the highlight without sending any message.
 */
using UnityEngine;
using System.Collections.Generic;
using Eagle;

public class ShopModeSwitchButton : MonoBehaviour
{
	[SerializeField]
	private GameObject[] activeSwitchObjects;
	[SerializeField]
	private string sendMessage;
	[SerializeField]
	private GameObject messageTarget;
	[SerializeField]
	private ShopHUD.Mode mode;

	private static ShopHUD.Mode currentMode;
	private static List<ShopModeSwitchButton> switchButtonList;

	void Awake()
	{
		if (switchButtonList == null)
		{
			switchButtonList = new List<ShopModeSwitchButton>();
		}
		switchButtonList.Add(this);
	}

	void OnDestroy()
	{
		if (switchButtonList != null)
		{
			switchButtonList.Remove(this);
		}

	}

	void SwitchActive(bool active)
	{
		foreach (var obj in activeSwitchObjects)
		{
			obj.SetActive(active);
		}
	}

	void OnClick()
	{
		if (mode == currentMode)
		{
			return;
		}
		ModeSwitch(mode);
		messageTarget.SendMessage(sendMessage, mode);
	}

	/// <summary>
	/// 全ボタン取得してアクティブ表示を切り替える
	/// </summary>
	/// <param name="nextMode">Next mode.</param>
	public static void ModeSwitch(ShopHUD.Mode nextMode)
	{
		// The list is created lazily in Awake, so at least one button must have awoken before this
		// is called.
		currentMode = nextMode;
		switchButtonList.ForEach(button =>
			button.SwitchActive(button.mode == nextMode)
		);
    }
}

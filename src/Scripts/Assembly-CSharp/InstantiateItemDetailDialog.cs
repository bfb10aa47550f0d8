/*
 * Opens an item detail dialog after a press held for 0.3 seconds without dragging, but only once
 * two tutorial steps are done. The item info is set directly or built from item data.
 * `ShowItemDetail` loads the prefab under the 2D UI camera and hands it the info through
 * `SendMessage`. It keeps the dialog in a static field, so while one is open no instance opens
 * another.
 */
using Solleren.Eagle.Network;
using UnityEngine;

public class InstantiateItemDetailDialog : MonoBehaviour
{
	private void OnPress(bool isPressed)
	{
		if (!TutorialManager.Instance.IsTutorialAchieved(TutorialStepID.Locker) || !TutorialManager.Instance.IsTutorialAchieved(TutorialStepID.Composition))
		{
			return;
		}
		if (isPressed)
		{
			this.currentTouch = UICamera.currentTouch;
			// `Invoke` schedules the dialog; releasing or dragging cancels it before it fires.
			base.Invoke("ShowItemDetail", this.waitTime);
		}
		else
		{
			base.CancelInvoke("ShowItemDetail");
		}
	}

	private void OnDrag(Vector2 delta)
	{
		base.CancelInvoke("ShowItemDetail");
	}

	public void ResetInfo()
	{
		this.info = null;
	}

	public void SetItemDetailInfo(CharacterItemInfo info)
	{
		this.info = info;
	}

	public void SetItemData(ITEM_DATA item, int skill_level)
	{
		if (!item.IsEquipment)
		{
			return;
		}
		// Builds a standalone info with the given skill level and the item's base stats.
		// Non-equipment items leave the current info unchanged.
		CharacterItemInfo info = new CharacterItemInfo(0, item.code, 1, 0, 1, skill_level, item.skillBase, item.powerBase, item.controlBase, item.stabilityBase, item.spinBase, 0, 0, 0, 0, 0, false);
		this.SetItemDetailInfo(info);
	}

	private void ShowItemDetail()
	{
		if (this.info == null)
		{
			return;
		}
		if (InstantiateItemDetailDialog.dialog != null)
		{
			// The static reference blocks a second dialog. It reads as null again once the dialog
			// is destroyed, because Unity's null check treats destroyed objects as null.
			return;
		}
		// Clearing the click notification keeps the release of this long press from also counting
		// as a click.
		this.currentTouch.clickNotification = UICamera.ClickNotification.None;
		GameObject gameObject = Resources.Load(this.prefabPath) as GameObject;
		InstantiateItemDetailDialog.dialog = NGUITools.AddChild(this.GetUi2dCamera().gameObject, gameObject);
		InstantiateItemDetailDialog.dialog.SendMessage("SetItemDetailInfo", this.info);
		Vector3 localPosition = InstantiateItemDetailDialog.dialog.transform.localPosition;
		localPosition.x = 9999.9f;
		localPosition.z = -200f;
		InstantiateItemDetailDialog.dialog.transform.localPosition = localPosition;
	}

	private Camera GetUi2dCamera()
	{
		int cameraLayer = LayerMask.NameToLayer("2D UI");
		return NGUITools.FindCameraForLayer(cameraLayer);
	}

	private readonly float waitTime = 0.3f;

	private readonly string prefabPath = "UIs/Shareds/Item Detail Dialog";

	private UICamera.MouseOrTouch currentTouch;

	private CharacterItemInfo info;

	public static GameObject dialog;
}

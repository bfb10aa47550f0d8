/*
 * Drives the seven equipment-slot buttons of the bulk outfit-change menu: tops, bottoms, head,
 * hands, shoes, club and accessory. Each slot is a VisualLockerMainMenuParts assigned in the
 * Inspector, and every public method here passes one call on to all seven. SetBgMode gives each
 * button its slot-specific empty background. SetMainMenuPanel fills or clears the icons from a
 * CharacterEquipmentInfo, and SetItemChange lights the change marker on at most one slot.
 * SetBgMode does nothing until Awake has run, while the other two methods do nothing if any slot
 * reference is unassigned.
 */
using UnityEngine;
using System;

/// <summary>
/// 衣装一括チェンジのメニュー画面のロジック
/// </summary>
public class VisualLockerMainMenuPanel : Eagle.UI.UIBehaviour
{
	private GameObject topsPartsObj;
	[SerializeField]
	private VisualLockerMainMenuParts topsParts;
	private GameObject bottomPartsObj;
	[SerializeField]
	private VisualLockerMainMenuParts bottomParts;
	private GameObject headPartsObj;
	[SerializeField]
	private VisualLockerMainMenuParts headParts;
	private GameObject handPartsObj;
	[SerializeField]
	private VisualLockerMainMenuParts handParts;
	private GameObject shoesPartsObj;
	[SerializeField]
	private VisualLockerMainMenuParts shoesParts;
	private GameObject clubPartsObj;
	[SerializeField]
	private VisualLockerMainMenuParts clubParts;
	private GameObject accePartsObj;
	[SerializeField]
	private VisualLockerMainMenuParts acceParts;

	/// <summary>
	/// Set only in Awake, so that SetBgMode ignores calls made before this component has woken.
	/// </summary>
	private bool isReady;

	private void Awake()
	{
		this.isReady = true;
	}

	/// <summary>
	/// Maps each button to its ATTACH_POINT so it picks the matching empty-slot background; the
	/// other methods pair buttons and slots the same way.
	/// </summary>
	public void SetBgMode()
	{
		if (!this.isReady) {
			return;
		}

		this.topsParts.SetBgMode(Solleren.Eagle.Network.ATTACH_POINT.UPPER_BODY);
		this.bottomParts.SetBgMode(Solleren.Eagle.Network.ATTACH_POINT.LOWER_BODY);
		this.headParts.SetBgMode(Solleren.Eagle.Network.ATTACH_POINT.HEAD);
		this.handParts.SetBgMode(Solleren.Eagle.Network.ATTACH_POINT.HANDS);
		this.shoesParts.SetBgMode(Solleren.Eagle.Network.ATTACH_POINT.FEET);
		this.clubParts.SetBgMode(Solleren.Eagle.Network.ATTACH_POINT.CLUB);
		this.acceParts.SetBgMode(Solleren.Eagle.Network.ATTACH_POINT.ACCESSORY);
	}

	public void SetMainMenuPanel(Solleren.Eagle.Network.CharacterEquipmentInfo equipmentInfo, Boolean showItem)
	{
		// All seven buttons must be assigned; if any is null the method returns before touching
		// any slot, so the menu is never left half updated.
		if (this.headParts == null) {
			return;
		}
		if (this.topsParts == null) {
			return;
		}
		if (this.bottomParts == null) {
			return;
		}
		if (this.handParts == null) {
			return;
		}
		if (this.shoesParts == null) {
			return;
		}
		if (this.clubParts == null) {
			return;
		}
		if (this.acceParts == null) {
			return;
		}

		// With showItem false the button gets a null item and shows an empty slot, though the cost
		// is still read from the equipment. The same three steps repeat below for each slot.
		this.topsParts.SetCharacterItemInfo(showItem ? equipmentInfo.UpperBody.VisualCharacterItem : null, equipmentInfo.UpperBody.GetTotalCost());
		if (equipmentInfo.UpperBody.VisualCharacterItem != null) {
			// SendMessage calls SetItemDetailInfo on any component of this button's GameObject
			// that defines it; this is sent whenever the slot holds a visual item, even when
			// showItem is false.
			topsParts.SendMessage("SetItemDetailInfo", equipmentInfo.UpperBody.VisualCharacterItem);
		}
		// Runs after the detail message, so with showItem false and an item present the button
		// gets SetItemDetailInfo then ResetInfo, in that order; with no item it gets only
		// ResetInfo.
		if (equipmentInfo.UpperBody.VisualCharacterItem == null || !showItem) {
			topsParts.SendMessage("ResetInfo");
		}
		this.bottomParts.SetCharacterItemInfo(showItem ? equipmentInfo.LowerBody.VisualCharacterItem : null, equipmentInfo.LowerBody.GetTotalCost());
		if (equipmentInfo.LowerBody.VisualCharacterItem != null) {
			bottomParts.SendMessage("SetItemDetailInfo", equipmentInfo.LowerBody.VisualCharacterItem);
		}
		if (equipmentInfo.LowerBody.VisualCharacterItem == null || !showItem) {
			bottomParts.SendMessage("ResetInfo");
		}
		this.headParts.SetCharacterItemInfo(showItem ? equipmentInfo.Head.VisualCharacterItem : null, equipmentInfo.Head.GetTotalCost());
		if (equipmentInfo.Head.VisualCharacterItem != null) {
			headParts.SendMessage("SetItemDetailInfo", equipmentInfo.Head.VisualCharacterItem);
		}
		if (equipmentInfo.Head.VisualCharacterItem == null || !showItem) {
			headParts.SendMessage("ResetInfo");
		}
		this.handParts.SetCharacterItemInfo(showItem ? equipmentInfo.Hands.VisualCharacterItem : null, equipmentInfo.Hands.GetTotalCost());
		if (equipmentInfo.Hands.VisualCharacterItem != null) {
			handParts.SendMessage("SetItemDetailInfo", equipmentInfo.Hands.VisualCharacterItem);
		}
		if (equipmentInfo.Hands.VisualCharacterItem == null || !showItem) {
			handParts.SendMessage("ResetInfo");
		}
		this.shoesParts.SetCharacterItemInfo(showItem ? equipmentInfo.Feet.VisualCharacterItem : null, equipmentInfo.Feet.GetTotalCost());
		if (equipmentInfo.Feet.VisualCharacterItem != null) {
			shoesParts.SendMessage("SetItemDetailInfo", equipmentInfo.Feet.VisualCharacterItem);
		}
		if (equipmentInfo.Feet.VisualCharacterItem == null || !showItem) {
			shoesParts.SendMessage("ResetInfo");
		}
		this.clubParts.SetCharacterItemInfo(showItem ? equipmentInfo.Club.VisualCharacterItem : null, equipmentInfo.Club.GetTotalCost());
		if (equipmentInfo.Club.VisualCharacterItem != null) {
			clubParts.SendMessage("SetItemDetailInfo", equipmentInfo.Club.VisualCharacterItem);
		}
		if (equipmentInfo.Club.VisualCharacterItem == null || !showItem) {
			clubParts.SendMessage("ResetInfo");
		}
		this.acceParts.SetCharacterItemInfo(showItem ? equipmentInfo.Accessory.VisualCharacterItem : null, equipmentInfo.Accessory.GetTotalCost());
		if (equipmentInfo.Accessory.VisualCharacterItem != null) {
			acceParts.SendMessage("SetItemDetailInfo", equipmentInfo.Accessory.VisualCharacterItem);
		}
		if (equipmentInfo.Accessory.VisualCharacterItem == null || !showItem) {
			acceParts.SendMessage("ResetInfo");
		}
	}

	public void SetItemChange(Solleren.Eagle.Network.ATTACH_POINT attachPoint, Boolean inchange)
	{
		if (this.headParts == null) {
			return;
		}
		if (this.topsParts == null) {
			return;
		}
		if (this.bottomParts == null) {
			return;
		}
		if (this.handParts == null) {
			return;
		}
		if (this.shoesParts == null) {
			return;
		}
		if (this.clubParts == null) {
			return;
		}
		if (this.acceParts == null) {
			return;
		}

		// Clears the marker on all seven buttons first, so at most one is lit afterwards.
		this.headParts.SetItemChange(false);
		this.topsParts.SetItemChange(false);
		this.bottomParts.SetItemChange(false);
		this.handParts.SetItemChange(false);
		this.shoesParts.SetItemChange(false);
		this.clubParts.SetItemChange(false);
		this.acceParts.SetItemChange(false);

		// Only the slot matching attachPoint gets inchange. Example: FEET with true leaves six
		// markers hidden and lights and restarts the shoes marker; FEET with false, or an
		// ATTACH_POINT not listed here, leaves all seven hidden.
		switch (attachPoint) {
		case Solleren.Eagle.Network.ATTACH_POINT.HEAD:
			this.headParts.SetItemChange(inchange);
			break;
		case Solleren.Eagle.Network.ATTACH_POINT.UPPER_BODY:
			this.topsParts.SetItemChange(inchange);
			break;
		case Solleren.Eagle.Network.ATTACH_POINT.LOWER_BODY:
			this.bottomParts.SetItemChange(inchange);
			break;
		case Solleren.Eagle.Network.ATTACH_POINT.HANDS:
			this.handParts.SetItemChange(inchange);
			break;
		case Solleren.Eagle.Network.ATTACH_POINT.FEET:
			this.shoesParts.SetItemChange(inchange);
			break;
		case Solleren.Eagle.Network.ATTACH_POINT.CLUB:
			this.clubParts.SetItemChange(inchange);
			break;
		case Solleren.Eagle.Network.ATTACH_POINT.ACCESSORY:
			this.acceParts.SetItemChange(inchange);
			break;
		default:
			break;
		}
	}
}

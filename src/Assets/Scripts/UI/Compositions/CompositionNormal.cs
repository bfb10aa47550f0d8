/*
 * Runs the normal item-composition screen as a state machine over eCOMPOSITSTATE. Each transition
 * goes through ToNextState, which records the previous state, marks the card list for a rebuild
 * and calls Refresh to lay out the panels for the new state. Setup must run first: it stores the
 * model, header and chat and finds every child panel by hierarchy path. Show then builds the
 * model's item lists, copies them, subscribes to the model's events, and Hide unsubscribes. Model
 * events (base set, material added or removed, composition finished or failed) drive state
 * changes, and LateUpdate tracks the scroll page and moves from the effect view to the result view
 * once the success table stops playing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Solleren.Eagle.Network;

/// <summary>
/// 通常合成のロジックを管理する場所
/// </summary>
public class CompositionNormal : Eagle.UI.UIBehaviour {

	/// <summary>
	/// Localized dialog texts, loaded once in Awake and used by the card-click checks in
	/// OnClickSelectableItemCard.
	/// </summary>
	private string executionDialogTitle;
	private string nomoneyDialogMessage;
	private string specialCompositionItemCantBaseDialogMessage;
	private string specialSellItemCantBaseDialogMessage;
	private string specialEnchantItemCantBaseDialogMessage;
	private string specialEnchantItemCantMaterialDialogMessage;

	/// <summary>
	/// The order of these values matters: TogglePanelByModelState treats every value up to
	/// MaterialSelecting as a selection screen (state &lt;= MaterialSelecting) and every later
	/// value as a result screen, so a new value must be placed on the correct side.
	/// </summary>
	public enum eCOMPOSITSTATE : byte
	{
		PreSelect = 0,
		BaseSelecting = 1,
		BaseFilterSelecting = 2,
		BaseSortSelecting = 3,
		MaterialSelecting = 4,
		ResultWaiting = 5,
		EffectPlaying = 6,
		ResultPlaying = 7,
		FinishAndReturn = 8,
	}

	/// <summary>
	/// Supplied by the owner of this component. TogglePanelByModelState invokes onShowCharacter,
	/// onHideCharacter, onShowInfoMessage and onHideInfoMessage without null checks, so they must
	/// be assigned before the first Show.
	/// </summary>
	public System.Action<bool> onShowCharacter;
	public System.Action<bool> onHideCharacter;
	public System.Action<string> onShowInfoMessage;
	public System.Action onHideInfoMessage;
	public System.Action onCloseDialog;

	private eCOMPOSITSTATE state = eCOMPOSITSTATE.PreSelect;
	/// <summary>
	/// Holds the state that was left by the last real change; ToBackState returns to it.
	/// </summary>
	private eCOMPOSITSTATE preState = eCOMPOSITSTATE.PreSelect;
	/// <summary>
	/// When true, DisplaySelectableItems destroys and recreates every item card; when false it only
	/// updates the existing cards in place.
	/// </summary>
	private bool needRefreshSelectableItems = true;

	/// <summary>
	/// maxPage is the number of active card roots after the last display and nowPage is derived
	/// from the scroll position in LateUpdate; both stay -1 until a list has been shown.
	/// </summary>
	private int maxPage = -1;
	private int nowPage = -1;
	/// <summary>
	/// Width of one page of the card list. LateUpdate divides the scroll offset by it, and
	/// MoveLastMaterialItemPosition scrolls in steps of a third of it.
	/// </summary>
	[SerializeField]
	private int pageWidth = 540;
	/// <summary>
	/// Added to the scroll offset in LateUpdate before dividing by pageWidth, which shifts where
	/// one page number turns into the next.
	/// </summary>
	[SerializeField]
	private int itemListPanelOffset = 600;

	/// <summary>
	/// Id of the item returned by the last successful composition. In the FinishAndReturn state a
	/// value above zero becomes the new base item.
	/// </summary>
	private int compositedItemId;

	private CompositionModel compositionModel;
	private GameObject header;
	private GameObject chat;

	/// <summary>
	/// Copy of the model's ItemList made in OnUpdateCompositionItems; FilterAndSortItems reads from
	/// this copy rather than from the model.
	/// </summary>
	private List<CompositionItem> selectableCharacterItems;

	[SerializeField]
	private ItemSortButton sort;
	[SerializeField]
	private ItemFilterButton filter;

	// 装備中フィルタ用
	private static Predicate<CharacterItemInfo> IsMainEquipped = new Predicate<CharacterItemInfo>(item => item.IsMainSlotItem());
	/// <summary>
	/// Used by DisplaySort to pull main-slot and sub-slot equipped items out of the sorted list.
	/// </summary>
	private static Predicate<CharacterItemInfo> IsSubEquipped = new Predicate<CharacterItemInfo>(item => item.IsSubSlotItem());
	// ここまで

	// Panels
	//
	// Left Anchor
	//
	private GameObject parameterPanelObj;
	private Composition2ParameterPanel parameterPanel;

	private GameObject removeItemButtonPanelObj;

	//
	// Center Anchor
	//
	// Combined Confirmation Root
	//
	private GameObject combinedButtonPanelObj;

	private GameObject okButtonPanelObj;

	private Composition2RecommendedMessage notMaterialLabel1;
	private Composition2RecommendedMessage notMaterialLabel2;

	private UIButton button1;
	private UIButton button2;

	private GameObject basePanelObj;
	private Composition2BasePanel basePanel;

	private GameObject elementsPanelObj;
	private Composition2ElementsPanel elementsPanel;

	// Select Item Root
	//
	private GameObject itemListBgPanelObj;
	private Composition2ItemListBgPanel itemListBgPanel;

	private GameObject itemCardTableObj;
	private Composition2ItemCardTable itemCardTable;

	private GameObject successEffectRootObj;
	private Composition2SuccessEffectRoot successEffectRoot;

	private GameObject successTableRootObj;
	private Composition2SuccessTableRoot successTableRoot;

	// ここまで

	[SerializeField]
	private GameObject screenTouchObject;
	[SerializeField]
	private GameObject screenTouchMessage;
	[SerializeField]
	private GameObject reccomendItemSelectSettingPanel;

	private UIScrollView itemListDraggablePanel;
	private Vector3 draggablePanelDefaultPosition;

	private UIPanel itemListPanel;

	[SerializeField]
	private GameObject baseSlotButton;
	[SerializeField]
	private GameObject okButton;
	[SerializeField]
	private GameObject compositionButton;
	[SerializeField]
	private GameObject touchMessageButton;

	#region state_switch

	/// <summary>
	/// Only a real state change updates preState and forces a full card rebuild, but Refresh always
	/// runs. Calling ToMaterialSelecting while already in MaterialSelecting (as OnAddMaterialItem
	/// does) therefore keeps the card objects and only updates their counts and flags.
	/// </summary>
	private void ToNextState(eCOMPOSITSTATE nextState)
	{
		if (state != nextState)
		{
			preState = state;
			state = nextState;
			needRefreshSelectableItems = true;
		}
		Refresh();
	}

	public void ToPreSelect()
	{
		ToNextState(eCOMPOSITSTATE.PreSelect);
	}

	public void ToBaseSelecting()
	{
		ToNextState(eCOMPOSITSTATE.BaseSelecting);
	}

	public void ToBaseFilterSelecting()
	{
		ToNextState(eCOMPOSITSTATE.BaseFilterSelecting);
	}

	public void ToBaseSortSelecting()
	{
		ToNextState(eCOMPOSITSTATE.BaseSortSelecting);
	}

	public void ToMaterialSelecting()
	{
		ToNextState(eCOMPOSITSTATE.MaterialSelecting);
	}

	public void ToResultWaiting()
	{
		ToNextState(eCOMPOSITSTATE.ResultWaiting);
	}

	public void ToEffectPlaying()
	{
		ToNextState(eCOMPOSITSTATE.EffectPlaying);
	}

	public void ToResultPlaying()
	{
		ToNextState(eCOMPOSITSTATE.ResultPlaying);
	}

	/// <summary>
	/// While the success table is still animating, a call skips both the table and effect
	/// animations instead of leaving; a later call after playback ends moves on to FinishAndReturn.
	/// Before leaving, the enchant-explanation preference flag is set when the tutorial step
	/// GuideToTheHole3 is achieved, the "DisableEnchant" feature is off, the flag is not yet set,
	/// and the base item is at max level with an enchantable rarity and attach point.
	/// </summary>
	public void ToFinishAndReturn()
	{
		if (!successTableRoot.Playing)
		{
			if (TutorialManager.Instance.IsTutorialAchieved(TutorialStepID.GuideToTheHole3)
				&& !EnabledFeatures.Instance.IsFeatureEnabled("DisableEnchant")
				&& !PlayerPrefsManager.GetBool(PlayerPrefsManager.UserKey.EnchantCompositionExplainFlag)
				) {
				if (compositionModel.GetBaseItem().characterItem.IsMaxLevel()
					&& compositionModel.GetBaseItem().characterItem.IsEnchantableRarity()
					&& compositionModel.GetBaseItem().characterItem.IsEnchantableAttachPoint()
				)
				{
					// フラグだけは必要に応じて先に立てておく
					PlayerPrefsManager.SetBool(PlayerPrefsManager.UserKey.EnchantCompositionExplainFlag, true);
				}
			}
			ToNextState(eCOMPOSITSTATE.FinishAndReturn);
		}
		else 
		{
			successTableRoot.Skip();
			successEffectRoot.Skip();
		}
	}

	/// <summary>
	/// Goes back only one step, because that move itself overwrites preState. For example,
	/// BaseSelecting to BaseFilterSelecting and then ToBackState returns to BaseSelecting with
	/// preState now BaseFilterSelecting, so a second call goes forward again.
	/// </summary>
	public void ToBackState()
	{
		ToNextState(preState);
	}

	/// <summary>
	/// The type argument is not read; DisplaySort takes the order from sort.SelectType. Sorting
	/// also scrolls the list back to the start, which a filter change does not do.
	/// </summary>
	public void OnChangeSelectSort(CharacterItemInfo.SortType type)
	{
		needRefreshSelectableItems = true;
		itemListDraggablePanel.ResetPosition();
		Refresh();
	}

	public void OnChangeFilter(CharacterItemInfo.FilterType type)
	{
		needRefreshSelectableItems = true;
		Refresh();
	}

	#endregion

	#region override_MonoBehavior

	public void Awake()
	{
		this.executionDialogTitle = TextManager.GetString("EXECUTION_DIALOG_TITLE");
		this.nomoneyDialogMessage = TextManager.GetString("NOMONEY_DIALOG_MESSAGE");
		this.specialCompositionItemCantBaseDialogMessage = TextManager.GetString("SPECIAL_COMPOSITION_ITEM_CANT_BASE_DIALOG_MESSAGE");
		this.specialSellItemCantBaseDialogMessage = TextManager.GetString("SPECIAL_SELL_ITEM_CANT_BASE_DIALOG_MESSAGE");
		this.specialEnchantItemCantBaseDialogMessage = TextManager.GetString("SPECIAL_ENCHANT_ITEM_CANT_BASE_DIALOG_MESSAGE");
		this.specialEnchantItemCantMaterialDialogMessage = TextManager.GetString("SPECIAL_ENCHANT_ITEM_CANT_MATERIAL_DIALOG_MESSAGE");
	}

	private void Start()
	{
		// Tutorial buttons are bound only when a tutorial FSM exists at Start.
		if (TutorialManager.Instance.Fsm != null)
		{
			SetFsmVariables();
		}
	}
	#endregion

	// called by composition00_framework
	public void Setup(CompositionModel model, GameObject header, GameObject chat)
	{
		// Must be called before Show, Hide or any state method, since all of them use the model
		// and the panels found here. A missing hierarchy path fails at .gameObject, while a
		// missing component only logs "2DPartsError!" and leaves the field null. Most panels start
		// inactive; TogglePanelByModelState and the per-state methods activate them later.
		this.compositionModel = model;
		this.header = header;
		this.chat = chat;
		this.state = eCOMPOSITSTATE.PreSelect;
		// A new empty list is created on every Setup; OnUpdateCompositionItems fills it.
		this.selectableCharacterItems = new List<CompositionItem>();
		// Panels
		//
		// Left Anchor
		//
		this.parameterPanelObj = gameObject.transform.Find("Left Anchor/Parameter Panel").gameObject;
		this.parameterPanel = this.parameterPanelObj.GetComponent<Composition2ParameterPanel>();
		if (this.parameterPanel == null)
		{
			Debug.LogError("2DPartsError!"); // 生成でエラーが発生した
		}
		this.parameterPanelObj.SetActive(false);
		//
		// Center Anchor
		//
		// Combined Confirmation Root
		//

		// // Base Panel
		this.basePanelObj = gameObject.transform.Find("Center Anchor/Combined Confirmation Root/Base Panel").gameObject;
		this.basePanel = this.basePanelObj.GetComponent<Composition2BasePanel>();
		if (this.basePanel == null)
		{
			Debug.LogError("2DPartsError!"); // 生成でエラーが発生した
		}
		this.basePanelObj.SetActive(false);

		// // Element Panel
		this.elementsPanelObj = gameObject.transform.Find("Center Anchor/Combined Confirmation Root/Elements Panel").gameObject;
		this.elementsPanel = this.elementsPanelObj.GetComponent<Composition2ElementsPanel>();
		if (this.elementsPanel == null)
		{
			Debug.LogError("2DPartsError!"); // 生成でエラーが発生した
		}
		this.elementsPanelObj.SetActive(false);

		//
		// Select Item Root
		//
		this.itemListBgPanelObj = gameObject.transform.Find("Center Anchor/Select Item Root/Item List Bg Panel").gameObject;
		this.itemListBgPanel = this.itemListBgPanelObj.GetComponent<Composition2ItemListBgPanel>();
		if (this.itemListBgPanel == null)
		{
			Debug.LogError("2DPartsError!"); // 生成でエラーが発生した
		}
		this.itemListBgPanelObj.SetActive(false);

		// Unlike the other panels, the card table is not deactivated here; TogglePanelByModelState
		// and DisplaySelectableItems control its visibility.
		this.itemCardTableObj = gameObject.transform.Find("Center Anchor/Select Item Root/ItemListDraggable Panel/ItemCard Table").gameObject;
		this.itemCardTable = this.itemCardTableObj.GetComponent<Composition2ItemCardTable>();
		if (this.itemCardTable == null)
		{
			Debug.LogError("2DPartsError!"); // 生成でエラーが発生した
		}

		// // 合成素材を外す
		this.removeItemButtonPanelObj = gameObject.transform.Find("Left Anchor/RemoveItem Button Panel").gameObject;
		this.removeItemButtonPanelObj.SetActive(false);

		// // 合成決定
		this.combinedButtonPanelObj = gameObject.transform.Find("Center Anchor/Combined Confirmation Root/Combined Button Panel").gameObject;
		this.combinedButtonPanelObj.SetActive(false);

		// // 確認
		this.okButtonPanelObj = gameObject.transform.Find("Center Anchor/Select Item Root/Ok Button Panel").gameObject;
		this.okButtonPanelObj.SetActive(false);

		// // リコメンドメッセージ
		this.notMaterialLabel1 = gameObject.transform.Find("Center Anchor/Combined Confirmation Root/Not Material Label").gameObject.GetComponent<Composition2RecommendedMessage>();
		this.notMaterialLabel2 = gameObject.transform.Find("Center Anchor/Select Item Root/Not Material Label").gameObject.GetComponent<Composition2RecommendedMessage>();

		// Base Panelにあるリコメンドボタン
		this.button1 = gameObject.transform.Find("Center Anchor/Combined Confirmation Root/Intrust Button Panel/Intrust Button").gameObject.GetComponent<UIButton>();
		this.button1.gameObject.SetActive(false);

		// Ok Buttonのうえにあるリコメンドボタン
		this.button2 = gameObject.transform.Find("Center Anchor/Select Item Root/Intrust Button Panel/Intrust Button").gameObject.GetComponent<UIButton>();
		this.button2.gameObject.SetActive(false);

		// // FillterとSortはそのまま利用する
		filter.onSelectFilter = OnChangeFilter;
		// These are assignments, not +=, so any handler previously set on the buttons is replaced.
		// Both handlers mark the list for a full rebuild.
		sort.onSelectSort = OnChangeSelectSort;

		//
		// Success Root
		// 

		// // Effect Root
		successEffectRootObj = gameObject.transform.Find("Center Anchor/Success Root/Seccess Effect Root").gameObject;
		successEffectRoot = successEffectRootObj.GetComponent<Composition2SuccessEffectRoot>();
		if (successEffectRoot == null)
		{
			Debug.LogError("2DPartsError!"); // 生成でエラーが発生した
		}
		successEffectRootObj.SetActive(false);

		// // Table Root
		successTableRootObj = gameObject.transform.Find("Center Anchor/Success Root/Success Table Root").gameObject;
		successTableRoot = successTableRootObj.GetComponent<Composition2SuccessTableRoot>();
		if (successTableRoot == null)
		{
			Debug.LogError("2DPartsError!"); // 生成でエラーが発生した
		}
		successTableRootObj.SetActive(false);

		itemListDraggablePanel = gameObject.transform.Find("Center Anchor/Select Item Root/ItemListDraggable Panel").gameObject.GetComponent<UIScrollView>();
		// Captured before any scrolling so MoveLastMaterialItemPosition can compute its spring
		// target from the unscrolled position.
		this.draggablePanelDefaultPosition = itemListDraggablePanel.transform.localPosition;
		itemListPanel = gameObject.transform.Find("Center Anchor/Select Item Root/ItemListDraggable Panel").gameObject.GetComponent<UIPanel>();

		screenTouchObject.SetActive(false);
		screenTouchMessage.SetActive(false);
	}

	public void PreCreatePages()
	{
		// プレファブの作成をあまり同時にやると重くなるので、裏でやっておく。
		itemCardTable.PreCreatePages();
	}

	/// <summary>
	/// The order is load-bearing. The model lists are built first, then the object is activated,
	/// then OnUpdateCompositionItems copies the lists and may pick a default base. Model callbacks
	/// are registered only after that, so the initial setup reaches the screen through its own
	/// TogglePanelByModelState and Refresh calls.
	/// </summary>
	public void Show()
	{
		//所持素材の最新化に掛かる時間が長いので裏ですませておく
		compositionModel.CreateInternalItemLists();

		if (!gameObject.activeInHierarchy)
		{
			gameObject.SetActive(true);
		}
		OnUpdateCompositionItems();
		RegisterCallback();
		TutorialManager.Instance.SendEvent("TUTORIAL START");
	}

	/// <summary>
	/// Reuses OnDestroy to unsubscribe from the model before deactivating. Removing a delegate that
	/// was never added has no effect, so this is harmless when Unity later calls OnDestroy again.
	/// Calling Show twice without Hide would subscribe every handler twice.
	/// </summary>
	public void Hide()
	{
		OnDestroy();
		gameObject.SetActive(false);
	}

	private void RegisterCallback()
	{
		compositionModel.onSetBaseItem += OnSetBaseItem;
		compositionModel.onAddMaterialItem += OnAddMaterialItem;
		compositionModel.onRemoveMaterialItem += OnRemoveMaterialItem;
		
		compositionModel.onUpdateCompositionItems += OnUpdateCompositionItems;
		compositionModel.onCompleteComposition += OnCompleteComposition;
		compositionModel.onFailedComposition += OnFailedComposition;
	}

	private void OnDestroy()
	{
		compositionModel.onSetBaseItem -= OnSetBaseItem;
		compositionModel.onAddMaterialItem -= OnAddMaterialItem;
		compositionModel.onRemoveMaterialItem -= OnRemoveMaterialItem;
		
		compositionModel.onUpdateCompositionItems -= OnUpdateCompositionItems;
		compositionModel.onCompleteComposition -= OnCompleteComposition;
		compositionModel.onFailedComposition -= OnFailedComposition;
	}

	private void SetFsmVariables()
	{
		var fsmVar = TutorialManager.Instance.Fsm.FsmVariables;
		BindFsmVariable(fsmVar, "baseSlotButton", this.baseSlotButton);
		BindFsmVariable(fsmVar, "okButton", this.okButton);
		BindFsmVariable(fsmVar, "compositionButton", this.compositionButton);
		BindFsmVariable(fsmVar, "touchMessageButton", this.touchMessageButton);
	}

	/// <summary>
	/// Writes the GameObject into the named PlayMaker FSM variable so tutorial states can refer to
	/// this screen's buttons.
	/// </summary>
	private static void BindFsmVariable(HutongGames.PlayMaker.FsmVariables fsmVar, string variableName, GameObject go)
	{
		fsmVar.GetFsmGameObject(variableName).Value = go;
	}
	#region func_from_user_operation

	/// <summary>
	/// Gold is read once before the selection changes. In BaseSelecting the clicked item becomes
	/// the base and is remembered as the default base id. It is then checked in priority order:
	/// special combination item, special sell item, enchant material, and finally gold against the
	/// new execution cost. The first failing check clears every selected item and opens a dialog
	/// whose close returns to BaseSelecting.
	/// </summary>
	public void OnClickSelectableItemCard(CharacterItemInfo characterItem)
	{
		int playerGold = WebAPIManager.GetInstance().UserInfo.Gold;
		string dialogMessage = string.Empty;
		switch (this.state)
		{
			case eCOMPOSITSTATE.BaseSelecting:
				WebAPIManager.GetInstance().CharacterInfo.PrefsDefaultBaseItemId = characterItem.Id;

				this.compositionModel.SetBaseItem(characterItem.Id, true);

				if (compositionModel.GetBaseItem().characterItem.IsSpecialCombinationItem())
				{
					dialogMessage = specialCompositionItemCantBaseDialogMessage;
				}
				if (string.IsNullOrEmpty(dialogMessage) && compositionModel.GetBaseItem().characterItem.IsSpecialSellItem())
				{
					dialogMessage = specialSellItemCantBaseDialogMessage;
				}
				if (string.IsNullOrEmpty(dialogMessage) && compositionModel.GetBaseItem().itemMaster.IsEnchantMaterialItem())
				{
					dialogMessage = specialEnchantItemCantBaseDialogMessage;
				}
				if (string.IsNullOrEmpty(dialogMessage) && playerGold < compositionModel.GetExecutionCost())
				{
					dialogMessage = nomoneyDialogMessage;
				}
				if (!string.IsNullOrEmpty(dialogMessage))
				{
					compositionModel.ClearAllItems();
					OpenConfirmDialog(executionDialogTitle, dialogMessage, () => ToBaseSelecting());
				}
				break;
			case eCOMPOSITSTATE.MaterialSelecting:
				// Locked items cannot be materials, so the click is ignored.
				if (characterItem.Locked)
				{
					break;
				}
				var oldMaterials = this.compositionModel.GetMaterialItems();
				// Clicking an item that is already a material toggles it off; the model's remove
				// event then refreshes the screen, so the method returns here.
				foreach (var item in oldMaterials)
				{
					if (item.characterItem.Id == characterItem.Id)
					{
						this.compositionModel.RemoveMaterialItem(characterItem.Id);
						return;
					}
				}

				this.compositionModel.AddMaterialItem(characterItem.Id);

				// After adding, the whole material list is scanned for enchant materials before
				// the gold check. On either failure only the item just added is removed, and the
				// dialog returns to MaterialSelecting.
				foreach (var item in compositionModel.GetMaterialItems())
				{
					if (item.itemMaster.IsEnchantMaterialItem())
					{
						dialogMessage = specialEnchantItemCantMaterialDialogMessage;
						break;
					}
				}
				if (string.IsNullOrEmpty(dialogMessage) && playerGold < compositionModel.GetExecutionCost())
				{
					dialogMessage = nomoneyDialogMessage;
				}
				if (!string.IsNullOrEmpty(dialogMessage))
				{
					this.compositionModel.RemoveMaterialItem(characterItem.Id);
					OpenConfirmDialog(executionDialogTitle, dialogMessage, () => ToMaterialSelecting());
				}

				break;
			default:
				Debug.LogWarning("Why callback now? (state:" + this.state + ")");
				break;
		}
	}

	public void OnClickRemoveAllItemCard()
	{
		// Resets the remembered default base to 0 as well as clearing the model. The state is left
		// alone while a composition result is pending.
		WebAPIManager.GetInstance().CharacterInfo.PrefsDefaultBaseItemId = 0;
		this.compositionModel.ClearAllItems();
		// basket empty
		// check state
		if(state != eCOMPOSITSTATE.ResultWaiting)
		{
			ToPreSelect();
		}
	}

	/// <summary>
	/// Does nothing unless the model reports a valid selection. A material with rarity 3 or more,
	/// or one equipped in a main or sub slot, requires confirmation. For example, materials with
	/// rarities [1, 3] set isRare and open a yes/no dialog. Without confirmation, the tutorial
	/// Composition step is saved first and composition runs in its callback. In every path
	/// ExecuteComposition is followed at once by ResultWaiting, and the result arrives later
	/// through OnCompleteComposition or OnFailedComposition.
	/// </summary>
	public void OnClickCombined()
	{
		if(!this.compositionModel.IsCompositionItemSelected())
		{
			return;
		}

		var isRare = false;
		var isEquipped = false;
		var materials = this.compositionModel.GetMaterialItems();
		foreach (var material in materials)
		{
			if (!isRare)
			{
				isRare = 3 <= material.itemMaster.rarity;
			}
			if (!isEquipped)
			{
				isEquipped = material.characterItem.IsMainSlotItem() || material.characterItem.IsSubSlotItem();
			}
		}
		if (isRare || isEquipped)
		{
			OpenYesNoDialog(executionDialogTitle, GetExecutionMessage(isRare, isEquipped), () =>
			{
				compositionModel.ExecuteComposition() ;
				ToResultWaiting();
			}, null
			);
		}
		else
		{
			if (TutorialManager.Instance.TutorialStep == TutorialStepID.Composition)
			{
				TutorialManager.Instance.SaveTutorialStep(TutorialStepID.Composition, () =>
				 {
					 compositionModel.ExecuteComposition() ;
					 ToResultWaiting();
				 }
				 );
			}
			else
			{
				compositionModel.ExecuteComposition() ;
				ToResultWaiting();
			}

		}
	}

	/// <summary>
	/// Returns an empty string only when both flags are false, which OnClickCombined never passes
	/// because it asks only when one of them is set.
	/// </summary>
	private string GetExecutionMessage(bool rarityFlag, bool equippedFlag)
	{
		if(rarityFlag && equippedFlag)
		{
			return TextManager.GetString("EXECUTION_MESSAGE_IN_THE_CASE_OF_RARE_AND_EQUIPPED");
		}
		else if(rarityFlag)
		{
			return TextManager.GetString("EXECUTION_MESSAGE_IN_THE_CASE_OF_RARE");
		}
		else if(equippedFlag)
		{
			return TextManager.GetString("EXECUTION_MESSAGE_IN_THE_CASE_OF_EQUIPPED");
		}
		return string.Empty;
	}

	public void OnSetBaseItem(CompositionItem compositionItem)
	{
		this.ToPreSelect();
	}

	public void OnAddMaterialItem(CompositionItem compositionItem)
	{
		this.ToMaterialSelecting();
	}

	/// <summary>
	/// A removed material that does not pass the current filter forces a full rebuild; one that
	/// passes keeps its existing card, which the following refresh only updates. The cases mirror
	/// the filter switch in FilterAndSortItems and must be kept in step with it. Filter types not
	/// listed here never force a rebuild.
	/// </summary>
	public void OnRemoveMaterialItem(CompositionItem compositionItem)
	{
		switch (this.filter.SelectType)
		{
			case CharacterItemInfo.FilterType.Club:
				if (compositionItem.itemMaster.attachPoint != (int)MenuScript.EquipSlotType.CLUB)
				{
					this.needRefreshSelectableItems = true;
				}
				break;
			case CharacterItemInfo.FilterType.UpperBody:
				if (compositionItem.itemMaster.attachPoint != (int)MenuScript.EquipSlotType.UPPER_BODY)
				{
					this.needRefreshSelectableItems = true;
				}
				break;
			case CharacterItemInfo.FilterType.LowerBody:
				if (compositionItem.itemMaster.attachPoint != (int)MenuScript.EquipSlotType.LOWER_BODY)
				{
					this.needRefreshSelectableItems = true;
				}
				break;
			case CharacterItemInfo.FilterType.Feet:
				if (compositionItem.itemMaster.attachPoint != (int)MenuScript.EquipSlotType.FEET)
				{
					this.needRefreshSelectableItems = true;
				}
				break;
			case CharacterItemInfo.FilterType.Head:
				if (compositionItem.itemMaster.attachPoint != (int)MenuScript.EquipSlotType.HEAD)
				{
					this.needRefreshSelectableItems = true;
				}
				break;
			case CharacterItemInfo.FilterType.Glove:
				if (compositionItem.itemMaster.attachPoint != (int)MenuScript.EquipSlotType.GLOVE)
				{
					this.needRefreshSelectableItems = true;
				}
				break;
			case CharacterItemInfo.FilterType.Accessory:
				if (compositionItem.itemMaster.attachPoint != (int)MenuScript.EquipSlotType.ACCESSORY)
				{
					this.needRefreshSelectableItems = true;
				}
				break;
			case CharacterItemInfo.FilterType.Skill:
				if (!compositionItem.characterItem.HasSkill)
				{
					this.needRefreshSelectableItems = true;
				}
				break;
			case CharacterItemInfo.FilterType.NoSkill:
				if (compositionItem.characterItem.HasSkill)
				{
					this.needRefreshSelectableItems = true;
				}
				break;
			case CharacterItemInfo.FilterType.UnderRarity2:
				if (compositionItem.itemMaster.rarity > 2)
				{
					this.needRefreshSelectableItems = true;
				}
				break;
		}
		this.ToMaterialSelecting();
	}

	/// <summary>
	/// Copies the model list into selectableCharacterItems, then selects the model's default base,
	/// but only once the tutorial is achieved. It redraws through TogglePanelByModelState and
	/// Refresh in the current state.
	/// </summary>
	public void OnUpdateCompositionItems()
	{
		//複製
		this.selectableCharacterItems.Clear();

		foreach (var item in this.compositionModel.ItemList)
		{
			this.selectableCharacterItems.Add(item);
		}

		CompositionItem defaultBase = TutorialManager.Instance.IsTutorialAchieved() ? this.compositionModel.GetDefaultBaseItem() : null;
		if (defaultBase != null)
		{
			this.compositionModel.SetBaseItem(defaultBase.characterItem.Id, false);
		}
		TogglePanelByModelState();
		Refresh();
	}

	/// <summary>
	/// Stores the result id for FinishAndReturn and starts the effect; the state is already
	/// ResultWaiting from OnClickCombined.
	/// </summary>
	public void OnCompleteComposition(CompositionResultInfo result)
	{
		// 合成の実施ボタンを押したときに事前にResultWaitingに変化しているので、
		// ここで呼ぶだけで結果リストに移行してもらえるらしい。
		header.GetComponent<HeaderUI>().SetUpHeaderInfo() ;
		this.compositedItemId = result.resultItem.Id;
		this.EffectPlay(result);
	}

	/// <summary>
	/// Shows the server message in a yes-only dialog with no close action; the state is not changed
	/// here.
	/// </summary>
	public void OnFailedComposition(string errorMessage)
	{
		OpenConfirmDialog(string.Empty, errorMessage, null);
	}

	//解析してみると、合成関連のメッセージはすべてのシチュエーションで
	//YES_NOの形式だったので、↓の形式で確認を取っている。
	//単純に拡張性の位置づけ
	private void OpenCommonDialog(string title, string message, YesNoDialogPanel.DIALOG_TYPE type, System.Action onYes, System.Action onNo)
	{
		// The dialog is created under the UICamera found among this object's parents, and the
		// callbacks are added to its yes and no events.
		var uiCamera = this.transform.GetComponentInParent<UICamera>();
		var dialog = YesNoDialogPanel.CreateDialog(uiCamera.transform, message, title, type);
		dialog.onYesClick += onYes;
		dialog.onNoClick += onNo;
	}

	public void OpenConfirmDialog(string title, string message, System.Action onClose)
	{
		OpenCommonDialog(title, message, YesNoDialogPanel.DIALOG_TYPE.YES_ONLY, onClose, null);
	}

	public void OpenYesNoDialog(string title, string message, System.Action onYes, System.Action onNo)
	{
		OpenCommonDialog(title, message, YesNoDialogPanel.DIALOG_TYPE.YES_NO, onYes, onNo);
	}
	#endregion

	#region Android のいわゆる戻るボタン相当に対応する場所
	/// <summary>
	/// Only the two list states return to PreSelect; every other state, including the filter and
	/// sort selecting states and the result states, calls showTop.
	/// </summary>
	public void OnPressReturnButton(Action showTop)
	{
		if (this.state == eCOMPOSITSTATE.BaseSelecting)
		{
			this.ToPreSelect();
		}
		else if (this.state == eCOMPOSITSTATE.MaterialSelecting)
		{
			this.ToPreSelect();
		}
		else
		{
			showTop();
		}
	}

	#endregion

	/// <summary>
	/// Returns 0 for the base item, the 1-based position for a material, and -1 for an unselected
	/// item. For example, with materials [A, B], B gives 2. Ids are compared, not object
	/// references. The value is shown as the card's count and used by FilterAndSortItems to exclude
	/// items.
	/// </summary>
	private int IndexOfSelectedItem(CompositionItem checkItem)
	{
		int index = -1;

		var baseItem = compositionModel.GetBaseItem();
		var materialItems = compositionModel.GetMaterialItems();

		if (baseItem != null && checkItem.characterItem.Id == baseItem.characterItem.Id)
		{
			index = 0;
		}
		if (index < 0)
		{
			for (int idx = 0; idx < materialItems.Count; idx++)
			{
				var item = materialItems[idx];
				if (checkItem.characterItem.Id == item.characterItem.Id)
				{
					index = idx + 1;
					break;
				}
			}
		}
		return index;
	}

	/// <summary>
	/// Shows or hides the panels from the state and the model's current base and materials. Every
	/// state up to MaterialSelecting shows the header and chat and hides the success views; every
	/// later state hides all selection panels, the header and the chat.
	/// </summary>
	private void TogglePanelByModelState()
	{

		var baseItem = compositionModel.GetBaseItem();
		var materialItems = compositionModel.GetMaterialItems();

		if (state <= eCOMPOSITSTATE.MaterialSelecting)
		{
			header.SetActive(true);
			chat.SetActive(true);
			successEffectRootObj.SetActive(false);
			successTableRootObj.SetActive(false);
			screenTouchObject.SetActive(false);
			screenTouchMessage.SetActive(false);


			// The info message and parameter panel appear once a list is open or a base is chosen;
			// only an empty PreSelect shows the character instead.
			if (state != eCOMPOSITSTATE.PreSelect || baseItem != null)
			{
				this.onShowInfoMessage(TextManager.GetString("COMPOSITION_INFO_SELECT_BASE_AFTER_MATERIAL"));
				this.onHideCharacter(false);
				parameterPanelObj.SetActive(true);
				parameterPanel.SetCompositionParams(compositionModel);
			}
			else
			{
				this.onHideInfoMessage();
				this.onShowCharacter(false);
				parameterPanelObj.SetActive(false);
			}

			if (baseItem != null || materialItems.Count > 0)
			{
				this.removeItemButtonPanelObj.SetActive(true);
				this.onHideCharacter(false);
			}
			else
			{
				this.removeItemButtonPanelObj.SetActive(false);
			}

			// PreSelect hides the card list and offers the combine button only when the model
			// reports a valid selection. The list states show the list with the OK button, and
			// show the recommend button above it only while choosing materials.
			if (state == eCOMPOSITSTATE.PreSelect)
			{
				this.itemListDraggablePanel.ResetPosition();
				this.itemListBgPanelObj.SetActive(false);
				this.itemCardTableObj.SetActive(false);
				this.button2.gameObject.SetActive(false);
				this.notMaterialLabel2.Hide();
				this.okButtonPanelObj.SetActive(false);
				if (compositionModel.IsCompositionItemSelected())
				{
					this.combinedButtonPanelObj.SetActive(true);
				}
				else
				{
					this.combinedButtonPanelObj.SetActive(false);
				}
			}
			else
			{
				this.itemListBgPanelObj.SetActive(true);
				this.itemCardTableObj.SetActive(true);
				this.basePanelObj.SetActive(false);
				this.elementsPanelObj.SetActive(false);
				this.button1.gameObject.SetActive(false);
				this.okButtonPanelObj.SetActive(true);
				this.combinedButtonPanelObj.SetActive(false);
				if (this.state == eCOMPOSITSTATE.MaterialSelecting)
				{
					this.button2.gameObject.SetActive(true);
					UpdateRecommendedButtonState(this.button2);
				}
				this.notMaterialLabel1.Hide();
			}
		}
		else
		{
			this.onHideInfoMessage();
			this.onHideCharacter(false);
			this.parameterPanelObj.SetActive(false);
			this.basePanelObj.SetActive(false);
			this.button1.gameObject.SetActive(false);
			this.elementsPanelObj.SetActive(false);
			this.removeItemButtonPanelObj.SetActive(false);
			this.itemListBgPanelObj.SetActive(false);
			this.itemCardTableObj.SetActive(false);
			this.button2.gameObject.SetActive(false);
			this.okButtonPanelObj.SetActive(false);
			this.combinedButtonPanelObj.SetActive(false);
			this.header.SetActive(false);
			this.chat.SetActive(false);
		}
	}

	/// <summary>
	/// While choosing a base, materials are hidden but the current base stays visible. While
	/// choosing materials, the base is hidden but existing materials stay so they can be clicked
	/// again to remove them. The remaining items go through the filter switch and DisplaySort, and
	/// each survivor is wrapped in a new CompositionItem built from its character item.
	/// </summary>
	private void FilterAndSortItems(out List<CompositionItem> displayItems, bool isBaseSelecting)
	{
		var filteredList = new List<CharacterItemInfo>();

		// フィルタを掛ける
		foreach (var selectItem in selectableCharacterItems)
		{
			var index = IndexOfSelectedItem(selectItem);
			if (isBaseSelecting)
			{
				if (index > 0)
				{
					continue;
				}
			}
			else
			{
				if (index == 0)
				{
					continue;
				}
			}


			switch (this.filter.SelectType)
			{
				case CharacterItemInfo.FilterType.Club:
					if (selectItem.itemMaster.attachPoint != (int)MenuScript.EquipSlotType.CLUB)
					{
						continue;
					}
					break;
				case CharacterItemInfo.FilterType.UpperBody:
					if (selectItem.itemMaster.attachPoint != (int)MenuScript.EquipSlotType.UPPER_BODY)
					{
						continue;
					}
					break;
				case CharacterItemInfo.FilterType.LowerBody:
					if (selectItem.itemMaster.attachPoint != (int)MenuScript.EquipSlotType.LOWER_BODY)
					{
						continue;
					}
					break;
				case CharacterItemInfo.FilterType.Feet:
					if (selectItem.itemMaster.attachPoint != (int)MenuScript.EquipSlotType.FEET)
					{
						continue;
					}
					break;
				case CharacterItemInfo.FilterType.Head:
					if (selectItem.itemMaster.attachPoint != (int)MenuScript.EquipSlotType.HEAD)
					{
						continue;
					}
					break;
				case CharacterItemInfo.FilterType.Glove:
					if (selectItem.itemMaster.attachPoint != (int)MenuScript.EquipSlotType.GLOVE)
					{
						continue;
					}
					break;
				case CharacterItemInfo.FilterType.Accessory:
					if (selectItem.itemMaster.attachPoint != (int)MenuScript.EquipSlotType.ACCESSORY)
					{
						continue;
					}
					break;
				case CharacterItemInfo.FilterType.Skill:
					if (!selectItem.characterItem.HasSkill)
					{
						continue;
					}
					break;
				case CharacterItemInfo.FilterType.NoSkill:
					if (selectItem.characterItem.HasSkill)
					{
						continue;
					}
					break;
				case CharacterItemInfo.FilterType.UnderRarity2:
					if (selectItem.itemMaster.rarity > 2)
					{
						continue;
					}
					break;
			}

			filteredList.Add(selectItem.characterItem);
		}

		filteredList = this.DisplaySort(filteredList);
		displayItems = filteredList.ConvertAll(input => new CompositionItem(input, input.GetItemData()));
	}

	/// <summary>
	/// Sorts by the sort button's type, then moves equipped items: in BaseSelecting main-slot and
	/// then sub-slot items come first, otherwise they are placed after the unequipped items.
	/// </summary>
	private List<CharacterItemInfo> DisplaySort(List<CharacterItemInfo> list)
	{
		List<CharacterItemInfo> displayList = new List<CharacterItemInfo>();
		list = CharacterItemInfo.Sort(list, sort.SelectType);
		List<CharacterItemInfo> mainEquippedItems = list.FindAll(IsMainEquipped);
		List<CharacterItemInfo> subEquippedItems = list.FindAll(IsSubEquipped);
		list.RemoveAll(IsMainEquipped);
		list.RemoveAll(IsSubEquipped);
		if (state == eCOMPOSITSTATE.BaseSelecting)
		{
			displayList.AddRange (mainEquippedItems);
			displayList.AddRange (subEquippedItems);
			displayList.AddRange (list);
		} else 
		{
			displayList.AddRange (list);
			displayList.AddRange (mainEquippedItems);
			displayList.AddRange (subEquippedItems);
		}
		return displayList;
	}

	/// <summary>
	/// True when adding this one item would push the cost above the player's gold. For example, a
	/// current cost of 1000, a per-item cost of 300 and 1200 gold give 1300 &gt; 1200, so the card
	/// is marked as unaffordable.
	/// </summary>
	private bool CostOverWhenAddMaterialItem(int initCost, CompositionItem item)
	{
		int playerGold = WebAPIManager.GetInstance().UserInfo.Gold;
		int result = initCost + CompositionCalculator.GetExecutionCostOneMaterial(item);
		return (result > playerGold);
	}

	/// <summary>
	/// The base skill code is passed in both list states, but the base attach point only while
	/// choosing materials; otherwise it stays -1. The gold flag is computed only for material
	/// cards. A rebuild recreates all cards and resets the scroll; otherwise existing cards are
	/// updated in place, without an attach point.
	/// </summary>
	private void DisplaySelectableItems(List<CompositionItem> displayItems, bool isBaseSelecting)
	{
		int baseSkillCode = -1;
		int baseAttachPoint = -1;

		CompositionItem baseItem = this.compositionModel.GetBaseItem();

		if (baseItem != null)
		{
			baseSkillCode = baseItem.itemMaster.skillCode;
		}
		if (baseItem != null && this.state == eCOMPOSITSTATE.MaterialSelecting)
		{
			baseAttachPoint = baseItem.itemMaster.attachPoint;
		}


		this.itemCardTableObj.SetActive(true);

		int initCost = CompositionCalculator.GetExecutionCost(baseItem, compositionModel.GetMaterialItems());
		if (this.needRefreshSelectableItems)
		{
			this.itemCardTable.RemoveAllItemCardRoot();

			foreach (var displayItem in displayItems)
			{
				int count = this.IndexOfSelectedItem(displayItem);
				bool isNotEnoughGoldMaterial = false;
				if (!isBaseSelecting)
				{
					isNotEnoughGoldMaterial = CostOverWhenAddMaterialItem(initCost, displayItem);
				}
				this.itemCardTable.AddItemCard(displayItem.characterItem, count, baseSkillCode, baseAttachPoint, isBaseSelecting, isNotEnoughGoldMaterial);
			}
			// 要素を更新した場合は、必ず実行する処理は
			// [ ・要素をソートしたら、スクロールを先頭に戻す
			//   ・要素の該当件数が変動したならスクロールの終端を再計算する ]
			this.itemListDraggablePanel.ResetPosition();
			//ここまで実行したら、要素ベースでのスクロール位置を整える、のでメッセージ領域のスクロールも担保される。
			this.itemListDraggablePanel.RestrictWithinBounds(true);
		}
		else
		{
			foreach (var displayItem in displayItems)
			{
				int count = this.IndexOfSelectedItem(displayItem);
				bool isNotEnoughGoldMaterial = false;
				if (!isBaseSelecting)
				{
					isNotEnoughGoldMaterial = CostOverWhenAddMaterialItem(initCost, displayItem);
				}
				this.itemCardTable.UpdateItemCard(displayItem.characterItem, count, baseSkillCode, isBaseSelecting, isNotEnoughGoldMaterial);
			}
		}
		// Cleared here, so later refreshes in the same state only update the cards until a state
		// change or a list event sets it again.
		this.needRefreshSelectableItems = false;
		this.maxPage = this.itemCardTable.CountOfActiveItemCardRoot();
		this.itemListBgPanel.SetPageLabel(this.nowPage, this.maxPage);
	}

	/// <summary>
	/// Lays out the confirmation view, with the base panel, the material elements and the recommend
	/// button next to them. Without a base, the skill code stays 0 and the attach point stays -1.
	/// Both "not material" labels are hidden so an earlier notice does not linger.
	/// </summary>
	private void PreSelect()
	{
		this.TogglePanelByModelState();

		var baseItem = this.compositionModel.GetBaseItem();
		this.basePanelObj.SetActive(true);
		this.basePanel.SetBaseItem(baseItem);
		int baseSkillCode = 0;
		int baseAttachPoint = -1;
		if (baseItem != null)
		{
			baseSkillCode = baseItem.itemMaster.skillCode;
			baseAttachPoint = baseItem.itemMaster.attachPoint;
		}

		this.elementsPanelObj.SetActive(true);
		this.elementsPanel.SetElementItems(this.compositionModel.GetMaterialItems(), baseSkillCode, baseAttachPoint);
		// 表示物は消しておく
		this.notMaterialLabel2.Hide();

		this.notMaterialLabel1.Hide();
		this.button1.gameObject.SetActive(true);
		UpdateRecommendedButtonState(this.button1);

	}

	private void BaseSelecting()
	{
		this.TogglePanelByModelState();

		this.itemListBgPanelObj.SetActive(true);
		this.itemListBgPanel.SetBgModeBase();

		List<CompositionItem> itemList;
		FilterAndSortItems(out itemList, true);
		DisplaySelectableItems(itemList, true);
	}

	private void MaterialSelecting()
	{
		this.TogglePanelByModelState();

		this.itemListBgPanelObj.SetActive(true);
		this.itemListBgPanel.SetBgModeMaterial();

		List<CompositionItem> itemList;
		FilterAndSortItems(out itemList, false);
		DisplaySelectableItems(itemList, false);
	}

	/// <summary>
	/// Springs the card list so the page holding the given item comes into view. The item's
	/// position in the filtered list gives page = ceil(index / 3); if the item is not found the
	/// page stays 1.
	/// </summary>
	private void MoveLastMaterialItemPosition(int id)
	{
		var dragPanelSpring = this.itemListDraggablePanel.GetComponent<SpringPanel>();
		if (dragPanelSpring == null)
		{
			dragPanelSpring = this.itemListDraggablePanel.gameObject.AddComponent<SpringPanel>();
		}

		dragPanelSpring.target = draggablePanelDefaultPosition;
		List<CompositionItem> itemList;
		FilterAndSortItems(out itemList, false);

		var page = 1;
		if (compositionModel.GetMaterialItemCount() != 0)
		{
			foreach (var ent in itemList.Select((value, index) => new { value, index }))
			{
				if (ent.value.characterItem.Id == id)
				{
					page = Mathf.CeilToInt(ent.index / 3f);
				}
			}

		}
		// With pageWidth 540 and the item at index 7, page = ceil(7 / 3) = 3, so the target moves
		// 540 / 3 * 2 = 360 to the left of the default position. When the spring finishes, the
		// list is clamped back within its bounds.
		dragPanelSpring.target.x -= (((float)pageWidth / 3f) * (page - 1));
		dragPanelSpring.strength = 1000.0f;
		dragPanelSpring.enabled = true;
		dragPanelSpring.onFinished = () =>
		{
			// ここまで実行したら、要素ベースでのスクロール位置を整え
			this.itemListDraggablePanel.RestrictWithinBounds(true);
		};
	}

	/// <summary>
	/// Runs while the state is still ResultWaiting, so TogglePanelByModelState hides the selection
	/// panels. The success views and touch object are then activated before entering EffectPlaying,
	/// which LateUpdate polls.
	/// </summary>
	private void EffectPlay(CompositionResultInfo result)
	{
		this.TogglePanelByModelState();
		this.successEffectRootObj.SetActive(true);
		this.successTableRootObj.SetActive(true);

		this.successTableRoot.SetCompositionResultInfo(result);

		this.screenTouchObject.SetActive(true);

		this.ToEffectPlaying();

	}

	/// <summary>
	/// Per-state layout and tutorial events. FinishAndReturn does not persist: it makes the
	/// composed item the base when there is one, hides the stamp and banners, and moves straight on
	/// to PreSelect.
	/// </summary>
	private void Refresh()
	{
		switch (this.state)
		{
			case eCOMPOSITSTATE.PreSelect:
				PreSelect();
				// The tutorial gets a PreSelect event only after a base exists, and which event
				// depends on whether any material is selected yet.
				if (compositionModel.GetBaseItem() != null)
				{
					// 素材が選択されていない場合は"PRE SELECT"
					// チュートリアル中は素材を選択させる
					if (compositionModel.GetMaterialItemCount() == 0)
					{
						TutorialManager.Instance.SendEvent("PRE SELECT");
					}
					else
					{
						// 素材が選択されていたら"COMPOSITION READY"
						TutorialManager.Instance.SendEvent("COMPOSITION READY");
					}
				}
				break;
			case eCOMPOSITSTATE.BaseSelecting:
				BaseSelecting();
				TutorialManager.Instance.SendEvent("BASE SELECTING");
				break;
			case eCOMPOSITSTATE.MaterialSelecting:
				MaterialSelecting();
				TutorialManager.Instance.SendEvent("MATERIAL SELECTING");
				break;
			case eCOMPOSITSTATE.ResultWaiting:
				TutorialManager.Instance.SendEvent("RESULT WAITING");
				break;
			case eCOMPOSITSTATE.EffectPlaying:
				// 結果の有無でエフェクトが流れているとき
				break;
			case eCOMPOSITSTATE.ResultPlaying:
				// 結果が出てこれからリセットが必要なとき
				break;
			case eCOMPOSITSTATE.FinishAndReturn:
				// 合成が成立していた場合は、合成結果のアイテムをベースに設定する
				if(this.compositedItemId > 0)
				{
					this.compositionModel.SetBaseItem(this.compositedItemId, true);
				}
				this.successEffectRoot.HideStamp();
				this.successEffectRoot.HideLvUpBanner();
				this.successEffectRoot.HideSkillLvUpBanner();
				this.ToPreSelect();
				TutorialManager.Instance.SendEvent("FINISH AND RETURN");
				break;
		}
	}

	#region unityevent
	/// <summary>
	/// Runs every frame. In the list states it derives the current page from the scroll clip. In
	/// EffectPlaying it waits for the success table to stop, then starts the stamp and result
	/// coroutine and switches to ResultPlaying, which makes that step fire only once.
	/// </summary>
	public void LateUpdate()
	{
		switch (this.state)
		{
			case eCOMPOSITSTATE.BaseSelecting:
			case eCOMPOSITSTATE.MaterialSelecting:
				// The cast truncates before an integer division by pageWidth. With default sizes
				// and both clip values at 0, (0 - 270 + 600) / 540 gives 0, which is clamped up to
				// 1. A clip offset of 1080 gives 1410 / 540 = 2.
				int page = (int)(itemListPanel.clipOffset.x + itemListPanel.baseClipRegion.x - pageWidth / 2 + itemListPanelOffset) / pageWidth;
				if (this.nowPage != page)
				{
					this.nowPage = page;
					if (this.nowPage <= 0)
					{
						this.nowPage = 1;
					}
					// The clamp to maxPage comes after the clamp to 1, so when maxPage is below 1
					// it decides the final value.
					if (this.nowPage > this.maxPage)
					{
						this.nowPage = this.maxPage;
					}
					this.itemListBgPanel.SetPageLabel(this.nowPage, this.maxPage);
				}
				break;
			case eCOMPOSITSTATE.EffectPlaying:
				if (!this.successTableRoot.Playing)
				{
					this.successEffectRoot.PlayStampAnimation();
					StartCoroutine(ShowResult());
					ToResultPlaying();
				}
				break;
			case eCOMPOSITSTATE.ResultPlaying:
				break;
		}
	}
	#endregion

	/// <summary>
	/// The touch object and message are hidden for one second after the stamp animation starts,
	/// then shown again together with the tutorial "RESULT PLAYING" event.
	/// </summary>
	private IEnumerator ShowResult()
	{
		//yieldで表示時間を調整
		this.screenTouchObject.SetActive(false);
		this.screenTouchMessage.SetActive(false);
		yield return new WaitForSeconds(1.0f);
		this.screenTouchObject.SetActive(true);
		this.screenTouchMessage.SetActive(true);
		TutorialManager.Instance.SendEvent("RESULT PLAYING");
	}

	/// <summary>
	/// Maps a parameter icon name to its localized label; any other name gives an empty string.
	/// </summary>
	public static string GetParamJapaneseName(string paramIconName)
	{
		string str = string.Empty;

		switch (paramIconName)
		{
			case "Icon skill": str = TextManager.GetString("SKILL_POWER"); break;
			case "Icon power": str = TextManager.GetString("POWER"); break;
			case "Icon controle": str = TextManager.GetString("CONTROL"); break;
			case "Icon spin": str = TextManager.GetString("SPIN"); break;
			case "Icon stability": str = TextManager.GetString("STABILITY"); break;
		}

		return str;
	}

	/// <summary>
	/// Logs each model item as "id/master code" on its own line.
	/// </summary>
	public void DbgCheckItemList()
	{
		string dbgstr = string.Empty;

		this.compositionModel.ItemList.ForEach(i =>
		{
			dbgstr = dbgstr + i.characterItem.Id.ToString() + "/" + i.characterItem.MasterItemCode.ToString() + "\n";
		});

		Debug.Log("ItemList:\n" + dbgstr);
	}

	#region button
	public void OnReccomendButton()
	{
		this.reccomendItemSelectSettingPanel.SetActive(true);
	}

	/// <summary>
	/// Adds recommended items one by one, passing a callback that matches the current state.
	/// Outside PreSelect and MaterialSelecting nothing is added. If the material count changed, the
	/// list is rebuilt and redrawn. In MaterialSelecting, once two or more materials exist, the
	/// list scrolls to the last one. The notice label is shown when nothing could be added.
	/// </summary>
	public void ExecuteReccomendItemSelect()
	{
		this.reccomendItemSelectSettingPanel.SetActive(false);

		int prevLength = this.compositionModel.GetMaterialItemCount();

		var items = GetRecommendedItems().ToArray();
		RecommendedSort(items);

		foreach (var item in items)
		{
			if (this.state == eCOMPOSITSTATE.PreSelect)
			{
				this.compositionModel.AddRecomendedMaterialItem(item.characterItem.Id, this.ToPreSelect);
			}
			else if (this.state == eCOMPOSITSTATE.MaterialSelecting)
			{
				this.compositionModel.AddRecomendedMaterialItem(item.characterItem.Id, this.ToMaterialSelecting);
			}
		}

		if (prevLength != compositionModel.GetMaterialItemCount())
		{
			this.needRefreshSelectableItems = true;
			this.Refresh();
		}

		//誘導がスタートしたときの位置へ移動
		if (this.state == eCOMPOSITSTATE.MaterialSelecting)
		{
			var targetIndex = compositionModel.GetMaterialItemCount() - 1;
			if (targetIndex > 0)
			{
				var objectIndex = this.compositionModel.GetMaterialItemAt(targetIndex); //配列の長さと要素示すために使う変数は違う
				MoveLastMaterialItemPosition(objectIndex.characterItem.Id);
			}
		}
		ShowNoticeLabel(prevLength, this.compositionModel.GetMaterialItemCount());
	}

	/// <summary>
	/// Candidates are all model items except the base and current materials, removed with Except
	/// under CompositionItem's default equality. An item qualifies only when its rarity is in the
	/// player's saved rarity setting and it is unequipped, not a special sell item, at level 1 and
	/// not locked.
	/// </summary>
	private List<CompositionItem> GetRecommendedItems()
	{
		var baseItem = compositionModel.GetBaseItem();
		List<CompositionItem> materials = compositionModel.GetMaterialItems();
		materials.Add (baseItem);
		// ソート後の抜き取りたいrarityだけ先に取得したいから、差分取得を開放
		IEnumerable<CompositionItem> currentList = compositionModel.ItemList.Except(materials);

		int playerRaritySetting = WebAPIManager.GetInstance().UserInfo.CompositionRaritySetting;

		// リコメンドする
		List<CompositionItem> recommendedList = new List<CompositionItem>();
		foreach (var item in currentList)
		{
			var info = item.characterItem;

			// rarityチェック
			bool isTargetRarity = Composition2RecommendedSettingPanel.ContainsRaritySetting(playerRaritySetting, item.itemMaster.rarity);
			bool isEquipped = info.IsMainSlotItem() || info.IsSubSlotItem();
			bool isSpecialSellItem = info.IsSpecialSellItem();
			bool isNotEnchant = info.Level == 1;
			bool isLocked = info.Locked;
			if (isTargetRarity && !isEquipped && !isSpecialSellItem && isNotEnchant && !isLocked)
			{
				recommendedList.Add(item);
			}
		}
		return recommendedList;
	}
	/// <summary>
	/// Orders items with the base's attach point first, then by lower cost, then by lower id. For
	/// example, with a head-slot base, a head item costing 500 sorts before a glove costing 100;
	/// two head items costing 100 and 500 sort cheaper first; with equal cost, id 12 comes before
	/// id 30. The base is read without a null check, so this depends on the recommend button being
	/// disabled while no base is set.
	/// </summary>
	private void RecommendedSort(CompositionItem[] items)
	{
		var baseAttachPoint = compositionModel.GetBaseItem().itemMaster.attachPoint;
		Array.Sort(items, delegate(CompositionItem a, CompositionItem b)
		{
			var nbase = a.itemMaster;
			var ntarget = b.itemMaster;

			//装備箇所比較
			if (nbase.attachPoint == baseAttachPoint && ntarget.attachPoint != baseAttachPoint)
			{
				return -1;
			}
			if (nbase.attachPoint != baseAttachPoint && ntarget.attachPoint == baseAttachPoint)
			{
				return 1;
			}

			//価格比較
			if (nbase.cost < ntarget.cost)
			{
				return -1;
			}
			if (nbase.cost > ntarget.cost)
			{
				return 1;
			}

			//アイテムID比較(古い順)
			return a.characterItem.Id - b.characterItem.Id;
		});
	}
	#endregion

	/// <summary>
	/// The notice appears only when a recommend pass added nothing and the material list is not
	/// already at MaterialItemLimit. The label shown matches the current screen.
	/// </summary>
	private void ShowNoticeLabel(int prevLength, int afterLength)
	{
		if (prevLength != afterLength)
		{
			return;
		}

		if (prevLength == CompositionModel.MaterialItemLimit)
		{
			// 増えることがないので表示しちゃいけない
			return;
		}

		if (this.state == eCOMPOSITSTATE.PreSelect)
		{
			this.notMaterialLabel1.Show();
		}
		else if (this.state == eCOMPOSITSTATE.MaterialSelecting)
		{
			this.notMaterialLabel2.Show();
		}
	}

	/// <summary>
	/// The button is active only when a base exists and the material count is below the limit.
	/// Disabling the collider blocks taps, and SetState shows the matching look; the local named
	/// state is unrelated to the state field.
	/// </summary>
	private void UpdateRecommendedButtonState(UIButton button)
	{
		// 素材が上限数になるか、
		// ベースがまだ選択されていない時には
		// アドバイス機能無効

		CompositionItem baseItem = this.compositionModel.GetBaseItem();
		bool enable = ( baseItem != null && 
		                ! (compositionModel.GetMaterialItemCount() == CompositionModel.MaterialItemLimit));
		button.collider.enabled = enable;
		UIButtonColor.State state = (enable ? UIButtonColor.State.Normal : UIButtonColor.State.Disabled);
		button.SetState(state, true);
	}
}

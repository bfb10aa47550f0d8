/// <summary>
/// 見た目用ロッカールームのHUDクラス
/// </summary>
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Solleren.IteratorTasks;
using System;
using Solleren.Eagle.Network;

/// <summary>
/// Drives a locker screen where the selected character's visual equipment is previewed on an avatar
/// and changed. Awake loads the header and chat UI, creates the avatar, and parses the web API
/// manager's equipment record into the static equipmentInfo. Picking a body part moves the screen
/// from Top to MainSelecting. That state fetches the character's inventory for that attach point,
/// keeps items of the character's gender, sorts them and shows them as paged item cards. Tapping a
/// card equips or unequips it and rebuilds the avatar, or only its golf club. When the screen is
/// destroyed outside application quit, the edited equipment is registered if any slot Id differs
/// from the web manager's record.
/// </summary>
public class VisualLockerHUD : Eagle.UI.UIBehaviour
{
    /// <summary>
    /// Starting values used by the field initializers below, so a new screen opens at Top with no
    /// body part selected.
    /// </summary>
    public static readonly eLOCKERSTATE initialLockerState = eLOCKERSTATE.Top;
    public static readonly ATTACH_POINT initalAttachPoint = ATTACH_POINT.NONE;

    /// <summary>
    /// Top hides the item list; MainSelecting shows the list for attachPoint and makes LateUpdate
    /// track the pager.
    /// </summary>
    private eLOCKERSTATE lockerState = initialLockerState;
    private ATTACH_POINT attachPoint = initalAttachPoint;
    public ATTACH_POINT AttachPoint { get { return attachPoint; } }

    private List<CharacterItemInfo> selectableItems;
    /// <summary>
    /// Static, so it is shared by every instance and read by the static IndexOfMainSlotItem. Most
    /// methods dereference it and expect ReadCharacterEquipmentInfo to have filled it.
    /// </summary>
    private static CharacterEquipmentInfo equipmentInfo = null;
    public CharacterEquipmentInfo EquipmentInfo { get { return equipmentInfo; } }

    /// <summary>
    /// Pages are 1-based; both stay -1 until SetSelectableItems sets them after the first inventory
    /// response.
    /// </summary>
    private int maxPage = -1;
    private int nowPage = -1;
    #region UIオブジェクト
    private bool initialized = false;

    [SerializeField]
    private VisualLockerMainMenuPanel mainMenuPanel;
    [SerializeField]
    private VisualLockerGetundressedPanel getundressPanel;
    [SerializeField]
    private LockerStatusRoot statusRoot;
    [SerializeField]
    private LockerSelectableItemListRoot selectableItemListRoot;
    [SerializeField]
    private ItemSortButton itemSortButton;
    [SerializeField]
    private GameObject locerRoomAvatarPrefab;

    private AvatarModel avatarModel;

    #region 表示領域
    [SerializeField]
    private UIPanel selectableItemListPanel;
    [SerializeField]
    private UIScrollView selectableItemListDraggablePanel;
    #endregion
    #endregion

    /// <summary>
    /// Set by OnApplicationQuit so OnDestroy can tell a quit from a normal scene change.
    /// </summary>
    private bool isApplicationQuit = false;

    #region Unity Event Callback
    void Awake()
    {
        // Both UIs are parented under the UICamera found among this object's children.
        var uiCamera = this.transform.GetComponentInChildren<UICamera>();
        LoadChildUI(uiCamera.transform, "UIs/HeaderUI/Header UI");

        LoadChildUI(uiCamera.transform, GuildChatUI.chatUIPath);

        selectableItems = new List<CharacterItemInfo>();
        // A sort change re-runs Refresh, which re-requests the inventory and re-sorts it.
        itemSortButton.onSelectSort += this.ToNextSortType;

        // The prefab instance stays separate from this HUD; only its AvatarModel child is kept.
        this.avatarModel = (Instantiate(locerRoomAvatarPrefab) as GameObject).GetComponentInChildren<AvatarModel>();

        // Must run after avatarModel is assigned, because it sets the avatar's gender and starts
        // avatar generation.
        this.ReadCharacterEquipmentInfo();
    }

    void Start()
    {
        this.Refresh();
    }

    void OnApplicationQuit()
    {
        this.isApplicationQuit = true;
    }

    void OnDestroy()
    {
        // On quit nothing is registered, even if the equipment was changed.
        if (this.isApplicationQuit)
        {
            return;
        }

        // Registration happens only when IsChangeEquipment finds at least one differing item Id.
        if (this.IsChangeEquipment())
        {
            CharacterEquipmentInfo.RegisterEquipmentInfo(equipmentInfo);
        }
    }

    private void LateUpdate()
    {
        switch (lockerState)
        {
            case eLOCKERSTATE.Top:
                break;
            case eLOCKERSTATE.MainSelecting:
                // The page comes from the clip region's horizontal centre. With width 600 and pos
                // 900, (900 - 300) / 600 = 1, giving page 2. With pos 0, (0 - 300) / 600 = -0.5
                // truncates to 0, giving page 1.
                float width = selectableItemListPanel.baseClipRegion.z;
                float pos = selectableItemListPanel.clipOffset.x + selectableItemListPanel.baseClipRegion.x;
                var newpage = 1 + (int)((pos - width / 2) / width);
                if (nowPage != newpage) {
                    nowPage = newpage;
                    // Clamps the page into 1..maxPage before updating the pager label.
                    if (nowPage <= 0) nowPage = 1;
                    if (nowPage > maxPage) nowPage = maxPage;
                    selectableItemListRoot.SetItemListPanelPager(nowPage, maxPage);
                }
                break;
        }
    }

    #endregion

    #region API
    // 属性から取得できる
    private void GetInventory(ATTACH_POINT attachPoint)
    {
        var api = WebAPIManager.GetInstance();
        var webAPI = api.WebAPI;


        // The attach point is sent as its int value with the selected character's Id.
        var task = webAPI.Interface.ListEquipmentByAttachPointAsync(api.UserInfo.SelectedCharacterId, (int)attachPoint)
        .OnComplete(t =>
        {
            // Only a completed task updates the list; otherwise the current cards stay as they
            // are.
            if (t.IsCompleted)
            {
                var gender = api.CharacterInfo.Gender;
                // Items whose data gender is 0 are kept along with those matching the character's
                // gender.
                var results = t.Result.CharacterItems
                    .Where(i => i.GetItemData().gender == gender || i.GetItemData().gender == 0).ToList(); // 選択中キャラの性別タイプのみ取得
                this.SetSelectableItems(results);
            }
        });
        // The callback calls GetInventory again with the same attach point.
        webAPI.StartTask(task, () => { this.GetInventory(attachPoint); }, true);
    }

    #endregion

    #region Private Method
    // 装備情報を読み込む。
    private void ReadCharacterEquipmentInfo()
    {
        var equipInfo = WebAPIManager.GetInstance().CharacterEquipmentInfo;
        // With no record available, the static equipmentInfo keeps whatever it already held, and
        // no avatar is generated here.
        if (equipInfo == null)
        {
            return;
        }

        // Built from the web manager's record through its string form. IsChangeEquipment later
        // compares this object with that record by item Ids.
        equipmentInfo = CharacterEquipmentInfo.Parse(equipInfo.ToString());
        avatarModel.Gender = (GENDER)WebAPIManager.GetInstance().CharacterInfo.Gender;
        avatarModel.IsDefaultGolfClub = true;
        // Refresh runs after generation, when IsAvatarGenerated lets it load the item icons.
        this.GenerateAvatar(this.Refresh);
    }

    private void SetCharacterMp(CharacterEquipmentInfo equipmentInfo)
    {
        // Writes the Mp derived from the given equipment into the shared character info.
        var calc = new EquipmentAttributeCalculator();
        calc.UpdateAttributes(equipmentInfo);
        var equipedMp = calc.Mp;
        var characterInfo = WebAPIManager.GetInstance().CharacterInfo;
        characterInfo.Mp = equipedMp;
    }

    private bool IsChangeEquipment()
    {
        var defaultInfo = WebAPIManager.GetInstance().CharacterEquipmentInfo;

        // Every ATTACH_POINT value except NONE is checked, and the method returns true at the
        // first difference. A null item counts as Id 0, so a slot emptied here (0) against the
        // record's Id 5 counts as changed.
        var enumValues = Enum.GetValues(typeof(ATTACH_POINT));
        foreach (int value in enumValues)
        {
            var enumValue = (ATTACH_POINT)value;
            if (enumValue == ATTACH_POINT.NONE)
            {
                continue;
            }

            var defultItemId = defaultInfo.GetAttachPointInfo(enumValue).VisualCharacterItem != null ? defaultInfo.GetAttachPointInfo(enumValue).VisualCharacterItem.Id : 0;
            var nowItemId = equipmentInfo.GetAttachPointInfo(enumValue).VisualCharacterItem != null ? equipmentInfo.GetAttachPointInfo(enumValue).VisualCharacterItem.Id : 0;
            if (defultItemId != nowItemId)
            {
                return true;
            }

            // Also compares the first 10 sub-items of each slot, so each slot must hold at least
            // 10 entries in both objects.
            for (int i = 0; i < 10; i++)
            {

                defultItemId = defaultInfo.GetAttachPointInfo(enumValue).SubCharacterItems[i] != null ? defaultInfo.GetAttachPointInfo(enumValue).SubCharacterItems[i].Id : 0;
                nowItemId = equipmentInfo.GetAttachPointInfo(enumValue).SubCharacterItems[i] != null ? equipmentInfo.GetAttachPointInfo(enumValue).SubCharacterItems[i].Id : 0;
                if (defultItemId != nowItemId)
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Returns 0 when the item is the visual item at that point, and -1 otherwise. It also returns
    /// -1 for an empty slot or any attach point not listed, such as NONE.
    /// </summary>
    public static int IndexOfMainSlotItem(CharacterItemInfo item, ATTACH_POINT attachPoint)
    {
        switch (attachPoint)
        {
            case ATTACH_POINT.HEAD:
                if (equipmentInfo.Head.VisualCharacterItem == null) return -1;
                return equipmentInfo.Head.VisualCharacterItem.Id == item.Id ? 0 : -1;
            case ATTACH_POINT.UPPER_BODY:
                if (equipmentInfo.UpperBody.VisualCharacterItem == null) return -1;
                return equipmentInfo.UpperBody.VisualCharacterItem.Id == item.Id ? 0 : -1;
            case ATTACH_POINT.LOWER_BODY:
                if (equipmentInfo.LowerBody.VisualCharacterItem == null) return -1;
                return equipmentInfo.LowerBody.VisualCharacterItem.Id == item.Id ? 0 : -1;
            case ATTACH_POINT.HANDS:
                if (equipmentInfo.Hands.VisualCharacterItem == null) return -1;
                return equipmentInfo.Hands.VisualCharacterItem.Id == item.Id ? 0 : -1;
            case ATTACH_POINT.FEET:
                if (equipmentInfo.Feet.VisualCharacterItem == null) return -1;
                return equipmentInfo.Feet.VisualCharacterItem.Id == item.Id ? 0 : -1;
            case ATTACH_POINT.CLUB:
                if (equipmentInfo.Club.VisualCharacterItem == null) return -1;
                return equipmentInfo.Club.VisualCharacterItem.Id == item.Id ? 0 : -1;
            case ATTACH_POINT.ACCESSORY:
                if (equipmentInfo.Accessory.VisualCharacterItem == null) return -1;
                return equipmentInfo.Accessory.VisualCharacterItem.Id == item.Id ? 0 : -1;
        }
        return -1;
    }

    private void SortItems(List<CharacterItemInfo> responseItems, out List<CharacterItemInfo> displayItems)
    {
        // The order comes from the sort type currently selected on itemSortButton.
        displayItems = CharacterItemInfo.Sort(responseItems, itemSortButton.SelectType);
    }

    private void SetSelectableItems(List<CharacterItemInfo> results)
    {
        // The results are copied into selectableItems before sorting, so the list keeps the
        // unsorted response.
        selectableItems.Clear();
        foreach (var result in results)
        {
            selectableItems.Add(result);
        }

        List<CharacterItemInfo> displayItems;
        SortItems(selectableItems, out displayItems);

        selectableItemListRoot.RemoveAllItemCard();
        foreach (var displayItem in displayItems)
        {
            selectableItemListRoot.AddItemCard(displayItem);
        }

        // Pager
        nowPage = 1;
        // One page per active card root; an empty inventory gives 0, which is raised to 1 so the
        // pager reads 1/1.
        maxPage = selectableItemListRoot.CountOfActiveItemCardRoot();
        if (maxPage == 0) maxPage = 1;
        selectableItemListRoot.SetItemListPanelPager(nowPage, maxPage);

        selectableItemListRoot.Show();
    }

    private void SetViewPartsByState()
    {
        // The main menu always reflects the current attach point and equipment; the undress button
        // sprite follows the state.
        mainMenuPanel.SetItemChange(this.attachPoint, true);
        mainMenuPanel.SetBgMode();
        mainMenuPanel.SetMainMenuPanel(equipmentInfo, true);
        getundressPanel.SetGetundressedButtonSprite(this.lockerState);
        // Only Top hides the list here; in MainSelecting, SetSelectableItems shows it once the
        // inventory arrives.
        if (lockerState == eLOCKERSTATE.Top)
        {
            selectableItemListRoot.Hide();
        }
    }


    private void GenerateAvatar(Action onGenerated = null)
    {
        this.avatarModel.GenerateAvatar(equipmentInfo, onGenerated, false);
        // The pose message is sent right after the generation request, not in its callback.
        this.avatarModel.SendMessage("SetMotionLockerPose");
    }

    private void ChangeGolfClub(Action onChanged = null)
    {
        // Before the avatar exists this returns without loading, and onChanged is then never
        // called.
        if (!this.avatarModel.IsAvatarGenerated)
        {
            return;
        }

        var activeGolfClubPath = equipmentInfo.GetGolfClubPrefabPath(this.avatarModel.Gender);
        this.avatarModel.LoadGolfClub(activeGolfClubPath, onChanged);
    }

    private void Refresh()
    {
        // Item icons are loaded only once the avatar exists; the LoadItems callback also closes
        // the loading screen if it is still open.
        if (avatarModel.IsAvatarGenerated && !initialized)
        {
            CharacterItemInfo.LoadItems(items =>
            {
                ImageLoader.LoadItemIcons(items.FindAll(item => item.IsEquipment()));
                //狼対策
                if (Eagle.SceneSelector.NowLoading())
                {
                    Eagle.SceneSelector.CloseNowLoading();
                }
            });   // 画像取得
        }
        this.SetViewPartsByState();
        // Every Refresh outside Top re-requests the inventory for attachPoint.
        if (lockerState != eLOCKERSTATE.Top)
        {
            GetInventory(attachPoint);
        }
    }

    /// <summary>
    /// Sets the visual item and then refreshes right away. A club change only reloads the golf
    /// club, while any other part regenerates the whole avatar.
    /// </summary>
    private void Attach(ATTACH_POINT attachPoint, CharacterItemInfo item)
    {
        switch (attachPoint)
        {
            case ATTACH_POINT.HEAD:
                equipmentInfo.Head.VisualCharacterItem = item;
                break;
            case ATTACH_POINT.UPPER_BODY:
                equipmentInfo.UpperBody.VisualCharacterItem = item;
                break;
            case ATTACH_POINT.LOWER_BODY:
                equipmentInfo.LowerBody.VisualCharacterItem = item;
                break;
            case ATTACH_POINT.HANDS:
                equipmentInfo.Hands.VisualCharacterItem = item;
                break;
            case ATTACH_POINT.FEET:
                equipmentInfo.Feet.VisualCharacterItem = item;
                break;
            case ATTACH_POINT.CLUB:
                equipmentInfo.Club.VisualCharacterItem = item;
                break;
            case ATTACH_POINT.ACCESSORY:
                equipmentInfo.Accessory.VisualCharacterItem = item;
                break;
        }

        this.Refresh();
        if (attachPoint == ATTACH_POINT.CLUB)
        {
            this.ChangeGolfClub();
        }
        else
        {
            this.GenerateAvatar();
        }
    }

    private void AttachMain(ATTACH_POINT attachPoint, CharacterItemInfo item)
    {
        this.Attach(attachPoint, item);
    }

    /// <summary>
    /// Clears the slot's visual item; unlike Attach, Refresh runs only in the callback, after the
    /// avatar or club update.
    /// </summary>
    private void Detach(ATTACH_POINT attachPoint, CharacterItemInfo item)
    {
        switch (attachPoint)
        {
            case ATTACH_POINT.HEAD:
                equipmentInfo.Head.VisualCharacterItem = null;
                break;
            case ATTACH_POINT.UPPER_BODY:
                equipmentInfo.UpperBody.VisualCharacterItem = null;
                break;
            case ATTACH_POINT.LOWER_BODY:
                equipmentInfo.LowerBody.VisualCharacterItem = null;
                break;
            case ATTACH_POINT.HANDS:
                equipmentInfo.Hands.VisualCharacterItem = null;
                break;
            case ATTACH_POINT.FEET:
                equipmentInfo.Feet.VisualCharacterItem = null;
                break;
            case ATTACH_POINT.CLUB:
                equipmentInfo.Club.VisualCharacterItem = null;
                break;
            case ATTACH_POINT.ACCESSORY:
                equipmentInfo.Accessory.VisualCharacterItem = null;
                break;
        }

        if (attachPoint == ATTACH_POINT.CLUB)
        {
            this.ChangeGolfClub(() =>
            {
                this.Refresh();
            });
        }
        else
        {
            this.GenerateAvatar(() =>
            {
                this.Refresh();
            });
        }
    }

    private void DetachMain(ATTACH_POINT attachPoint)
    {
        this.Detach(attachPoint, null);
    }

    /// <summary>
    /// Only clears the seven visual slots; the caller must regenerate the avatar.
    /// </summary>
    private void DetachAll()
    {
        equipmentInfo.Head.VisualCharacterItem = null;
        equipmentInfo.UpperBody.VisualCharacterItem = null;
        equipmentInfo.LowerBody.VisualCharacterItem = null;
        equipmentInfo.Hands.VisualCharacterItem = null;
        equipmentInfo.Feet.VisualCharacterItem = null;
        equipmentInfo.Club.VisualCharacterItem = null;
        equipmentInfo.Accessory.VisualCharacterItem = null;
    }

    #region 画面状態の変更
    private void ToNextState(eLOCKERSTATE nextLockerState)
    {
        // Refresh runs even when the state is unchanged, so re-entering MainSelecting re-fetches
        // the inventory.
        if (lockerState != nextLockerState)
        {
            lockerState = nextLockerState;
        }
        this.Refresh();
    }
    #endregion

    #region ボタンイベント
    // ロッカーのパーツタップ
    public void OnMainMenuPartsClicked(GameObject sender)
    {
        var prevAttachPoint = attachPoint;
        // The sender's GameObject name selects the part; an unknown name leaves attachPoint
        // unchanged.
        switch (sender.name)
        {
            case "HEAD":
                attachPoint = ATTACH_POINT.HEAD;
                break;
            case "UPPER_BODY":
                attachPoint = ATTACH_POINT.UPPER_BODY;
                break;
            case "LOWER_BODY":
                attachPoint = ATTACH_POINT.LOWER_BODY;
                break;
            case "HANDS":
                attachPoint = ATTACH_POINT.HANDS;
                break;
            case "FEET":
                attachPoint = ATTACH_POINT.FEET;
                break;
            case "CLUB":
                attachPoint = ATTACH_POINT.CLUB;
                break;
            case "ACCESSORY":
                attachPoint = ATTACH_POINT.ACCESSORY;
                break;
        }

        // Tapping the open part a second time acts as a toggle and returns to Top.
        if (lockerState == eLOCKERSTATE.MainSelecting && prevAttachPoint == attachPoint)
        {
            this.ToTop();
            return;
        }

        // The scroll position is reset before the list for the new part is requested.
        selectableItemListDraggablePanel.ResetPosition();
        this.ToMainSelecting();
    }

    public void OnGetUndressButtonClicked(GameObject sender)
    {
        // Runs only on Yes. At Top every slot is cleared; in MainSelecting nothing is cleared, but
        // the avatar is still regenerated and refreshed.
        Action onUndressed = () =>
        {
            if (lockerState == eLOCKERSTATE.Top)
            {
                DetachAll();
            }
            this.GenerateAvatar(() =>
            {
                this.Refresh();
            });
        };

        // 確認ダイアログ
        var uiCamera = this.transform.GetComponentInChildren<UICamera>();
        var dialog = YesNoDialogPanel.CreateDialog(uiCamera.transform,
                                                   TextManager.GetString("LOCKER_UNDRESS_DIALOG_MESSAGE"),
                                                   TextManager.GetString("LOCKER_UNDRESS_DIALOG_TITLE"),
                                                   YesNoDialogPanel.DIALOG_TYPE.YES_NO);
        dialog.onYesClick += onUndressed;
    }

    // トップへ
    public void ToTop()
    {
        // The part is cleared before the state change so that Refresh draws no part as selected.
        attachPoint = ATTACH_POINT.NONE;
        ToNextState(eLOCKERSTATE.Top);
    }

    public void ToMainSelecting()
    {
        ToNextState(eLOCKERSTATE.MainSelecting);
    }

    private void ToNextSortType(CharacterItemInfo.SortType type)
    {
        // The type argument is not read here. The new order comes from itemSortButton.SelectType
        // when Refresh re-requests the inventory.
        this.Refresh();
        selectableItemListDraggablePanel.ResetPosition();
    }

    // 所持アイテム選択のキャンセルボタン
    public void OnClickCloseSelectableItemList()
    {
        ToTop();
    }

    public enum EquipResult
    {
        OK,
        NotEnoughCost,
        NotEnoughSlot
    }

    /// <summary>
    /// Returns OK for every item, so the other EquipResult values never come from this method.
    /// </summary>
    public EquipResult CanEquip(CharacterItemInfo item)
    {
        return EquipResult.OK;
    }

    // 所持アイテムカード選択
    public void OnClickSelectableItemCard(CharacterItemInfo item)
    {
        // Cards whose item data attach point differs from the open part are ignored.
        if ((int)attachPoint != item.GetItemData().attachPoint) return;

        if (lockerState == eLOCKERSTATE.MainSelecting)
        {
            var mainslotIndex = IndexOfMainSlotItem(item, attachPoint);
            // Tapping the item already equipped unequips it; this Refresh runs besides the one
            // that Detach schedules.
            if (mainslotIndex == 0)
            {
                DetachMain(attachPoint);
                this.Refresh();
                return;
            }

            var result = CanEquip(item);
            if (result == EquipResult.OK)
            {
                AttachMain(attachPoint, item);
            }
        }
    }
    #endregion

    // 共通
    public void OnPressReturnButton()
    {
        // In MainSelecting, Return goes back to Top; otherwise it leaves for the main menu.
        if (lockerState == eLOCKERSTATE.MainSelecting)
        {
            ToTop();
        }
        else
        {
            Eagle.SceneSelector.LoadMainMenu();
        }
    }
    #endregion

    #region 定数定義
    /// <summary>
    /// Byte-backed; Top is the default and matches initialLockerState.
    /// </summary>
    public enum eLOCKERSTATE : byte
    {
        Top,
        MainSelecting,
    }
    #endregion
}

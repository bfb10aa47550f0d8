/*
 * Drives a character locker screen where the player puts items into one main slot and several sub
 * slots per attach point, under an equipment cost limit, while a 3D avatar previews the result.
 * Awake loads the header and chat UI, spawns the avatar and copies the server's equipment into two
 * static objects: a working copy that Attach and Detach edit, and a baseline kept for status
 * comparisons. Every state change or edit funnels into Refresh, which recomputes the cost, redraws
 * the panels through SetViewPartsByState and, outside Top, fetches the inventory for the current
 * attach point, then filters and sorts it into item cards. Clicks pass tutorial FSM state checks
 * first. OnDestroy registers the working copy when it differs from the server's copy.
 */
using UnityEngine;
using static WebAPI;
using Solleren.IteratorTasks;
using Solleren.Eagle.Network;
using HutongGames.PlayMaker;
using System;
using System.Collections.Generic; 
using System.Linq;

/// <summary>
/// Several helpers below are static and read the static equipmentInfo, so they only give meaningful
/// answers after an instance has run ReadCharacterEquipmentInfo.
/// </summary>
public class NewLockerHUD : Eagle.UI.UIBehaviour
{
    /// <summary>
    /// Screen modes: Top shows the equipped overview with no inventory list, while the two
    /// selecting states show the inventory for attachPoint and fill either the main slot or the sub
    /// slots.
    /// </summary>
    public enum eLOCKERSTATE : byte
    {
        Top,
        MainSelecting,
        SubSelecting
    }

    /// <summary>
    /// How the status area is drawn; OnStatusSwitchButtonClicked flips between Bartype and
    /// Information, and None is what the selecting states pass to the status root.
    /// </summary>
    public enum eSTATUDISPLAYTYPE : byte
    {
        None,
        Bartype,
        Information
    }

    /// <summary>
    /// Which kind of slot the next selection fills; it decides whether a part click opens
    /// ToMainSelecting or ToSubSelecting, and it switches the main menu panel's background.
    /// </summary>
    public enum eEQUIPMODE : byte
    {
        Main,
        Sub
    }

    /// <summary>
    /// Outcome of CanEquip; OnClickSelectableItemCard shows the cost-over panel for NotEnoughCost
    /// and ignores NotEnoughSlot without any message.
    /// </summary>
    public enum EquipResult
    {
        OK,
        NotEnoughCost,
        NotEnoughSlot
    }

    [SerializeField]
    private LockerMainMenuPanel mainMenuPanel;
    [SerializeField]
    private LockerSubSlotPanel subSlotPanel;
    [SerializeField]
    private LockerGetundressedPanel getundressPanel;
    [SerializeField]
    private LockerStatusRoot statusRoot;
    [SerializeField]
    private LockerSelectableItemListRoot selectableItemListRoot;
    [SerializeField]
    private LockerStatusWindowPanel statusWindowPanel;
    [SerializeField]
    private LockerCostOverPanel costOverPanel;
    [SerializeField]
    private ItemSortButton itemSortButton;
    [SerializeField]
    private GameObject tutorialPowerParamEffectRoot;

    /// <summary>
    /// Instantiated once in Awake; the AvatarModel found under it renders the preview and must
    /// exist before ReadCharacterEquipmentInfo sets its gender and builds it.
    /// </summary>
    [SerializeField]
    private GameObject locerRoomAvatarPrefab;
    private AvatarModel avatarModel;

    [SerializeField]
    private UIPanel selectableItemListPanel;
    [SerializeField]
    private UIScrollView selectableItemListDraggablePanel;

    private HeaderUI headerUI;

    [SerializeField]
    private Transform ui2dCamera;

    /// <summary>
    /// Starting values for the state fields below; ToTop puts attachPoint and lockerState back to
    /// NONE and Top, matching these.
    /// </summary>
    public static readonly eLOCKERSTATE initialLockerState = eLOCKERSTATE.Top;
    public static readonly eEQUIPMODE initialEquipMode = eEQUIPMODE.Main;
    public static readonly ATTACH_POINT initalAttachPoint = ATTACH_POINT.NONE;
    public static readonly eSTATUDISPLAYTYPE initialStatusDisplayType = eSTATUDISPLAYTYPE.Bartype;

    eLOCKERSTATE lockerState = initialLockerState;
    eEQUIPMODE equipMode = initialEquipMode;
    /// <summary>
    /// NONE while on Top; set from the clicked part's GameObject name in OnMainMenuPartsClicked and
    /// used by every slot lookup, inventory request and cost check.
    /// </summary>
    ATTACH_POINT attachPoint = initalAttachPoint;
    public ATTACH_POINT AttachPoint
    {
        get { return attachPoint; }
    }

    eSTATUDISPLAYTYPE statusDisplayType = initialStatusDisplayType;

    /// <summary>
    /// Inventory after slot filtering but before sorting; cleared and rebuilt on every
    /// SetSelectableItems call.
    /// </summary>
    List<CharacterItemInfo> selectableItems;

    /// <summary>
    /// Working equipment that Attach and Detach edit in place. Being static, it is shared with the
    /// static lookup helpers and keeps its value beyond this component until the next
    /// ReadCharacterEquipmentInfo replaces it.
    /// </summary>
    static CharacterEquipmentInfo equipmentInfo;

    /// <summary>
    /// Baseline parsed from the same server response as equipmentInfo; nothing here edits it, so
    /// the status panels can show the difference between it and the working copy.
    /// </summary>
    static CharacterEquipmentInfo oldEquipmentInfo;

    public CharacterEquipmentInfo EquipmentInfo
    {
        get { return equipmentInfo; }
    }

    /// <summary>
    /// Pager state for the inventory list; both stay -1 until SetSelectableItems sets them, after
    /// which LateUpdate keeps nowPage within 1..maxPage.
    /// </summary>
    int maxPage = -1;
    int nowPage = -1;

    /// <summary>
    /// nowCost is the total cost of the working equipment, recomputed at the start of each Refresh;
    /// maxCost is the character's EquipmentPoints, read once in ReadCharacterEquipmentInfo.
    /// </summary>
    int nowCost;
    int maxCost;
    bool initialized;

    void Awake()
    {
        // Sets up the locker tutorial step and attaches its cover to the 2D UI camera before any
        // UI is loaded.
        TutorialManager.Instance.SetUp(TutorialStepID.Locker);
        TutorialManager.Instance.AttachCover(ui2dCamera);
        var uiRoot = GetComponentInChildren<UICamera>();
        // Header and chat UI are loaded under the first UICamera found among the children; the
        // header's return button is later handed to the tutorial FSM.
        headerUI = LoadChildUI(uiRoot.transform, "UIs/HeaderUI/Header UI").GetComponent<HeaderUI>();
        LoadChildUI(uiRoot.transform, GuildChatUI.chatUIPath);

        selectableItems = new List<CharacterItemInfo>();
        // Sort changes go through ToNextSortType, which re-fetches and redraws the list.
        itemSortButton.onSelectSort += ToNextSortType;

        // Must run before ReadCharacterEquipmentInfo, which writes the avatar's gender and starts
        // generating it.
        avatarModel = (UnityEngine.Object.Instantiate(locerRoomAvatarPrefab) as GameObject).GetComponentInChildren<AvatarModel>();

        ReadCharacterEquipmentInfo();
        // When the character's level grants sub slots but none of them holds an item yet, an NPC
        // window is opened with a fixed id.
        if (GetLevelData().HasSubSlot() && !equipmentInfo.HasSubSlotItem())
        {
            CommonNPCWindow.Open(511);
        }
    }

    void Start()
    {
        // Draws the initial Top view; the avatar callback in ReadCharacterEquipmentInfo calls
        // Refresh again once the avatar has been built.
        Refresh();

        // The FSM exists only while a tutorial is running; without it no variables are bound.
        if (TutorialManager.Instance.Fsm != null)
        {
            SetFsmVariables();
        }
    }

    void SetFsmVariables()
    {
        // Exposes this HUD, the header's return button and the power-parameter effect root to the
        // tutorial FSM under fixed variable names, so its states can point at or react to them.
        FsmVariables variables = TutorialManager.Instance.Fsm.FsmVariables;
        variables.GetFsmGameObject("hud").Value = gameObject;
        variables.GetFsmGameObject("headerMenuReturnButton").Value = headerUI.returnButton;
        variables.GetFsmGameObject("tutorialPowerParamEffectRoot").Value = tutorialPowerParamEffectRoot;
    }

    bool isApplicationQuit;
    /// <summary>
    /// Unity calls OnApplicationQuit before OnDestroy when the app shuts down, so this flag lets
    /// OnDestroy skip registering equipment during shutdown.
    /// </summary>
    void OnApplicationQuit()
    {
        isApplicationQuit = true;
    }

    void OnDestroy()
    {
        // OnDestroy内ではScene変更できないので、OnDestroyでセーブはバグの元
        if (isApplicationQuit == false)
        {
            // Registration only happens when IsChangeEquipment finds a differing item id, so
            // leaving the locker without edits sends nothing.
            if (IsChangeEquipment())
            {
                CharacterEquipmentInfo.RegisterEquipmentInfo(equipmentInfo);
            }
        }
    }

    void LateUpdate()
    {
        // Only the inventory list has a pager, so Top does no per-frame work here.
        switch (lockerState)
        {
            case eLOCKERSTATE.MainSelecting:
            case eLOCKERSTATE.SubSelecting:
                float pageWidth = selectableItemListPanel.baseClipRegion.z;
                float pageOffset = selectableItemListPanel.clipOffset.x + selectableItemListPanel.baseClipRegion.x;
                // Page number from the scroll position: with a clip width of 800 and an offset of
                // 1200, (1200 - 400) / 800 = 1, giving page 2; an offset of 1199 gives 0.99,
                // truncated to 0, so page 1. The int cast truncates toward zero, so an offset of 0
                // (-0.5) also gives page 1.
                var page = (1 + (int)((pageOffset - (pageWidth / 2f)) / pageWidth));
                if (nowPage != page)
                {
                    nowPage = page;
                    // Scroll overshoot can produce a page outside the list, so the value is
                    // clamped to 1..maxPage before the pager is updated.
                    if (nowPage <= 0)
                    {
                        nowPage = 1;
                    }
                    if (nowPage > maxPage)
                    {
                        nowPage = maxPage;
                    }
                    selectableItemListRoot.SetItemListPanelPager(nowPage, maxPage);
                }
                break;
        }
    }

    void GetInventory(ATTACH_POINT attachPoint)
    {
        var sync = WebAPIManager.GetInstance();
        var webAPI = sync.WebAPI;

        // Requests the selected character's items for one attach point; the completion handler
        // keeps items whose gender is the character's or 0 and rebuilds the cards from them.
        var listTask = webAPI.Interface.ListEquipmentByAttachPointAsync(sync.UserInfo.SelectedCharacterId,
            (int)attachPoint).OnComplete((t) =>
            {
                // Only a completed task carries a result; any other outcome leaves the current
                // list as it is.
                if (t.IsCompleted)
                {
                    /** ----- 異性アイテムを除外する処理 実装ここから  ----- **/
                    // キャラクターの性別取得
                    var gender = sync.CharacterInfo.Gender;

                    // キャラクター性別のアイテムと、性別が「無し＝男女兼用」のアイテムのみ抽出
                    var items = t.Result.CharacterItems.Where(i => ((i.GetItemData().gender == gender) || (i.GetItemData().gender == 0))).ToList();
                    /** ----- 異性アイテムを除外する処理 実装ここまで ----- **/
                    
                    SetSelectableItems(items);
                }
            });

        // StartTask receives a callback that issues the same request again for this attach point,
        // and resetSleepTime is passed as true.
        webAPI.StartTask(listTask, () =>
        {
            GetInventory(attachPoint);
        }, resetSleepTime: true);
    }

    void ReadCharacterEquipmentInfo()
    {
        var response = WebAPIManager.GetInstance().CharacterEquipmentInfo;
        // Without a cached equipment response the method returns before touching the static
        // copies, maxCost or the avatar.
        if (response == null)
        {
            return;
        }
        // Both copies come from the response's string form; Attach and Detach only change
        // equipmentInfo, leaving oldEquipmentInfo as the comparison baseline.
        equipmentInfo = CharacterEquipmentInfo.Parse(response.ToString());
        oldEquipmentInfo = CharacterEquipmentInfo.Parse(response.ToString());
        maxCost = WebAPIManager.GetInstance().CharacterInfo.EquipmentPoints;

        // Gender is set before GenerateAvatar so the generated model, and later the club prefab
        // path from GetGolfClubPrefabPath, use it.
        avatarModel.Gender = (GENDER)WebAPIManager.GetInstance().CharacterInfo.Gender;
        avatarModel.IsDefaultGolfClub = true;

        // Refresh runs again once the avatar exists, which is what lets the first-load branch in
        // Refresh start item loading.
        GenerateAvatar(() =>
        {
            Refresh();
        });
    }

    /// <summary>
    /// キャラクター装備情報(CharacterEquipmentInfo型)を元にどれだけMPを使っているかの計算をして、
    /// WebAPIManagerにあるCharacterInfoを更新する
    /// </summary>
    void SetCharacterMp(CharacterEquipmentInfo equipmentInfo)
    {
        // A fresh calculator derives Mp from the given equipment alone, and the result overwrites
        // the value in the shared CharacterInfo.
        EquipmentAttributeCalculator calculator = new EquipmentAttributeCalculator();
        calculator.UpdateAttributes(equipmentInfo);
        int mp = calculator.Mp;
        WebAPIManager.GetInstance().CharacterInfo.Mp = mp;
    }

    /// <summary>
    /// Compares the working copy with the equipment stored in WebAPIManager, not with
    /// oldEquipmentInfo, for each attach point except NONE. Empty slots count as id 0, so an item
    /// on one side and an empty slot on the other differ; the first difference returns true.
    /// </summary>
    bool IsChangeEquipment()
    {
        var oldEquipment = WebAPIManager.GetInstance().CharacterEquipmentInfo;
        foreach (int num in Enum.GetValues(typeof(ATTACH_POINT)))
        {
            var info = (ATTACH_POINT)num;
            if (info == ATTACH_POINT.NONE)
            {
                continue;
            }

            var oldId = oldEquipment.GetAttachPointInfo(info).MainCharacterItem != null ? oldEquipment.GetAttachPointInfo(info).MainCharacterItem.Id : 0;
            var newId = equipmentInfo.GetAttachPointInfo(info).MainCharacterItem != null ? equipmentInfo.GetAttachPointInfo(info).MainCharacterItem.Id : 0;
            if (oldId != newId)
            {
                return true;
            }

            // Sub slots are compared by position for indices 0 through 9, so the same items in a
            // different order also count as a change.
            for (int i = 0; i < 10; ++i)
            {
                oldId = oldEquipment.GetAttachPointInfo(info).SubCharacterItems[i] != null ? oldEquipment.GetAttachPointInfo(info).SubCharacterItems[i].Id : 0;
                newId = equipmentInfo.GetAttachPointInfo(info).SubCharacterItems[i] != null ? equipmentInfo.GetAttachPointInfo(info).SubCharacterItems[i].Id : 0;
                if (oldId != newId)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Sub slot capacity comes from the level table row for the character's current level; NONE and
    /// any attach point not listed give 0, and CanEquip compares filled slots against this.
    /// </summary>
    public static int CanEquipSubslotCount(ATTACH_POINT attachPoint)
    {
        var levelData = GetLevelData();
        int count = 0;
        switch (attachPoint)
        {
            case ATTACH_POINT.HEAD:
                count = levelData.head_subslot_count;
                break;
            case ATTACH_POINT.UPPER_BODY:
                count = levelData.upper_body_subslot_count;
                break;
            case ATTACH_POINT.LOWER_BODY:
                count = levelData.lower_body_subslot_count;
                break;
            case ATTACH_POINT.HANDS:
                count = levelData.hands_subslot_count;
                break;
            case ATTACH_POINT.FEET:
                count = levelData.feet_subslot_count;
                break;
            case ATTACH_POINT.ACCESSORY:
                count = levelData.accessory_subslot_count;
                break;
            case ATTACH_POINT.CLUB:
                count = levelData.club_subslot_count;
                break;
        }
        return count;
    }

    static LEVEL_DATA GetLevelData()
    {
        // Reads the current level from the shared CharacterInfo on each call, so the row follows
        // level changes without caching.
        var level = WebAPIManager.GetInstance().CharacterInfo.Level;
        var levelTable = MasterDataManager.Instance.Get<LevelTable>();
        var levelData = levelTable.Get(level);
        return levelData;
    }

    public static int IndexOfMainSlotItem(CharacterItemInfo item, ATTACH_POINT attachPoint)
    {
        // There is a single main slot per attach point, so 0 is the only hit; an empty slot, a
        // different id or NONE all give -1, and callers test for == 0.
        switch (attachPoint)
        {
            case ATTACH_POINT.HEAD:
                if (equipmentInfo.Head.MainCharacterItem == null) return -1;
                if (equipmentInfo.Head.MainCharacterItem.Id == item.Id) return 0;
                break;
            case ATTACH_POINT.UPPER_BODY:
                if (equipmentInfo.UpperBody.MainCharacterItem == null) return -1;
                if (equipmentInfo.UpperBody.MainCharacterItem.Id == item.Id) return 0;
                break;
            case ATTACH_POINT.LOWER_BODY:
                if (equipmentInfo.LowerBody.MainCharacterItem == null) return -1;
                if (equipmentInfo.LowerBody.MainCharacterItem.Id == item.Id) return 0;
                break;
            case ATTACH_POINT.HANDS:
                if (equipmentInfo.Hands.MainCharacterItem == null) return -1;
                if (equipmentInfo.Hands.MainCharacterItem.Id == item.Id) return 0;
                break;
            case ATTACH_POINT.FEET:
                if (equipmentInfo.Feet.MainCharacterItem == null) return -1;
                if (equipmentInfo.Feet.MainCharacterItem.Id == item.Id) return 0;
                break;
            case ATTACH_POINT.CLUB:
                if (equipmentInfo.Club.MainCharacterItem == null) return -1;
                if (equipmentInfo.Club.MainCharacterItem.Id == item.Id) return 0;
                break;
            case ATTACH_POINT.ACCESSORY:
                if (equipmentInfo.Accessory.MainCharacterItem == null) return -1;
                if (equipmentInfo.Accessory.MainCharacterItem.Id == item.Id) return 0;
                break;
        }
        return -1;
    }

    /// <summary>
    /// アイテムが、サブスロにあるか
    /// </summary>
    public static int IndexOfSubSlotItem(CharacterItemInfo item, ATTACH_POINT attachPoint)
    {

        // Returns the index of the first sub slot whose item id matches, skipping empty slots; -1
        // when nothing matches or for NONE.
        switch (attachPoint)
        {
            case ATTACH_POINT.HEAD:
                for (int i = 0; i < equipmentInfo.Head.SubCharacterItems.Count; i++)
                {
                    if (equipmentInfo.Head.SubCharacterItems[i] == null) continue;
                    if (equipmentInfo.Head.SubCharacterItems[i].Id == item.Id) return i;
                }
                break;
            case ATTACH_POINT.UPPER_BODY:
                for (int i = 0; i < equipmentInfo.UpperBody.SubCharacterItems.Count; i++)
                {
                    if (equipmentInfo.UpperBody.SubCharacterItems[i] == null) continue;
                    if (equipmentInfo.UpperBody.SubCharacterItems[i].Id == item.Id) return i;
                }
                break;
            case ATTACH_POINT.LOWER_BODY:
                for (int i = 0; i < equipmentInfo.LowerBody.SubCharacterItems.Count; i++)
                {
                    if (equipmentInfo.LowerBody.SubCharacterItems[i] == null) continue;
                    if (equipmentInfo.LowerBody.SubCharacterItems[i].Id == item.Id) return i;
                }
                break;
            case ATTACH_POINT.HANDS:
                for (int i = 0; i < equipmentInfo.Hands.SubCharacterItems.Count; i++)
                {
                    if (equipmentInfo.Hands.SubCharacterItems[i] == null) continue;
                    if (equipmentInfo.Hands.SubCharacterItems[i].Id == item.Id) return i;
                }
                break;
            case ATTACH_POINT.FEET:
                for (int i = 0; i < equipmentInfo.Feet.SubCharacterItems.Count; i++)
                {
                    if (equipmentInfo.Feet.SubCharacterItems[i] == null) continue;
                    if (equipmentInfo.Feet.SubCharacterItems[i].Id == item.Id) return i;
                }
                break;
            case ATTACH_POINT.CLUB:
                for (int i = 0; i < equipmentInfo.Club.SubCharacterItems.Count; i++)
                {
                    if (equipmentInfo.Club.SubCharacterItems[i] == null) continue;
                    if (equipmentInfo.Club.SubCharacterItems[i].Id == item.Id) return i;
                }
                break;
            case ATTACH_POINT.ACCESSORY:
                for (int i = 0; i < equipmentInfo.Accessory.SubCharacterItems.Count; i++)
                {
                    if (equipmentInfo.Accessory.SubCharacterItems[i] == null) continue;
                    if (equipmentInfo.Accessory.SubCharacterItems[i].Id == item.Id) return i;
                }
                break;
        }
        return -1;
    }

    /// <summary>
    /// 装備アイテムの数
    /// </summary>
    public static int SubSlotItemCount(ATTACH_POINT attachPoint)
    {
        // Counts filled sub slots for one attach point, so [A, null, B] gives 2; NONE gives 0.
        int count = 0;
        switch (attachPoint)
        {
            case ATTACH_POINT.HEAD:
                for (int i = 0; i < equipmentInfo.Head.SubCharacterItems.Count; i++)
                {
                    if (equipmentInfo.Head.SubCharacterItems[i] == null) continue;
                    ++count;
                }
                break;
            case ATTACH_POINT.UPPER_BODY:
                for (int i = 0; i < equipmentInfo.UpperBody.SubCharacterItems.Count; i++)
                {
                    if (equipmentInfo.UpperBody.SubCharacterItems[i] == null) continue;
                    ++count;
                }
                break;
            case ATTACH_POINT.LOWER_BODY:
                for (int i = 0; i < equipmentInfo.LowerBody.SubCharacterItems.Count; i++)
                {
                    if (equipmentInfo.LowerBody.SubCharacterItems[i] == null) continue;
                    ++count;
                }
                break;
            case ATTACH_POINT.HANDS:
                for (int i = 0; i < equipmentInfo.Hands.SubCharacterItems.Count; i++)
                {
                    if (equipmentInfo.Hands.SubCharacterItems[i] == null) continue;
                    ++count;
                }
                break;
            case ATTACH_POINT.FEET:
                for (int i = 0; i < equipmentInfo.Feet.SubCharacterItems.Count; i++)
                {
                    if (equipmentInfo.Feet.SubCharacterItems[i] == null) continue;
                    ++count;
                }
                break;
            case ATTACH_POINT.CLUB:
                for (int i = 0; i < equipmentInfo.Club.SubCharacterItems.Count; i++)
                {
                    if (equipmentInfo.Club.SubCharacterItems[i] == null) continue;
                    ++count;
                }
                break;
            case ATTACH_POINT.ACCESSORY:
                for (int i = 0; i < equipmentInfo.Accessory.SubCharacterItems.Count; i++)
                {
                    if (equipmentInfo.Accessory.SubCharacterItems[i] == null) continue;
                    ++count;
                }
                break;
        }
        return count;
    }

    void SortItems(List<CharacterItemInfo> responseItems, out List<CharacterItemInfo> displayItems)
    {
        // The order comes from the sort button's current selection, not from a parameter.
        displayItems = CharacterItemInfo.Sort(responseItems, itemSortButton.SelectType);
    }

    void SetSelectableItems(List<CharacterItemInfo> results)
    {
        selectableItems.Clear();
        foreach (CharacterItemInfo item in results)
        {
            // In main selection, items already in this attach point's sub slots are hidden; in sub
            // selection, the item in the main slot is hidden, so the list does not offer an item
            // already used by the other slot kind.
            if (lockerState == eLOCKERSTATE.MainSelecting)
            {
                if (IndexOfSubSlotItem(item, attachPoint) >= 0)
                {
                    continue;
                }
            }
            else if (lockerState == eLOCKERSTATE.SubSelecting)
            {
                if (IndexOfMainSlotItem(item, attachPoint) == 0)
                {
                    continue;
                }
            }
            selectableItems.Add(item);
        }
        List<CharacterItemInfo> sortedItems;
        SortItems(selectableItems, out sortedItems);
        // Cards are rebuilt from scratch in sorted order rather than updated.
        selectableItemListRoot.RemoveAllItemCard();
        foreach (CharacterItemInfo item in sortedItems)
        {
            selectableItemListRoot.AddItemCard(item);
        }
        // The pager restarts on page 1; maxPage is the number of active card roots, raised to 1
        // for an empty list so it still shows one page.
        nowPage = 1;
        maxPage = selectableItemListRoot.CountOfActiveItemCardRoot();
        if (maxPage == 0)
        {
            maxPage = 1;
        }
        selectableItemListRoot.SetItemListPanelPager(nowPage, maxPage);
        selectableItemListRoot.Show();
    }

    void SetViewPartsByState()
    {
        // The main menu panel is always updated from attachPoint, equipMode and the working copy,
        // and the cost-over panel is hidden, before the per-state branch.
        mainMenuPanel.SetItemChange(attachPoint, true);
        mainMenuPanel.SetBgMode(equipMode == eEQUIPMODE.Main);
        mainMenuPanel.SetMainMenuPanel(equipmentInfo, equipMode == eEQUIPMODE.Main);

        getundressPanel.SetGetundressedButtonSprite(lockerState, equipMode);

        costOverPanel.Hide();

        switch (lockerState)
        {
            // トップ画面
            case eLOCKERSTATE.Top:
                subSlotPanel.Hide();
                // Top shows the cost and the chosen display type, with parameters compared between
                // the baseline and the working copy.
                statusRoot.SetStatusParamRoot(TextManager.GetString("LOCKER_TOP"),
                                    nowCost, maxCost, equipMode, statusDisplayType);
                statusRoot.SetStatusParam(oldEquipmentInfo, equipmentInfo);
                selectableItemListRoot.Hide();
                statusWindowPanel.Hide();
                break;
            default:
                if (lockerState == eLOCKERSTATE.MainSelecting)
                {
                    // Main selection shows the status root with display type None; the list itself
                    // is filled by GetInventory from Refresh.
                    statusRoot.SetStatusParamRoot(TextManager.GetString("LOCKER_MAIN_SELECTING"),
                        nowCost, maxCost, equipMode, eSTATUDISPLAYTYPE.None);
                }
                else if (lockerState == eLOCKERSTATE.SubSelecting)
                {
                    subSlotPanel.Show();

                    // openLevels collects, for each sub slot in turn, the first level whose count
                    // reaches that slot number, walking rows in the order All() yields. Example:
                    // counts 0, 0, 1, 1, 2 for levels 1 to 5 give openLevels [3, 5].
                    var levelTable = MasterDataManager.Instance.Get<LevelTable>();
                    var openLevels = new List<int>();
                    var subSlotCount = 1;
                    List<CharacterItemInfo> subItems = null;
                    switch (attachPoint)
                    {
                        case ATTACH_POINT.HEAD:
                            foreach (var levelData in levelTable.All())
                            {
                                if (levelData.head_subslot_count >= subSlotCount)
                                {
                                    openLevels.Add(levelData.level);
                                    ++subSlotCount;
                                }
                            }
                            subItems = equipmentInfo.Head.SubCharacterItems;
                            break;
                        case ATTACH_POINT.UPPER_BODY:
                            foreach (var levelData in levelTable.All())
                            {
                                if (levelData.upper_body_subslot_count >= subSlotCount)
                                {
                                    openLevels.Add(levelData.level);
                                    ++subSlotCount;
                                }
                            }
                            subItems = equipmentInfo.UpperBody.SubCharacterItems;
                            break;
                        case ATTACH_POINT.LOWER_BODY:
                            foreach (var levelData in levelTable.All())
                            {
                                if (levelData.lower_body_subslot_count >= subSlotCount)
                                {
                                    openLevels.Add(levelData.level);
                                    ++subSlotCount;
                                }
                            }
                            subItems = equipmentInfo.LowerBody.SubCharacterItems;
                            break;
                        case ATTACH_POINT.HANDS:
                            foreach (var levelData in levelTable.All())
                            {
                                if (levelData.hands_subslot_count >= subSlotCount)
                                {
                                    openLevels.Add(levelData.level);
                                    ++subSlotCount;
                                }
                            }
                            subItems = equipmentInfo.Hands.SubCharacterItems;
                            break;
                        case ATTACH_POINT.FEET:
                            foreach (var levelData in levelTable.All())
                            {
                                if (levelData.feet_subslot_count >= subSlotCount)
                                {
                                    openLevels.Add(levelData.level);
                                    ++subSlotCount;
                                }
                            }
                            subItems = equipmentInfo.Feet.SubCharacterItems;
                            break;
                        case ATTACH_POINT.CLUB:
                            foreach (var levelData in levelTable.All())
                            {
                                if (levelData.club_subslot_count >= subSlotCount)
                                {
                                    openLevels.Add(levelData.level);
                                    ++subSlotCount;
                                }
                            }
                            subItems = equipmentInfo.Club.SubCharacterItems;
                            break;
                        case ATTACH_POINT.ACCESSORY:
                            foreach (var levelData in levelTable.All())
                            {
                                if (levelData.accessory_subslot_count >= subSlotCount)
                                {
                                    openLevels.Add(levelData.level);
                                    ++subSlotCount;
                                }
                            }
                            subItems = equipmentInfo.Accessory.SubCharacterItems;
                            break;
                    }

                    // The panel is cleared, then every entry of the sub item list, empty ones
                    // included, is placed by index, so a panel slot's position matches its index
                    // in SubCharacterItems.
                    subSlotPanel.ClearSubslotPanel();
                    subSlotPanel.SetSubSlotAttachPoint(attachPoint);

                    if (subItems != null)
                    {
                        for (int i = 0; i < subItems.Count; ++i)
                        {
                            var item = subItems[i];
                            subSlotPanel.SetSubslotPanel(i, item);
                        }
                    }
                    // Slot backgrounds are set from the current character level together with
                    // openLevels and the attach point.
                    subSlotPanel.SetSubSlotBg(WebAPIManager.GetInstance().CharacterInfo.Level, openLevels, attachPoint);
                    statusRoot.SetStatusParamRoot(TextManager.GetString("LOCKER_SUB_SELECTING"),
                        nowCost, maxCost, equipMode, eSTATUDISPLAYTYPE.None);
                }
                // Both selecting states show the status window comparing the baseline with the
                // working copy in the chosen display type.
                statusWindowPanel.Show(oldEquipmentInfo, equipmentInfo, statusDisplayType);
                break;
        }
    }

    void GenerateAvatar(Action onGenerated = null)
    {
        // Rebuilds the whole avatar from the working copy and forwards onGenerated; SendMessage
        // then calls the pose method by name on the avatar's GameObject.
        avatarModel.GenerateAvatar(equipmentInfo, onGenerated, false);
        avatarModel.SendMessage("SetMotionLockerPose");
    }

    void ChangeGolfClub(Action onChanged = null)
    {
        // Club changes swap only the club prefab instead of rebuilding the avatar; before the
        // avatar exists nothing happens and onChanged is not called.
        if (!avatarModel.IsAvatarGenerated)
        {
            return;
        }
        string path = equipmentInfo.GetGolfClubPrefabPath(avatarModel.Gender);
        avatarModel.LoadGolfClub(path, onChanged);
    }

    void Refresh()
    {
        // First-load branch: only once the avatar has been generated and while initialized is
        // false, it loads all items and queues icons for the equipment items.
        if (avatarModel.IsAvatarGenerated && !initialized)
        {
            CharacterItemInfo.LoadItems(items =>
            {
                ImageLoader.LoadItemIcons(items.FindAll(item => item.IsEquipment()));
                if (Eagle.SceneSelector.NowLoading())
                {
                    // Deactivating and reactivating the status root makes Unity run its OnDisable
                    // and OnEnable handlers again before the loading screen is closed.
                    statusRoot.gameObject.SetActive(false);
                    statusRoot.gameObject.SetActive(true);
                    Eagle.SceneSelector.CloseNowLoading();

                    // The tutorial start event is sent only when a loading screen was open at that
                    // moment.
                    TutorialManager.Instance.SendEvent("TUTORIAL START", false);
                }
            });
        }

        // Computed before the redraw because SetViewPartsByState passes nowCost to the status
        // root.
        nowCost = equipmentInfo.GetTotalCost();
        SetViewPartsByState();

        // Selecting states refetch the inventory on every Refresh; this is how sort changes,
        // equips and state switches reach the list.
        switch (lockerState)
        {
            case eLOCKERSTATE.Top:
                break;
            default:
                GetInventory(attachPoint);
                break;
        }
    }

    void Attach(bool isMainslot, ATTACH_POINT attachPoint, CharacterItemInfo item)
    {
        // The main slot is simply replaced, so the previous main item is dropped without a
        // separate detach.
        if (isMainslot)
        {
            switch (attachPoint)
            {
                case ATTACH_POINT.HEAD:
                    equipmentInfo.Head.MainCharacterItem = item;
                    break;
                case ATTACH_POINT.UPPER_BODY:
                    equipmentInfo.UpperBody.MainCharacterItem = item;
                    break;
                case ATTACH_POINT.LOWER_BODY:
                    equipmentInfo.LowerBody.MainCharacterItem = item;
                    break;
                case ATTACH_POINT.HANDS:
                    equipmentInfo.Hands.MainCharacterItem = item;
                    break;
                case ATTACH_POINT.FEET:
                    equipmentInfo.Feet.MainCharacterItem = item;
                    break;
                case ATTACH_POINT.CLUB:
                    equipmentInfo.Club.MainCharacterItem = item;
                    break;
                case ATTACH_POINT.ACCESSORY:
                    equipmentInfo.Accessory.MainCharacterItem = item;
                    break;
            }
        }
        else
        {
            // The item goes into the first empty sub slot; when every slot is filled nothing is
            // stored, yet the view is still refreshed. CanEquip checks the filled count against
            // level capacity before this is reached.
            switch (attachPoint)
            {
                case ATTACH_POINT.HEAD:
                    for (int i = 0; i < equipmentInfo.Head.SubCharacterItems.Count; i++)
                    {
                        if (equipmentInfo.Head.SubCharacterItems[i] == null)
                        {
                            equipmentInfo.Head.SubCharacterItems[i] = item;
                            break;
                        }
                    }
                    break;
                case ATTACH_POINT.UPPER_BODY:
                    for (int i = 0; i < equipmentInfo.UpperBody.SubCharacterItems.Count; i++)
                    {
                        if (equipmentInfo.UpperBody.SubCharacterItems[i] == null)
                        {
                            equipmentInfo.UpperBody.SubCharacterItems[i] = item;
                            break;
                        }
                    }
                    break;
                case ATTACH_POINT.LOWER_BODY:
                    for (int i = 0; i < equipmentInfo.LowerBody.SubCharacterItems.Count; i++)
                    {
                        if (equipmentInfo.LowerBody.SubCharacterItems[i] == null)
                        {
                            equipmentInfo.LowerBody.SubCharacterItems[i] = item;
                            break;
                        }
                    }
                    break;
                case ATTACH_POINT.HANDS:
                    for (int i = 0; i < equipmentInfo.Hands.SubCharacterItems.Count; i++)
                    {
                        if (equipmentInfo.Hands.SubCharacterItems[i] == null)
                        {
                            equipmentInfo.Hands.SubCharacterItems[i] = item;
                            break;
                        }
                    }
                    break;
                case ATTACH_POINT.FEET:
                    for (int i = 0; i < equipmentInfo.Feet.SubCharacterItems.Count; i++)
                    {
                        if (equipmentInfo.Feet.SubCharacterItems[i] == null)
                        {
                            equipmentInfo.Feet.SubCharacterItems[i] = item;
                            break;
                        }
                    }
                    break;
                case ATTACH_POINT.CLUB:
                    for (int i = 0; i < equipmentInfo.Club.SubCharacterItems.Count; i++)
                    {
                        if (equipmentInfo.Club.SubCharacterItems[i] == null)
                        {
                            equipmentInfo.Club.SubCharacterItems[i] = item;
                            break;
                        }
                    }
                    break;
                case ATTACH_POINT.ACCESSORY:
                    for (int i = 0; i < equipmentInfo.Accessory.SubCharacterItems.Count; i++)
                    {
                        if (equipmentInfo.Accessory.SubCharacterItems[i] == null)
                        {
                            equipmentInfo.Accessory.SubCharacterItems[i] = item;
                            break;
                        }
                    }
                    break;
            }
        }
        // Refresh runs right after the data change, before the avatar update, so cost and lists
        // update at once; clubs swap only the club prefab, other parts rebuild the avatar.
        Refresh();
        if (attachPoint == ATTACH_POINT.CLUB)
        {
            ChangeGolfClub();
        }
        else
        {
            GenerateAvatar();
        }
    }

    void AttachMain(ATTACH_POINT attachPoint, CharacterItemInfo item)
    {
        Attach(true, attachPoint, item);
    }

    void AttachSub(ATTACH_POINT attachPoint, CharacterItemInfo item)
    {
        Attach(false, attachPoint, item);
    }

    /// <summary>
    /// Same counting as SubSlotItemCount, but over a list passed in.
    /// </summary>
    int GetSubSlotItemCount(List<CharacterItemInfo> subCharacterItems)
    {
        int count = 0;
        foreach (CharacterItemInfo item in subCharacterItems)
        {
            if (item == null)
            {
                continue;
            }
            ++count;
        }
        return count;
    }
    /// <summary>
    /// Dispatches to the list overload per attach point; NONE and unlisted points give 0.
    /// </summary>
    int GetSubSlotItemCount(ATTACH_POINT attachPoint)
    {
        switch (attachPoint)
        {
            case ATTACH_POINT.HEAD:
                return GetSubSlotItemCount(equipmentInfo.Head.SubCharacterItems);
            case ATTACH_POINT.UPPER_BODY:
                return GetSubSlotItemCount(equipmentInfo.UpperBody.SubCharacterItems);
            case ATTACH_POINT.LOWER_BODY:
                return GetSubSlotItemCount(equipmentInfo.LowerBody.SubCharacterItems);
            case ATTACH_POINT.HANDS:
                return GetSubSlotItemCount(equipmentInfo.Hands.SubCharacterItems);
            case ATTACH_POINT.FEET:
                return GetSubSlotItemCount(equipmentInfo.Feet.SubCharacterItems);
            case ATTACH_POINT.CLUB:
                return GetSubSlotItemCount(equipmentInfo.Club.SubCharacterItems);
            case ATTACH_POINT.ACCESSORY:
                return GetSubSlotItemCount(equipmentInfo.Accessory.SubCharacterItems);
        }
        return 0;
    }

    /// <summary>
    /// Walking backwards lets RemoveAt run without shifting entries still to be checked; padding
    /// restores the original length, so [A, null, B] with size 3 becomes [A, B, null].
    /// </summary>
    void PlugSubSlot(List<CharacterItemInfo> subCharacterItems, int size)
    {
        // NULLを削除
        for (int i = subCharacterItems.Count - 1; i >= 0; i--)
        {
            if (subCharacterItems[i] == null)
            {
                subCharacterItems.RemoveAt(i);
            }
        }

        // 長さは調整
        while (subCharacterItems.Count < size)
        {
            subCharacterItems.Add((CharacterItemInfo)null);
        }
    }

    void Detach(bool isMainslot, ATTACH_POINT attachPoint, CharacterItemInfo item)
    {
        // The main slot is cleared whatever item is passed, which is why DetachMain can pass null.
        if (isMainslot)
        {
            switch (attachPoint)
            {
                case ATTACH_POINT.HEAD:
                    equipmentInfo.Head.MainCharacterItem = null;
                    break;
                case ATTACH_POINT.UPPER_BODY:
                    equipmentInfo.UpperBody.MainCharacterItem = null;
                    break;
                case ATTACH_POINT.LOWER_BODY:
                    equipmentInfo.LowerBody.MainCharacterItem = null;
                    break;
                case ATTACH_POINT.HANDS:
                    equipmentInfo.Hands.MainCharacterItem = null;
                    break;
                case ATTACH_POINT.FEET:
                    equipmentInfo.Feet.MainCharacterItem = null;
                    break;
                case ATTACH_POINT.CLUB:
                    equipmentInfo.Club.MainCharacterItem = null;
                    break;
                case ATTACH_POINT.ACCESSORY:
                    equipmentInfo.Accessory.MainCharacterItem = null;
                    break;
            }
        }
        else
        {
            // With an item found in the sub slots, that slot is cleared and the rest shift
            // forward; with a null item or one not found, index stays -1 and every sub slot of the
            // attach point is cleared.
            int index = -1;
            if (item != null)
            {
                index = IndexOfSubSlotItem(item, attachPoint);
            }
            int count = 0;
            switch (attachPoint)
            {
                case ATTACH_POINT.HEAD:
                    count = equipmentInfo.Head.SubCharacterItems.Count;
                    for (int i = 0; i < count; ++i)
                    {
                        // With index -1 each entry is nulled; with a match the slot is cleared,
                        // the list compacted once, and the loop ends because the entries have been
                        // rearranged.
                        if (index < 0)
                        {
                            equipmentInfo.Head.SubCharacterItems[i] = null;
                        }
                        else if (i == index)
                        {
                            equipmentInfo.Head.SubCharacterItems[i] = null;
                            PlugSubSlot(equipmentInfo.Head.SubCharacterItems, count);
                            break;
                        }
                    }
                    break;
                case ATTACH_POINT.UPPER_BODY:
                    count = equipmentInfo.UpperBody.SubCharacterItems.Count;
                    for (int i = 0; i < count; ++i)
                    {
                        if (index < 0)
                        {
                            equipmentInfo.UpperBody.SubCharacterItems[i] = null;
                        }
                        else if (i == index)
                        {
                            equipmentInfo.UpperBody.SubCharacterItems[i] = null;
                            PlugSubSlot(equipmentInfo.UpperBody.SubCharacterItems, count);
                            break;
                        }
                    }
                    break;
                case ATTACH_POINT.LOWER_BODY:
                    count = equipmentInfo.LowerBody.SubCharacterItems.Count;
                    for (int i = 0; i < count; ++i)
                    {
                        if (index < 0)
                        {
                            equipmentInfo.LowerBody.SubCharacterItems[i] = null;
                        }
                        else if (i == index)
                        {
                            equipmentInfo.LowerBody.SubCharacterItems[i] = null;
                            PlugSubSlot(equipmentInfo.LowerBody.SubCharacterItems, count);
                            break;
                        }
                    }
                    break;
                case ATTACH_POINT.HANDS:
                    count = equipmentInfo.Hands.SubCharacterItems.Count;
                    for (int i = 0; i < count; ++i)
                    {
                        if (index < 0)
                        {
                            equipmentInfo.Hands.SubCharacterItems[i] = null;
                        }
                        else if (i == index)
                        {
                            equipmentInfo.Hands.SubCharacterItems[i] = null;
                            PlugSubSlot(equipmentInfo.Hands.SubCharacterItems, count);
                            break;
                        }
                    }
                    break;
                case ATTACH_POINT.FEET:
                    count = equipmentInfo.Feet.SubCharacterItems.Count;
                    for (int i = 0; i < count; ++i)
                    {
                        if (index < 0)
                        {
                            equipmentInfo.Feet.SubCharacterItems[i] = null;
                        }
                        else if (i == index)
                        {
                            equipmentInfo.Feet.SubCharacterItems[i] = null;
                            PlugSubSlot(equipmentInfo.Feet.SubCharacterItems, count);
                            break;
                        }
                    }
                    break;
                case ATTACH_POINT.CLUB:
                    count = equipmentInfo.Club.SubCharacterItems.Count;
                    for (int i = 0; i < count; ++i)
                    {
                        if (index < 0)
                        {
                            equipmentInfo.Club.SubCharacterItems[i] = null;
                        }
                        else if (i == index)
                        {
                            equipmentInfo.Club.SubCharacterItems[i] = null;
                            PlugSubSlot(equipmentInfo.Club.SubCharacterItems, count);
                            break;
                        }
                    }
                    break;
                case ATTACH_POINT.ACCESSORY:
                    count = equipmentInfo.Head.SubCharacterItems.Count;
                    for (int i = 0; i < equipmentInfo.Accessory.SubCharacterItems.Count; ++i)
                    {
                        if (index < 0)
                        {
                            equipmentInfo.Accessory.SubCharacterItems[i] = null;
                        }
                        else if (i == index)
                        {
                            equipmentInfo.Accessory.SubCharacterItems[i] = null;
                            PlugSubSlot(equipmentInfo.Accessory.SubCharacterItems, count);
                            break;
                        }
                    }
                    break;
            }
        }
        // Unlike Attach, the avatar is updated first and Refresh waits for its callback.
        if (attachPoint == ATTACH_POINT.CLUB)
        {
            ChangeGolfClub(() =>
            {
                Refresh();
            });
        }
        else
        {
            GenerateAvatar(() =>
            {
                Refresh();
            });
        }
    }

    void DetachMain(ATTACH_POINT attachPoint)
    {
        Detach(true, attachPoint, null);
    }

    void DetachSub(ATTACH_POINT attachPoint, CharacterItemInfo item)
    {
        Detach(false, attachPoint, item);
    }

    /// <summary>
    /// Clears the main slot of all seven attach points without redrawing; the caller regenerates
    /// the avatar.
    /// </summary>
    void DetachMainAll()
    {
        equipmentInfo.Head.MainCharacterItem = null;
        equipmentInfo.UpperBody.MainCharacterItem = null;
        equipmentInfo.LowerBody.MainCharacterItem = null;
        equipmentInfo.Hands.MainCharacterItem = null;
        equipmentInfo.Feet.MainCharacterItem = null;
        equipmentInfo.Club.MainCharacterItem = null;
        equipmentInfo.Accessory.MainCharacterItem = null;
    }

    /// <summary>
    /// Sub lists keep their length; only their entries become null.
    /// </summary>
    void DetachSubAll()
    {
        for (int i = 0; i < equipmentInfo.Head.SubCharacterItems.Count; ++i)
        {
            equipmentInfo.Head.SubCharacterItems[i] = null;
        }
        for (int i = 0; i < equipmentInfo.UpperBody.SubCharacterItems.Count; ++i)
        {
            equipmentInfo.UpperBody.SubCharacterItems[i] = null;
        }
        for (int i = 0; i < equipmentInfo.LowerBody.SubCharacterItems.Count; ++i)
        {
            equipmentInfo.LowerBody.SubCharacterItems[i] = null;
        }
        for (int i = 0; i < equipmentInfo.Hands.SubCharacterItems.Count; ++i)
        {
            equipmentInfo.Hands.SubCharacterItems[i] = null;
        }
        for (int i = 0; i < equipmentInfo.Feet.SubCharacterItems.Count; ++i)
        {
            equipmentInfo.Feet.SubCharacterItems[i] = null;
        }
        for (int i = 0; i < equipmentInfo.Club.SubCharacterItems.Count; ++i)
        {
            equipmentInfo.Club.SubCharacterItems[i] = null;
        }
        for (int i = 0; i < equipmentInfo.Accessory.SubCharacterItems.Count; ++i)
        {
            equipmentInfo.Accessory.SubCharacterItems[i] = null;
        }
    }

    /// <summary>
    /// Strips main and sub slots of every attach point, again without redrawing.
    /// </summary>
    void DetachAll()
    {
        DetachMainAll();
        DetachSubAll();
    }

    /// <summary>
    /// メインメニューのパーツ画像クリック時に呼ばれる
    /// </summary>
    public void OnMainMenuPartsClicked(GameObject sender)
    {
        //Fsm側でのクリック許可に対する対応はこちら
        if (TutorialManager.Instance.Fsm != null)
        {
            // During the two tutorial waits on main parts, clicks on any part other than
            // UPPER_BODY are ignored.
            if (TutorialManager.Instance.Fsm.ActiveStateName == "Wait Main Parts Clicked" || TutorialManager.Instance.Fsm.ActiveStateName == "Wait Decision On Main Parts")
            {
                if (sender.name != "UPPER_BODY")
                {
                    return;
                }
            }
        }

        // Kept to detect a second click on the same part; a sender name not in the switch leaves
        // attachPoint unchanged, which then counts as the same part.
        var oldAttachPoint = attachPoint;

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

        /* 仕様は下記の通り。
         * Topの状態での各Equipmentの切り替え選択があるのでMainSelectingでの仕様も同様
         *
         * 1.1同じ箇所選択する→Topに戻る
         * 1.2違う箇所を選択すると対象が切り替わる
         * 2.1同じ箇所選択する→Topに戻る
         * 2.2違う箇所を選択すると対象が切り替わる
         */
        if (lockerState == eLOCKERSTATE.MainSelecting ||
            lockerState == eLOCKERSTATE.SubSelecting)
        {
            // A second click on the part already open closes the list and returns to Top, after
            // telling the tutorial FSM.
            if (oldAttachPoint == attachPoint)
            {
                TutorialManager.Instance.SendEvent("DECISION ON MAIN PARTS", false);
                ToTop();
                return;
            }
        }
        else
        {
            // From Top, the tutorial FSM is told that a first part was chosen.
            TutorialManager.Instance.SendEvent("ON MAIN MENU PARTS CLICKED", false);
        }

        // アイテム選択欄のスクロールポジションをリセットする。
        selectableItemListDraggablePanel.ResetPosition();

        // equipMode decides which list opens; switching parts inside a selecting state re-enters
        // through ToNextState, which refreshes even though the state stays the same.
        if (equipMode == eEQUIPMODE.Main)
        {
            ToMainSelecting();
        }
        else
        {
            ToSubSelecting();
        }
    }

    /// <summary>
    /// メーインメニュー左のモード切替ボタンのクリック時に呼ばれる
    /// </summary>
    /// <param name="sender"></param>
    public void OnChangeModeButtonClicked(GameObject sender)
    {
        // Only the mode flips; lockerState is kept, so an open list stays in its selecting state
        // while the panels redraw for the new mode.
        if (equipMode == eEQUIPMODE.Main)
        {
            equipMode = eEQUIPMODE.Sub;
        }
        else
        {
            equipMode = eEQUIPMODE.Main;
        }
        Refresh();
    }

    public void OnGetUndressButtonClicked(GameObject sender)
    {
        // On Top, Main mode strips main and sub slots and Sub mode strips only sub slots; in a
        // selecting state nothing is removed and the avatar is simply rebuilt and refreshed.
        System.Action onYes = () => 
        {
            if (lockerState == eLOCKERSTATE.Top)
            {
                if (equipMode == eEQUIPMODE.Main)
                {
                    DetachAll();
                }
                else
                {
                    DetachSubAll();
                }
            }

            GenerateAvatar(() =>
            {
                Refresh();
            });
        };
        var uiRoot = GetComponentInChildren<UICamera>();
        var dialog = YesNoDialogPanel.CreateDialog(uiRoot.transform,
            TextManager.GetString("LOCKER_UNDRESS_DIALOG_MESSAGE"),
            TextManager.GetString("LOCKER_UNDRESS_DIALOG_TITLE"),
            YesNoDialogPanel.DIALOG_TYPE.YES_NO);
        // Undressing runs only through the yes handler; any other dialog result does nothing here.
        dialog.onYesClick += onYes;
    }

    /// <summary>
    /// ステータス表示切替ボタンのクリック時に呼ばれる
    /// </summary>
    public void OnStatusSwitchButtonClicked(GameObject sender)
    {
        // None is left as None; only the panels are redrawn, without an inventory request.
        switch (statusDisplayType)
        {
            case eSTATUDISPLAYTYPE.Bartype:
                statusDisplayType = eSTATUDISPLAYTYPE.Information;
                break;
            case eSTATUDISPLAYTYPE.Information:
                statusDisplayType = eSTATUDISPLAYTYPE.Bartype;
                break;
        }
        SetViewPartsByState();
    }

    /// <summary>
    /// 状態を遷移させる(装備中かパーツを装備するかにかぎらず)
    /// </summary>
    /// <param name="nextLockerState"></param>
    void ToNextState(eLOCKERSTATE nextLockerState)
    {
        // Refresh runs even when the state does not change, so calling with the current state
        // reloads the view and inventory.
        if (lockerState != nextLockerState)
        {
            lockerState = nextLockerState;
        }
        Refresh();
    }

    /// <summary>
    /// インベントリの選択画面から、装備一覧画面に戻る
    /// </summary>
    public void ToTop()
    {
        // attachPoint is reset before the state change, so Refresh passes NONE to the main menu
        // panel when drawing Top.
        attachPoint = ATTACH_POINT.NONE;
        ToNextState(eLOCKERSTATE.Top);
    }

    /// <summary>
    /// インベントリをMain画面
    /// </summary>
    public void ToMainSelecting()
    {
        ToNextState(eLOCKERSTATE.MainSelecting);
    }

    /// <summary>
    /// インベントリをSub画面へ
    /// </summary>
    public void ToSubSelecting()
    {
        ToNextState(eLOCKERSTATE.SubSelecting);
    }

    void ToNextSortType(CharacterItemInfo.SortType type)
    {
        // The type argument is not read: Refresh re-fetches the list and SortItems reads the
        // button's current selection, then the scroll returns to its start.
        Refresh();
        selectableItemListDraggablePanel.ResetPosition();
    }

    public void OnClickCloseSelectableItemList()
    {
        ToTop();
    }

    public EquipResult CanEquip(CharacterItemInfo item)
    {
        // Main selection replaces the equipped item, so its cost is taken back before the new one
        // is added; on Top the result is always OK.
        if (lockerState == eLOCKERSTATE.MainSelecting)
        {
            int equippedCost = 0;
            var eqippedItem = equipmentInfo.GetAttachPointInfo(attachPoint).MainCharacterItem;
            if (eqippedItem != null)
            {
                equippedCost = eqippedItem.GetItemData().cost;
            }

            // Example: nowCost 50, equipped item cost 10, new item cost 25 and maxCost 60 give 50
            // - 10 + 25 = 65, which exceeds 60 and returns NotEnoughCost.
            if (nowCost - equippedCost + item.GetItemData().cost > maxCost)
            {
                return EquipResult.NotEnoughCost;
            }
        }
        else if (lockerState == eLOCKERSTATE.SubSelecting)
        {
            // The slot check comes before cost: with a capacity of 2 and 2 filled slots the result
            // is NotEnoughSlot whatever the item costs; otherwise the full item cost is added to
            // nowCost.
            int canEquipSubslotCount = CanEquipSubslotCount(attachPoint);
            int subSlotItemCount = GetSubSlotItemCount(attachPoint);
            if (subSlotItemCount >= canEquipSubslotCount)
            {
                return EquipResult.NotEnoughSlot;
            }

            if (nowCost + item.GetItemData().cost > maxCost)
            {
                return EquipResult.NotEnoughCost;
            }
        }
        return EquipResult.OK;
    }

    public void OnClickSelectableItemCard(CharacterItemInfo item)
    {
        if (TutorialManager.Instance.Fsm != null)
        {
            // While a tutorial runs, card clicks are accepted only in the item card selection
            // state.
            if (TutorialManager.Instance.Fsm.ActiveStateName != "Wait Select Item Card")
            {
                //チュートリアル付与の場合はこの処理を無視する
                return;
            }
        }

        TutorialManager.Instance.SendEvent("ON CLICK SELECTABLE ITEM CARD", false);

        // Cards whose data attach point differs from the open part are ignored, for example when
        // an inventory reply arrives after the part has changed.
        if ((int)attachPoint != item.GetItemData().attachPoint)
        {
            return;
        }

        costOverPanel.Hide();

        if (lockerState == eLOCKERSTATE.MainSelecting)
        {
            // Clicking the equipped item again removes it; Detach refreshes after rebuilding the
            // avatar, and this Refresh updates the view at once.
            if (IndexOfMainSlotItem(item, attachPoint) == 0)
            {
                // 装着済みの時はもう一回選択したら外す
                DetachMain(attachPoint);
                Refresh();
            }
            else
            {
                var result = CanEquip(item);
                if (result == EquipResult.OK)
                {
                    AttachMain(attachPoint, item);
                }
                else if (result == EquipResult.NotEnoughCost)
                {
                    costOverPanel.Show();
                    return;
                }
            }
        }
        else if (lockerState == eLOCKERSTATE.SubSelecting)
        {
            // Any sub slot holding this item counts as equipped, so a click removes it and
            // compacts the remaining sub items.
            if (IndexOfSubSlotItem(item, attachPoint) >= 0)
            {
                // 装着済みの時はもう一回選択したら外す
                DetachSub(attachPoint, item);
                Refresh();
            }
            else
            {
                var result = CanEquip(item);
                if (result == EquipResult.OK)
                {
                    AttachSub(attachPoint, item);
                }
                else if (result == EquipResult.NotEnoughCost)
                {
                    costOverPanel.Show();
                    return;
                }
                else if (result == EquipResult.NotEnoughSlot)
                {
                    return;
                }
            }
        }
    }

    public void OnPressReturnButton()
    {
        // From a selecting state the button goes back to Top; from Top it leaves the locker for
        // the main menu.
        if (lockerState == eLOCKERSTATE.MainSelecting || lockerState == eLOCKERSTATE.SubSelecting)
        {
            ToTop();
        }
        else
        {
            Eagle.SceneSelector.LoadMainMenu();
        }
    }
}

/*
 * Drives an item sort picker in the same way as the filter picker. Clicking opens a panel of sort
 * buttons; picking one records its sort type, copies its caption to the active label, highlights
 * its 'Background Frame' child, closes the panel and reports the choice through onSelectSort.
 * sortButtonMap, built in Awake, ties each button to one sort type, and the default is New. In the
 * locker room, the panel title also names the attach point held by the NewLockerHUD found in
 * Awake.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using Solleren.Eagle.Network;
public class ItemSortButton : MonoBehaviour
{
    [SerializeField]
    GameObject sortSelectPanel;
    [SerializeField]
    UITable sortSelectTable;
    [SerializeField]
    UILabel sortNameLabel;
    [SerializeField]
    UILabel buttonActiveLabel;
    [SerializeField]
    GameObject buttonParamHigh;
    [SerializeField]
    GameObject buttonParamLow;
    [SerializeField]
    GameObject buttonLevelHigh;
    [SerializeField]
    GameObject buttonLevelLow;
    [SerializeField]
    GameObject buttonRarityHigh;
    [SerializeField]
    GameObject buttonRarityLow;
    [SerializeField]
    GameObject buttonCostHigh;
    [SerializeField]
    GameObject buttonCostLow;
    [SerializeField]
    GameObject buttonSkillLevelHigh;
    [SerializeField]
    GameObject buttonSkillLevelLow;
    [SerializeField]
    GameObject buttonNew;
    [SerializeField]
    GameObject buttonOld;

    Dictionary<GameObject, CharacterItemInfo.SortType> sortButtonMap;
    Dictionary<CharacterItemInfo.SortType, string> sortButtonName;


    public CharacterItemInfo.SortType SelectType { get; private set; }

    public Action<CharacterItemInfo.SortType> onSelectSort;
    /// <summary>
    /// Found once in Awake; OnClick in the locker room reads its AttachPoint, so such a scene needs
    /// a NewLockerHUD present by then.
    /// </summary>
    NewLockerHUD hud;

    void SetDefault()
    {
        UpdateButton(buttonNew);
    }

    void Awake()
    {
        hud = UnityEngine.Object.FindObjectOfType<NewLockerHUD>();

        // Starting from None lets SetDefault's selection of New get past UpdateButton's
        // already-selected check; the map below throws on a null or repeated button.
        SelectType = CharacterItemInfo.SortType.None;
        //buttonとSortTypeをひもづける
        sortButtonMap = new Dictionary<GameObject, CharacterItemInfo.SortType>()
        {
            {buttonParamHigh,CharacterItemInfo.SortType.ParamHigh},
            {buttonParamLow,CharacterItemInfo.SortType.ParamLow},
            {buttonLevelHigh,CharacterItemInfo.SortType.LevelHigh},
            {buttonLevelLow,CharacterItemInfo.SortType.LevelLow},
            {buttonRarityHigh,CharacterItemInfo.SortType.RarityHigh},
            {buttonRarityLow,CharacterItemInfo.SortType.RarityLow},
            {buttonCostHigh,CharacterItemInfo.SortType.CostHigh},
            {buttonCostLow,CharacterItemInfo.SortType.CostLow},
            {buttonSkillLevelHigh,CharacterItemInfo.SortType.SkillLevelHigh},
            {buttonSkillLevelLow,CharacterItemInfo.SortType.SkillLevelLow},
            {buttonNew,CharacterItemInfo.SortType.New},
            {buttonOld,CharacterItemInfo.SortType.Old},
        };
        SetDefault();
    }

    #region ui
    void OnClick()
    {
        sortSelectPanel.SetActive(true);

        // The caption is the attach point's name followed by a fixed sort word.
        if (Eagle.SceneSelector.IsLockerRoom())
            sortNameLabel.text = string.Format("{0} 排序", CharacterAttachPointInfo.GetAttachPointName(hud.AttachPoint));
    }
    void OnReturnButton()
    {
        sortSelectPanel.SetActive(false);
    }


    void OnSelectSort(GameObject button)
    {
        UpdateButton(button);
        if (onSelectSort != null)
            onSelectSort(SelectType);
    }

    void UpdateButton(GameObject button)
    {
        // Throws KeyNotFoundException for a button that is not in the map.
        var key = sortButtonMap[button];

        if (SelectType == key)
            return;

        // The first UILabel on the button or its children, inactive ones included, supplies the
        // caption.
        UILabel label = button.GetComponentsInChildren<UILabel>(true)[0];
        ChangeSelectSort(key, label.text);

        sortSelectPanel.SetActive(false);
    }

    void ChangeSelectSort(CharacterItemInfo.SortType type, string text)
    {
        SelectType = type;
        buttonActiveLabel.text = text;

        foreach (var kvp in sortButtonMap)
            kvp.Key.transform.FindChild("Background Frame").gameObject.SetActive(kvp.Value == SelectType);
    }
    #endregion

    public void SelectAndHideItems(CharacterItemInfo.SortType selectedType, List<CharacterItemInfo.SortType> hideTypes)
    {
        // hideTypes must not be null; types in that list lose their buttons.
        foreach (var kvp in sortButtonMap)
            NGUITools.SetActive(kvp.Key, !hideTypes.Contains(kvp.Value));

        // A type with no button falls back to New; this path does not raise onSelectSort.
        if (sortButtonMap.ContainsValue(selectedType))
            UpdateButton(sortButtonMap.FirstOrDefault(x => x.Value == selectedType).Key);
        else
            SetDefault();

        // Lays the table out again so hidden buttons leave no gaps.
        sortSelectTable.repositionNow = true;
    }
}

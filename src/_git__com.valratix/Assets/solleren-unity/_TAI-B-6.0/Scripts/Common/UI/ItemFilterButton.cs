/*
 * Drives an item filter picker. Clicking opens a panel of filter buttons; picking one records its
 * filter type, copies its caption to the active label, highlights its 'Background Frame' child,
 * closes the panel and reports the choice through onSelectFilter. filterButtonMap ties each button
 * to one filter type and is built in Awake, so every other method depends on Awake having run.
 * Callers can hide some buttons and preselect a type with SelectAndHideItems, which does not raise
 * onSelectFilter.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using Solleren.Eagle.Network;

public class ItemFilterButton : MonoBehaviour
{
    [SerializeField]
    GameObject filterSelectPanel;
    [SerializeField]
    UITable filterSelectTable;
    [SerializeField]
    UILabel buttonActiveLabel;
    [SerializeField]
    GameObject buttonAll;
    [SerializeField]
    GameObject buttonClub;
    [SerializeField]
    GameObject buttonUpperBody;
    [SerializeField]
    GameObject buttonLowerBody;
    [SerializeField]
    GameObject buttonFeet;
    [SerializeField]
    GameObject buttonHead;
    [SerializeField]
    GameObject buttonGlove;
    [SerializeField]
    GameObject buttonAccessory;
    [SerializeField]
    GameObject buttonSkill;
    [SerializeField]
    GameObject buttonNoSkill;
    [SerializeField]
    GameObject buttonUnderRarity2;

    Dictionary<GameObject, CharacterItemInfo.FilterType> filterButtonMap;

    public CharacterItemInfo.FilterType SelectType { get; private set; }

    public Action<CharacterItemInfo.FilterType> onSelectFilter;

    void SetDefault()
    {
        UpdateButton(buttonAll);
    }
    void Awake()
    {
        // Starting from None lets SetDefault's selection of All get past UpdateButton's
        // already-selected check; the dictionary initializer below throws on a null or repeated
        // key, so every button field must be assigned and distinct.
        SelectType = CharacterItemInfo.FilterType.None;
        //buttonとFilterTypeをひもづける
        filterButtonMap = new Dictionary<GameObject, CharacterItemInfo.FilterType>()
        {
            {buttonAll,CharacterItemInfo.FilterType.All},
            {buttonClub,CharacterItemInfo.FilterType.Club},
            {buttonUpperBody,CharacterItemInfo.FilterType.UpperBody},
            {buttonLowerBody,CharacterItemInfo.FilterType.LowerBody},
            {buttonFeet,CharacterItemInfo.FilterType.Feet},
            {buttonHead,CharacterItemInfo.FilterType.Head},
            {buttonGlove,CharacterItemInfo.FilterType.Glove},
            {buttonAccessory,CharacterItemInfo.FilterType.Accessory},
            {buttonSkill,CharacterItemInfo.FilterType.Skill},
            {buttonNoSkill,CharacterItemInfo.FilterType.NoSkill},
            {buttonUnderRarity2,CharacterItemInfo.FilterType.UnderRarity2},
        };
        SetDefault();

    }

    #region ui

    void OnClick()
    {
        filterSelectPanel.SetActive(true);

    }

    void OnReturnButton()
    {
        filterSelectPanel.SetActive(false);
    }

    void OnSelectFilter(GameObject button)
    {
        UpdateButton(button);
        if (onSelectFilter != null)
            onSelectFilter(SelectType);
    }


    void UpdateButton(GameObject button)
    {
        // Throws KeyNotFoundException for a button that is not in the map.
        var key = filterButtonMap[button];

        // Reselecting the current type changes nothing, and the panel is left as it is.
        if (SelectType == key)
            return;

        // The caption comes from the first UILabel on the button or its children, inactive ones
        // included.
        UILabel label = button.GetComponentsInChildren<UILabel>(true)[0];
        ChangeSelectFilter(key, label.text);

        filterSelectPanel.SetActive(false);
    }



    void ChangeSelectFilter(CharacterItemInfo.FilterType type, string text)
    {
        SelectType = type;
        buttonActiveLabel.text = text;
        
        // Only the selected button keeps its 'Background Frame' child active, so each button must
        // have that child.
        foreach (var kvp in filterButtonMap)
            kvp.Key.transform.FindChild("Background Frame").gameObject.SetActive(kvp.Value == SelectType);
    }
    #endregion



    public void SelectAndHideItems(CharacterItemInfo.FilterType selectedType, List<CharacterItemInfo.FilterType> hideTypes)
    {
        // hideTypes must not be null; buttons whose type is listed are deactivated.
        foreach (var kvp in filterButtonMap)
            NGUITools.SetActive(kvp.Key, !hideTypes.Contains(kvp.Value));

        // A type with no button falls back to All.
        if (filterButtonMap.ContainsValue(selectedType))
            UpdateButton(filterButtonMap.FirstOrDefault(x => x.Value == selectedType).Key);
        else
            SetDefault();

        // Asks the table to lay out its buttons again so hidden ones leave no gaps.
        filterSelectTable.repositionNow = true;
    }
}

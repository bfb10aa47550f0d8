/*
 * Controls the sub-slot panel: a part-specific header sprite, a row of LockerSubSlot cells, a
 * scroll bar and show/hide tweens for the panel and its draggable area. SetSubSlotBg gives each
 * cell its opening level or disables it, then sizes the scroll bar from the number of opened
 * levels, once at once and again at the end of the frame. Show activates the panel and plays the
 * tweens forward. Hide plays them back and leaves deactivation to OnFinishTween, with isActive
 * deciding whether it happens.
 */
using UnityEngine;
using Solleren.Eagle.Network;
using System.Collections.Generic;
using System.Collections;
public class LockerSubSlotPanel : Eagle.UI.UIBehaviour
{
    /// <summary>
    /// True between Show and Hide; OnFinishTween deactivates the panel only while it is false.
    /// </summary>
    bool isActive = false;

    [SerializeField] UISprite panelTopsSpr;
    [SerializeField] UISprite panelBottomSpr;
    [SerializeField] UISprite panelHeadSpr;
    [SerializeField] UISprite panelHandSpr;
    [SerializeField] UISprite panelShoesSpr;
    [SerializeField] UISprite panelClubSpr;
    [SerializeField] UISprite panelAcceSpr;

    [SerializeField] LockerSubSlot[] subSlots;
    [SerializeField] UIScrollBar scrollBar;

    UITweener[] dragPanelTweeners;
    TweenScale panelTweenScale;
    TweenAlpha panelTweenAlpha;

    /// <summary>
    /// Count of opened levels from the last SetSubSlotBg call, used by UpdateScrollBar.
    /// </summary>
    int countOfOpenedLevels = 0;

    void Awake()
    {
        panelTweenScale = this.GetComponent<TweenScale>();
        panelTweenAlpha = this.GetComponent<TweenAlpha>();

        dragPanelTweeners = this.transform.FindChild("Slot DraggablePanel").GetComponents<UITweener>();

        // Hide here sees isActive false, so the panel is deactivated right away instead of at
        // tween end.
        SetSubSlotAttachPoint(NewLockerHUD.initalAttachPoint);
        Hide();
    }

    public void SetSubSlotAttachPoint(ATTACH_POINT attachPoint)
    {
        // Exactly one header is visible for a known attach point; any other value hides all seven.
        panelTopsSpr.alpha  = attachPoint == ATTACH_POINT.UPPER_BODY ? 1.0f : 0.0f;
        panelBottomSpr.alpha= attachPoint == ATTACH_POINT.LOWER_BODY ? 1.0f : 0.0f;
        panelHeadSpr.alpha  = attachPoint == ATTACH_POINT.HEAD ? 1.0f : 0.0f;
        panelHandSpr.alpha  = attachPoint == ATTACH_POINT.HANDS ? 1.0f : 0.0f;
        panelShoesSpr.alpha = attachPoint == ATTACH_POINT.FEET ? 1.0f : 0.0f;
        panelClubSpr.alpha  = attachPoint == ATTACH_POINT.CLUB ? 1.0f : 0.0f;
        panelAcceSpr.alpha  = attachPoint == ATTACH_POINT.ACCESSORY ? 1.0f : 0.0f;
    }

    public void SetSubSlotBg(int level, List<int> openedLevels, ATTACH_POINT attachPoint)
    {
        for (int i = 0; i < subSlots.Length; ++i)
        {
            var subSlot = subSlots[i];

            // Cell i gets openedLevels[i]: with 3 levels and 5 cells, cells 3 and 4 are disabled;
            // levels beyond the cell count get no cell but are still counted below.
            if (i < openedLevels.Count)
            {
                subSlot.SetBg(level, openedLevels[i], attachPoint);
            }
            else
            {
                subSlot.SetDisable();
            }
        }

        countOfOpenedLevels = openedLevels.Count;

        //スクロールバーのサイズを計算してセットする
        UpdateScrollBar();

        StartCoroutine(WaitForScrollViewOnStart());
    }

    void UpdateScrollBar()
    {
        // Fewer than four opened levels hide the bar; four use one fixed bar size and five a
        // smaller one; more than five keep the four-level size.
        if(countOfOpenedLevels >= 4)
        {
            scrollBar.alpha = 1.0f;
            scrollBar.barSize = 0.800813f;
            if (countOfOpenedLevels == 5)
                scrollBar.barSize = 0.6437908f;
        }
        else
        {
            scrollBar.alpha = 0.0f;
        }
    }

    //次フレームまで待ってからスクロールバーの処理を行う
    IEnumerator WaitForScrollViewOnStart()
    {
        yield return new WaitForEndOfFrame();
        UpdateScrollBar();
    }

    public void ClearSubslotPanel()
    {
        foreach (var subSlot in subSlots)
        {
            subSlot.SetItem(null);
        }
    }

    public void SetSubslotPanel(int index, CharacterItemInfo item)
    {
        //この関数内では、各チェインジ画面へのアイテム装着処理だけを行う
        if (index >= 0 && index < subSlots.Length)
        {
            subSlots[index].SetItem(item);
        }
    }

    public void Show()
    {
        isActive = true;

        // Show and Hide set different delays and alpha start, so on show the scale tween waits 0.1
        // s and alpha rises from 0.2, while on hide alpha waits 0.1 s and fades toward 0 as scale
        // shrinks at once.
        panelTweenScale.delay = 0.1f;
        panelTweenAlpha.from = 0.2f;

        this.gameObject.SetActive(true);
        panelTweenAlpha.Play(true);
        panelTweenScale.Play(true);

        foreach (var t in dragPanelTweeners)
            t.Play(true);
    }

    public void Hide()
    {
        // When the panel is already hidden, it is deactivated here immediately instead of after
        // the tweens.
        if(isActive == false)
        {
            OnFinishTween();
        }

        isActive = false;

        panelTweenAlpha.delay = 0.1f;
        panelTweenScale.delay = 0.0f;
        panelTweenAlpha.from = 0.0f;
        panelTweenAlpha.Play(false);
        panelTweenScale.Play(false);

        foreach (var t in dragPanelTweeners)
            t.Play(false);
    }

    /// <summary>
    /// Deactivates the panel only after Hide; a call while it is shown leaves it active.
    /// </summary>
    public void OnFinishTween()
    {
        if (isActive == false)
        {
            this.gameObject.SetActive(false);
        }
    }
}

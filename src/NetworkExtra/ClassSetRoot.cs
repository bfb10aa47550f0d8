/*
 * Builds a scrollable table with one class card per PlayerRankTable row, in table order; clicking
 * a card sends ShowRewardDetail upward with that card's rank. Start fills the table, then places
 * the current-rank marker, which depends on the cards already being children of the table. After
 * waiting until the end of the frame, so the layout has settled, it resets the scroll view and
 * scrolls toward the player's rank. OnEnable resets the scroll position again each time the page
 * is shown.
 */
using System.Collections;
using UnityEngine;

public class ClassSetRoot : MonoBehaviour
{
    [SerializeField]
    private GameObject classCardPrefab;
    [SerializeField]
    private GameObject classMarkerPrefab;
    [SerializeField]
    private UITable classCardTable;
    private UIScrollView draggablePanel;
    private const int cornerClassCardCount = 3;

    private void Start()
    {
        this.draggablePanel = this.GetComponentInChildren<UIScrollView>();
        this.UpdateTable();
        this.SetClassMarker();
        this.StartCoroutine(this.RepositionNextFrame());
    }

    private IEnumerator RepositionNextFrame()
    {
        yield return new WaitForEndOfFrame();
        this.RepositionCenter();
        this.SetCenterPosition();
    }

    private void SetCenterPosition()
    {
        var rankLenght = MasterDataManager.Instance.Get<PlayerRankTable>().All().Count;
        // With six or fewer ranks no drag amount is set, which also avoids dividing by zero when
        // there are exactly six.
        if (rankLenght <= 6)
            return;
        // Worked example: 10 ranks give a rate of 1/(10-6) = 0.25. A Rank of 5 becomes 6 on the
        // next line, and (6-3)*0.25 = 0.75 of the scroll range.
        float rate = 1 / (float)(rankLenght - 6);
        var rank = WebAPIManager.GetInstance().CharacterInfo.Rank+1;
        var amount = (rank - cornerClassCardCount) * rate;
        // The clamp keeps the amount in 0..1; a rank of 2 or lower after the +1 gives a negative
        // amount, which becomes 0.
        draggablePanel.SetDragAmount(Mathf.Clamp01(amount), 0, false);
    }

    private void RepositionCenter()
    {
        // OnEnable runs before Start has assigned draggablePanel, so the first call finds it null.
        if (this.draggablePanel == null)
            return;
        this.draggablePanel.ResetPosition();
    }

    private void OnEnable()
    {
        this.RepositionCenter();
    }

    private void UpdateTable()
    {
        MasterDataManager.Instance.Get<PlayerRankTable>().All().ForEach((System.Action<PLAYER_RANK_DATA>)(d => this.AddClassCard(d)));
    }

    private void AddClassCard(PLAYER_RANK_DATA data)
    {
        NGUITools.AddChild(this.classCardTable.gameObject, this.classCardPrefab).GetComponent<ClassRewardCard>().SetCardInfo(data, (System.Action<int>)(rank => this.SendMessageUpwards("ShowRewardDetail", (object)rank)));
    }

    private void SetClassMarker()
    {
        int rank = WebAPIManager.GetInstance().CharacterInfo.Rank;
        var childList = classCardTable.GetChildList();
        // The rank is used as a zero-based child index, and no marker is placed when it has no
        // matching card.
        if (rank >= childList.Count)
            return;
        // The marker is added to the table's parent rather than the table, so the UITable does not
        // lay it out as one of its rows.
        GameObject gameObject = this.classCardTable.transform.parent.gameObject;
        ClassMarker classMarker = NGUITools.AddChild(gameObject, this.classMarkerPrefab).GetComponent<ClassMarker>();
        var transform = childList[rank];
        classMarker.SetInfo(transform);
    }
}

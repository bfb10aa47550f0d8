/*
 * Shows one page of a ranking list per tab and lets the player page through it. Awake picks the
 * tab stored under "RankingDetailsActiveTab", and SwitchTab activates that tab's object and calls
 * ReloadRankings. ReloadRankings clears the table, requests a page starting at startingRank,
 * rebuilds the cards from the reply and sets the prev and next buttons. activeTab, startingRank,
 * rankingType and isMyRank are shared state that every reload reads. GetActiveRankingType must run
 * before UpdateRankings, because it sets the rankingType handed to each card.
 */
using UnityEngine;
using Solleren.Eagle.Network;
using Eagle;
using System.Collections.Generic;

public class RankingDetailsContents : MonoBehaviour
{
    [SerializeField]
    private List<GameObject> tabs;

    [SerializeField]
    private GameObject classPointCardPrefab;
    [SerializeField]
    private GameObject classPointPlayerCardPrefab;

    [SerializeField]
    private GameObject medalCountCardPrefab;
    [SerializeField]
    private GameObject medalCountPlayerCardPrefab;

    [SerializeField]
	private GameObject winCountCardPrefab;
	[SerializeField]
	private GameObject winCountPlayerCardPrefab;

	[SerializeField]
	private GameObject playPointCardPrefab;
	[SerializeField]
	private GameObject playPointPlayerCardPrefab;

	[SerializeField]
    private UILabel rankingResetNoticeLabel;

    [SerializeField]
    private UIButton prevButton;
    [SerializeField]
    private UIButton nextButton;

    [SerializeField]
    private UITable rankingTable;
    [SerializeField]
    private UIScrollView rankingPanel;

    private RANKING_TYPE rankingType;

    /// <summary>
    /// Starts at -1 so the first SwitchTab call from Awake never hits its early return.
    /// </summary>
    private int activeTab = -1;
    /// <summary>
    /// Sent as the start rank on the next request. After a non-empty reply it holds the rank of the
    /// first entry returned, which NextPage and PrevPage then shift.
    /// </summary>
    private int startingRank = -3;
    private int rankPerPage = 50;

    /// <summary>
    /// Kept across tab switches: SwitchTab starts a new tab at -3 while this is true, and at rank 1
    /// once TopRanks has cleared it.
    /// </summary>
    private bool isMyRank = true;

    void Awake()
    {
        int storedTab = (int)SharedObjectManager.Get("RankingDetailsActiveTab");
        SwitchTab(storedTab);
    }

    public void SwitchTab(int active)
    {
        // Reselecting the current tab does nothing, so it neither resets paging nor reloads.
        if (activeTab == active) return;

        foreach (var tab in tabs)
        {
            tab.SetActive(false);
        }

        tabs[active].SetActive(true);

        activeTab = active;

        startingRank = isMyRank ? -3 : 1;

        // Tabs 0 and 1 hide the reset notice; tabs 2 and 3 show it.
        if (activeTab == 0 || activeTab == 1)
        {
            rankingResetNoticeLabel.gameObject.SetActive(false);
        }
        else
        {
            rankingResetNoticeLabel.gameObject.SetActive(true);
        }

        ReloadRankings();
    }

    private void ReloadRankings()
    {
        int typeId = GetActiveRankingType();

        int groupType = 1;

        var webAPI = WebAPIManager.GetInstance();

        // The reply is handled when the task completes; by then the card table has already been
        // cleared below.
        var task = webAPI.WebAPI.Interface.ListRankingAsync(webAPI.CharacterInfo.Id, typeId, groupType, startingRank)
            .OnComplete((t) =>
            {
                if (t.IsCompleted)
                {
                    if (t.Result.Rankings.Count > 0)
                    {
                        // Adopting the first returned rank keeps paging relative to what the
                        // server actually sent; if a reply starts at rank 38, NextPage then asks
                        // for 88.
                        startingRank = t.Result.Rankings[0].Rank;
                        UpdateRankings(t.Result.Rankings);
                    }
                    // Runs on empty replies too, so the buttons follow MaxRank even when no cards
                    // are built.
                    ShowPrevNextButton(t.Result.MaxRank);
                }
            });

        ResetRankings();
        // The retry callback calls ReloadRankings again with whatever tab and startingRank are
        // current when it runs.
        webAPI.WebAPI.StartTask(task, () => { ReloadRankings(); }, true);
    }

    private void ResetRankings()
    {
        // Null children are skipped; each remaining card object is destroyed.
        rankingTable.GetChildList().ForEach(ranking =>
        {
            if (ranking != null)
            {
                NGUITools.Destroy(ranking.gameObject);
            }
        });
    }

    private void UpdateRankings(List<RankingEntityInfo> rankings)
    {
        var webAPI = WebAPIManager.GetInstance();
        var characterId = webAPI.CharacterInfo.Id;
        // Counts position within this page, not the server rank, and only feeds the object name.
        var rank = 1;

        foreach (var rankingInfo in rankings)
        {
            var isSelf = rankingInfo.EntityId == characterId;
            var rankEntity = NGUITools.AddChild(rankingTable.gameObject, GetRankingCardPrefab(isSelf)) 
                as GameObject;
            // Four-digit padding makes the names compare in list order as strings, e.g. "0002"
            // before "0010".
            rankEntity.name = string.Format("{0:D4} - Ranking Entity Card", rank);

            var card = rankEntity.GetComponent<RankingCard>();
            // Every card built here is set up as an individual ranking.
            card.Setup(rankingInfo, rankingType, RANKING_GROUP_TYPE.INDIVIDUAL);
            rank++;
        }

        // The table is laid out once, after all cards are added, and the scroll view is then
        // reset.
        rankingTable.Reposition();
        rankingPanel.ResetPosition();
    }

    private GameObject GetRankingCardPrefab(bool isSelf)
    {
        // Tab order is 0 medal count, 1 class point, 2 win count and 3 play point; the player-card
        // variant marks the current character. Any other tab falls back to the regular medal card.
        switch (activeTab)
        {
            case 0:
                return isSelf ? medalCountPlayerCardPrefab : medalCountCardPrefab;
            case 1:
                return isSelf ? classPointPlayerCardPrefab : classPointCardPrefab;
            case 2:
                return isSelf ? winCountPlayerCardPrefab : winCountCardPrefab;
            case 3:
                return isSelf ? playPointPlayerCardPrefab : playPointCardPrefab;
            default:
                return medalCountCardPrefab;
        }
    }

    private int GetActiveRankingType()
    {
        // Defaults to medal count for an unknown tab, and stores the type in the field that
        // UpdateRankings passes to each card.
        rankingType = RANKING_TYPE.MEDAL_COUNT;

        switch (activeTab)
        {
            case 0:
                rankingType = RANKING_TYPE.MEDAL_COUNT;
                break;
            case 1:
                rankingType = RANKING_TYPE.CLASS_POINT;
                break;
            case 2:
                rankingType = RANKING_TYPE.WIN_COUNT;
                break;
            case 3:
                rankingType = RANKING_TYPE.PLAY_POINT;
                break;
        }

        return (int)rankingType;
    }

    private void ShowPrevNextButton(int maxRank)
    {
        // With rankPerPage 50 and startingRank 1, next is shown when MaxRank is 52 or more and
        // hidden at 51 or less.
        if (maxRank <= startingRank + rankPerPage)
        {
            nextButton.gameObject.SetActive(false);
        }
        else
        {
            nextButton.gameObject.SetActive(true);
        }

        // Prev is hidden only when the page starts at exactly rank 1.
        if (startingRank == 1)
        {
            prevButton.gameObject.SetActive(false);
        }
        else
        {
            prevButton.gameObject.SetActive(true);
        }
    }

    private void MyRank()
    {
        isMyRank = true;

        startingRank = -3;

        ReloadRankings();
    }

    private void NextPage()
    {
        startingRank = startingRank + rankPerPage;
        ReloadRankings();
    }

    private void PrevPage()
    {
        // Clamped so paging back never asks below rank 1: from 30, 30 - 50 = -20, which becomes 1.
        startingRank = startingRank - rankPerPage;

        if (startingRank < 1)
        {
            startingRank = 1;
        }

        ReloadRankings();
    }

    private void TopRanks()
    {
        isMyRank = false;

        startingRank = 1;

        ReloadRankings();
    }
}

/*
 * Copies a list of top rankings, in order, into the entry rows set up on this component.
 */
using UnityEngine;
using System.Collections.Generic;
using Solleren.Eagle.Network;

public class RankingTopTable : MonoBehaviour
{
    [SerializeField]
    private List<RankingTopEntry> rankEntries;

    public void Setup(List<RankingEntityInfo> rankingInfos)
    {
        // Needs at least as many entries as rankings; rows past the list's count are left as they
        // are.
        for (int i = 0; i < rankingInfos.Count; i++)
        {
            rankEntries[i].gameObject.SetActive(true);
            rankEntries[i].SetFromRankingEntityInfo(rankingInfos[i]);
        }
    }
}

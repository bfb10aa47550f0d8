/*
 * Fills a fixed set of ranking rows from a score list and can also fill a separate row for a
 * record outside the list. It then shows the panel and its stage-number balloon.
 */
using UnityEngine;

using System;
using System.Collections.Generic;
using System.Linq;

using Solleren;
using Solleren.IteratorTasks;

using Solleren.Eagle.Network;

public class TrialStageResultRanking : MonoBehaviour
{
    [SerializeField]
    private GameObject ballon;

    [SerializeField]
    private UILabel ballonLabel;

    [SerializeField]
    private List<TrialStageResultRankingLabel> stageRankingList;

    [SerializeField]
    private TrialStageResultRankingLabel outsideOfRange;

    public void SetInfo(string stage_number, List<TRIAL_STAGE_RESULT_RANKING_DATA> scoreList, TRIAL_STAGE_RESULT_RANKING_DATA outOfRangeData = null)
    {
        ballonLabel.text = stage_number;

        // The number of rows caps the display. With 5 rows and 3 scores, rows 0–2 are filled and
        // 3–4 hidden, and scores beyond the row count are ignored.
        for (int i = 0; i < this.stageRankingList.Count; ++i )
        {
            if (i < scoreList.Count)
            {
                stageRankingList[i].SetInfo(scoreList[i]);
                stageRankingList[i].SetActive(true);
            }
            else
            {
                stageRankingList[i].SetActive(false);
            }
        }

        // When either side is null, the out-of-range row is not touched and keeps its previous
        // state.
        if (this.outsideOfRange != null && outOfRangeData != null)
        {
            outsideOfRange.SetInfo(outOfRangeData);
            outsideOfRange.SetActive(true);
        }

        this.gameObject.SetActive(true);
        ballon.SetActive(true);
    }
}

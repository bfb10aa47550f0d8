/*
 * Builds the class history in a grid. The first card shows the character's current rank, with the
 * season name and term taken from the Extra field of the HoleSetSeasonInfo feature flag. After it
 * comes one card per past rank log, ordered by SeasonCode with the highest first.
 */
using Eagle.UI;
using UnityEngine;
using System.Collections.Generic;
using Solleren.Eagle.Network;
using System.Linq;
using CharacterInfo = Solleren.Eagle.Network.CharacterInfo;

public class ProfileClassPanel : UIBehaviour
{
    [SerializeField] private UIGrid grid;

    /// <summary> クラス関連情報を設定 </summary>
    public void SetInfo(List<ReplayBattleRankLogInfo> rankLogs, CharacterInfo characterInfo)
    {
        //現在のランク
        AddCurrentRankCard(characterInfo);

        //過去ログ
        rankLogs.OrderByDescending(t => t.SeasonCode).ToList()
            .ForEach(log => AddCard(log.SeasonName, log.SeasonTerm.ToString(), log.Rank, log.RankPoints.ToString()));
    }

    private void AddCurrentRankCard(CharacterInfo characterInfo)
    {
        var holeSetInfo = EnabledFeatures.Instance.GetFlagInfo("HoleSetSeasonInfo");
        if (holeSetInfo == null)
        {
            return;
        }

        //Extraからシーズン情報を取得
        string[] extrasAry = holeSetInfo.Extra.Split(',');
        // Extra is split on commas and needs at least four entries, of which entries 2 and 3 are
        // the season name and term. With fewer entries, or with no flag, the current card is
        // skipped while past logs are still listed.
        if (extrasAry.Length < 4)
        {
            return;
        }

        AddCard(extrasAry[2], extrasAry[3], characterInfo.Rank, characterInfo.RankPoints.ToString(), true);
    }

    private void AddCard(string seasonName, string seasonTerm, int rank, string rankPoints, bool isCurrentSeason = false)
    {
        var obj = LoadChildUIFromPath(grid.transform, "UIs/ProfileHUD/Profile Class BackLog Card");
        obj.GetComponent<ProfileClassCard>().SetInfo(seasonName, seasonTerm, rank, rankPoints, isCurrentSeason);
    }
}

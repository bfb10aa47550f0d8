/*
 * Collects the outcome of one trial stage attempt and checks it against the stage's clear
 * conditions. The constructor copies the stroke count, play points and elapsed time, runs each
 * condition check the stage data enables and adds one ClearConditionData per condition, then
 * counts newly earned trophies. IsStageClear and GetStateString read the collected results, and
 * the reward amounts are filled in later through SetFinishStageResult. The previous best records
 * and the trophies already held come from the stage log info held by the hole information.
 */
using System;
using System.Collections.Generic;
using Solleren.Eagle.Network;
using UnityEngine;
using System.Linq;

public class TrialStageResultData
{
    /// <summary>
    /// ステージデータ
    /// </summary>
    public TRIAL_STAGE_DATA stageData;

    /// <summary>
    /// 打数
    /// </summary>
    public int strokeCount;

    /// <summary>
    /// プレイポイント
    /// </summary>
    public int playPoint;

    /// <summary>
    /// 経過時間[msec]
    /// </summary>
    public int clearTime;

    /// <summary>
    /// ゴールド報酬
    /// </summary>
    public int rewardGold;

    /// <summary>
    /// ガチャポイント報酬
    /// </summary>
    public int rewardGachaPoint;

    /// <summary>
    /// クリア条件の種類
    /// </summary>
    public enum ClearCondition
    {
        // スコア
        Score,
        // PP
        PP,
        // 全リング
        Ring,
        // 制限時間
        Time,
        // リプレイ戦結果
        Battle,
        // フェアウェイキープ
        FairwayKeep,
        // ノーバンカー
        NoBunker,
        // ショット情報：最大飛距離
        ShotDistance,
        // オールナイスショット
        AllNiceShot,
    }

    /// <summary>
    /// クリアリザルト情報
    /// </summary>
    public class ClearConditionData
    {
        /// <summary>
        /// クリア条件の種類
        /// </summary>
        public ClearCondition condition;

        /// <summary>
        /// クリア条件を達成しているか
        /// </summary>
        public bool isAchieved;

        /// <summary>
        /// 条件表示の文字列
        /// </summary>
        public string conditionText;

        /// <summary>
        /// 実績値の文字列
        /// </summary>
        public string outcomeText;
    }
   
    /// <summary>
    /// クリア時の各クリア条件の結果
    /// </summary>
    public List<ClearConditionData> conditionResults;

    /// <summary>
    /// トライアルステージ成績ログ記録用テーブル
    /// </summary>
    public CharacterTrialStageLogInfo stageLogInfo;

    /// <summary>
    /// 今回獲得したトロフィーの数
    /// </summary>
    public int achievedTrophyCount;

    /// <summary>
    /// トライアルイベントステージかどうか
    /// </summary>
    public bool isTrialEvent;

    public TrialStageResultData(HoleRecord holeRecord, CharacterHoleInfo characterHoleInfo, HoleRingRoot holeRingRoot, CountDownTimer timer)
    {
        stageData = characterHoleInfo.GetTrialStage();
        this.strokeCount = holeRecord.StrokeCount;
        this.playPoint = holeRecord.GetPlayPoints();
        // Without a timer, clearTime is 0 and the time-limit check below adds no condition.
        this.clearTime = timer != null ? timer.CurrentTimeMilliseconds : 0;
        this.conditionResults = new List<ClearConditionData>();
        this.stageLogInfo =  characterHoleInfo.TrialStageLogInfo;
        this.isTrialEvent = characterHoleInfo.IsTrialEvent;

        // The checks fill conditionResults in this order, which is also the order in which labels
        // are shown and failure keys are joined. CheckTrophyAchievement must run last because it
        // reads IsStageClear from the finished list.
        CheckHoleRecord(holeRecord);
        CheckClearConditionHoleRing(holeRingRoot);
        CheckClearConditionTimeLimit(timer);
        CheckReplayBattleResult(holeRecord, characterHoleInfo.PlayRecordInfo);
        CheckTrophyAchievement(holeRecord);
    }

    public int CurrentTrophyCount
    {
        get { return stageLogInfo.TrophyCount; }
    }

    public int TotalTrophyCount
    {
        // Trophies held before this attempt plus those earned now; for example, 1 held and 2
        // earned give 3.
        get { return CurrentTrophyCount + achievedTrophyCount; }
    }

    /// <summary>
    /// Best records from the log; null when no record exists yet.
    /// </summary>
    public int? PlayPointRecord
    {
        get { return stageLogInfo.PlayPointRecord; }
    }

    public int? ClearTimeRecord
    {
        get { return stageLogInfo.ClearTimeRecord; }
    }

    public bool IsStageClear
    {
        get
        {
            // An empty result list counts as a clear because All returns true when there are no
            // elements; a null list counts as not cleared.
            return conditionResults != null &&
                    conditionResults.All(r => r.isAchieved);
        }
    }

    /// <summary>
    /// クリア条件未達成条件の文字列を取得する
    /// </summary>
    public string GetStateString()
    {
        // Failed conditions keep the order in which the constructor added them.
        var failedList = conditionResults
                        .Where(r => !r.isAchieved)
                        .Select(r => r.condition)
                        .ToList();
        if (failedList.Count == 0)
        {
            // When nothing failed, including a stage with no conditions, the clear key is
            // returned.
            return TrialStageScenario.Clear;
        }

        // The keys of all failed conditions are joined with no separator; for example, failing
        // Score and Time gives the Score key followed directly by the Time key.
        string failedString = string.Empty;
        foreach (var conditionEnum in failedList)
        {
            switch (conditionEnum)
            {
                case ClearCondition.Score:
                    failedString += TrialStageScenarioTable.DefaultKeyFailedScore;
                    break;
                case ClearCondition.PP:
                    failedString += TrialStageScenarioTable.DefaultKeyFailedPP;
                    break;
                case ClearCondition.Ring:
                    failedString += TrialStageScenarioTable.DefaultKeyFailedRing;
                    break;
                case ClearCondition.Time:
                    failedString += TrialStageScenarioTable.DefaultKeyFailedTime;
                    break;
                case ClearCondition.ShotDistance:
                    failedString += TrialStageScenarioTable.DefaultKeyFailedShotDistance;
                    break;
                case ClearCondition.FairwayKeep:
                    failedString += TrialStageScenarioTable.DefaultKeyFailedFairwayKeep;
                    break;
                case ClearCondition.NoBunker:
                    failedString += TrialStageScenarioTable.DefaultKeyFailedNoBunker;
                    break;
                case ClearCondition.AllNiceShot:
                    failedString += TrialStageScenarioTable.DefaultKeyFailedAllNiceShot;
                    break;
                case ClearCondition.Battle:
                    failedString += TrialStageScenarioTable.DefaultKeyFailedBattle;
                    break;
                default:
                    // A condition with no key is only logged and adds nothing to the string.
                    Debug.LogWarning(string.Format("Unknown Clear Condition: {0}", conditionEnum));
                    break;
            }
        }

        return failedString;
    }

    /// <summary>
    /// The rewards are not known at construction; TrialStageResult.Show displays whatever values
    /// are here, which is 0 if this method was never called.
    /// </summary>
    public void SetFinishStageResult(int gold, int gachaPoint)
    {
        rewardGold = gold;
        rewardGachaPoint = gachaPoint;
    }

    private void AddClearConditionData(ClearCondition condition, bool isAchieved, string conditionText, string outcomeText)
    {
        ClearConditionData data = new ClearConditionData();
        // The object is added before its fields are set; because it is a class, the list holds the
        // same instance that is filled in below.
        conditionResults.Add(data);

        data.condition = condition;
        data.isAchieved = isAchieved;
        data.conditionText = conditionText;
        data.outcomeText = outcomeText;
    }

    /// <summary>
    /// ホール情報から、クリア条件を照合する
    /// </summary>
    private void CheckHoleRecord(HoleRecord holeRecord)
    {
        // The stroke condition passes at or below clear_stroke; with a limit of 4, 4 strokes clear
        // and 5 fail. The outcome text shows the actual stroke count.
        if (stageData.HasClearStrokeCount)
        {
            // 打数
            bool isClear = strokeCount <= stageData.clear_stroke;
            string outcomeText = string.Format(TextManager.GetString("TRIAL_STAGE_OUTCOME_STROKE_COUNT_LABEL"), strokeCount);
            AddClearConditionData(ClearCondition.Score, isClear, stageData.ClearStrokeCountText, outcomeText);
        }

        // Play points pass at or above clear_pp; with a limit of 300, 300 clears and 299 fails.
        if (stageData.HasClearPlayPoint)
        {
            // PP
            bool isClear = playPoint >= stageData.clear_pp;
            string outcomeText = string.Format(TextManager.GetString("TRIAL_STAGE_OUTCOME_PLAY_POINT_LABEL"), playPoint);
            AddClearConditionData(ClearCondition.PP, isClear, stageData.ClearPlayPointText, outcomeText);
        }

        // This condition passes only when the ratio is exactly 100.
        if (stageData.HasClearFairwayKeep)
        {
            // フェアウェイキープ
            bool isClear = holeRecord.GetFairwayKeepRatio() == 100;
            // This condition and the ones below pass empty outcome text, so their result label
            // hides its outcome background.
            AddClearConditionData(ClearCondition.FairwayKeep, isClear, stageData.ClearFairwayKeepText, string.Empty);
        }

        if (stageData.HasClearNoBunker)
        {
            // ノーバンカー
            bool isClear = !holeRecord.HasBunkerShot();
            AddClearConditionData(ClearCondition.NoBunker, isClear, stageData.ClearNoBunkerText, string.Empty);
        }

        // The longest shot is rounded with the PlayPoint helper and cut to an int before it is
        // compared with the target in yards.
        if (stageData.HasClearShotDistance)
        {
            // ショット情報：最大飛距離
            bool isClear = (int)PlayPoint.RoundAsStringF1(holeRecord.GetMaxShotYards()) >= stageData.GetClearShotDistanceYards();
            AddClearConditionData(ClearCondition.ShotDistance, isClear, stageData.ClearShotDistanceText, string.Empty);
        }

        if (stageData.HasClearAllNiceShot)
        {
            // オールナイスショット
            bool isClear = holeRecord.IsAllNiceShot();
            AddClearConditionData(ClearCondition.AllNiceShot, isClear, stageData.ClearAllNiceShotText, string.Empty);
        }
    }

    /// <summary>
    /// リングクリア情報から、クリア条件を照合する
    /// </summary>
    /// <param name="holeRingRoot"></param>
    private void CheckClearConditionHoleRing(HoleRingRoot holeRingRoot)
    {
        // The ring condition is added only when the stage asks for it and ring data exists;
        // without ring data the condition is left out rather than failed, so it cannot block a
        // clear.
        if (!stageData.HasClearHoleRing || holeRingRoot == null)
        {
            return;
        }
        AddClearConditionData(ClearCondition.Ring, holeRingRoot.IsHitAllRings(), stageData.ClearHoleRingText, string.Empty);
    }

    /// <summary>
    /// タイム情報から、クリア条件を照合する
    /// </summary>
    /// <param name="timer"></param>
    private void CheckClearConditionTimeLimit(CountDownTimer timer)
    {
        // Without a timer, the condition is left out entirely, as with rings.
        if (!stageData.HasClearTimeLimit || timer == null)
        {
            return;
        }
        // タイマーに残り時間があればクリア
        AddClearConditionData(ClearCondition.Time, timer.RemainTime > 0, stageData.ClearTimeLimitText, string.Empty);
    }

    /// <summary>
    /// リプレイバトル情報から、クリア条件を照合する
    /// </summary>
    private void CheckReplayBattleResult(HoleRecord holeRecord, HolePlayRecordInfo info)
    {
        // The play record is turned into total data for this hole, and whether the player won
        // decides the condition.
        if (!stageData.HasClearReplayBattle || info == null)
        {
            return;
        }
        HoleResultInfo.TotalData resultData = info.ToTotalData(holeRecord);
        AddClearConditionData(ClearCondition.Battle, resultData.IsPlayerWin, stageData.ClearReplayBattleText, string.Empty);
    }

    /// <summary>
    /// トロフィーのスコアから獲得したトロフィーを求める
    /// </summary>
    private void CheckTrophyAchievement(HoleRecord holeRecord)
    {
        // Trophies are counted only when the stage is cleared.
        if (!IsStageClear)
        {
            return;
        }
        var scoreList = stageData.TrophyScoreList;
        // When every trophy threshold is already held, no more trophies can be earned.
        if (scoreList.Length <= CurrentTrophyCount)
        {
            return;
        }

        int totalCount = 0;
        // Each threshold met counts as one trophy. For play points, thresholds 100, 200 and 300
        // with 250 points meet two.
        if (stageData.IsTrophyConditionPlayPoint)
        {
            totalCount = scoreList.Where(s => s <= playPoint).Count();
        }

        // Time thresholds are in seconds and are met when clearTime, in milliseconds, does not
        // exceed them; thresholds 60, 45 and 30 with 40000 ms meet the first two.
        if (stageData.IsTrophyConditionClearTime)
        {
            // スコアはミリ秒に変換しての比較
            totalCount = scoreList.Where(s => s*1000 >= clearTime).Count();
        }

        // Only thresholds beyond those already held are new, and the result is never negative; for
        // example, 2 met with 1 held gives 1, and a weaker attempt gives 0.
        achievedTrophyCount = Mathf.Max(totalCount - CurrentTrophyCount, 0);
    }
}

/*
 * Plays a timed rank result sequence from a ResultInfo. SetInfo must supply the data before Start
 * runs, because Start reads it to set the before and after rank icons. Start then runs three
 * coroutines one after another: a rank change banner, the points gained or lost, and a gauge whose
 * balloon slides from the starting points to the final points out of 1000. The touch panel enabled
 * in Awake stays active until the whole sequence ends.
 */
using UnityEngine;
using System.Collections;

public class ReplayBattleRankResult : MonoBehaviour
{
    public struct ResultInfo
    {
        public int beforeRank;
        public int afterRank;
        public int beforePoints;
        public int afterPoints;

        /// <summary>
        /// A larger rank number counts as higher, so going from 3 to 4 is a rank up.
        /// </summary>
        public bool IsRankUp { get { return beforeRank < afterRank; } }
        public bool IsRankDown { get { return beforeRank > afterRank; } }
    }

    private const float showRankChangeWait = 3.0f;
    private const float showRankPointWait = 2.0f;
    private const float showPointGaugeWait = 2.0f;

    private const float moveBalloonWait = 0.5f;
    private const float moveBalloonPerSec = 0.5f;
    private const float moveBalloonPosMax = 440.0f; // 1000 * 0.44

    [SerializeField]
    UISprite[] currentRankIcons;
    [SerializeField]
    UISprite[] changedRankIcons;
    [SerializeField]
    GameObject rankUpRoot;
    [SerializeField]
    GameObject rankDownRoot;
    [SerializeField]
    GameObject rankExonerationRoot;
    [SerializeField]
    GameObject rankPointRoot;
    [SerializeField]
    UILabel rankPointLabel;
    [SerializeField]
    GameObject rankBarRoot;
    [SerializeField]
    GameObject rankBalloonRoot;
    [SerializeField]
    GameObject remainPointRoot;
    [SerializeField]
    UILabel currentPointLabel;
    [SerializeField]
    UILabel remainPointLabel;
    [SerializeField]
    GameObject nextChallengeRoot;
    [SerializeField]
    UISprite[] nextChallengeSprites;
    [SerializeField]
    GameObject screenTouchPanel;

    private ResultInfo resultInfo;
    PlayerRankTable rankTable;

    public void SetInfo(ResultInfo info)
    {
        resultInfo = info;
    }

    void Awake()
    {
        rankUpRoot.SetActive(false);
        rankDownRoot.SetActive(false);
        rankExonerationRoot.SetActive(false);
        rankBalloonRoot.SetActive(false);
        rankPointRoot.SetActive(false);
        rankBarRoot.SetActive(false);
        nextChallengeRoot.SetActive(false);
        remainPointRoot.SetActive(false);
        screenTouchPanel.SetActive(true);
    }

    IEnumerator Start()
    {
        rankTable = MasterDataManager.Instance.Get<PlayerRankTable>();

        SetCurrentRankIcons(resultInfo.beforeRank);
        SetChangedRankIcons(resultInfo.afterRank);

        yield return StartCoroutine(ShowRankChange());
        yield return StartCoroutine(ShowRankPoint());
        yield return StartCoroutine(ShowPointGauge());

        screenTouchPanel.SetActive(false);
    }

    void SetCurrentRankIcons(int rank)
    {
        var data = rankTable.Get(rank);

        foreach (var icon in currentRankIcons) {
            icon.spriteName = data.name;
        }
    }

    void SetChangedRankIcons(int rank)
    {
        var data = rankTable.Get(rank);

        foreach (var icon in changedRankIcons) {
            icon.spriteName = data.name;
        }
    }

    void SetNextChallenge()
    {
        // The next challenge notice only appears when points land exactly on a bound: 0 at a rank
        // where demotion can happen, or 1000 at any rank below the maximum.
        if (resultInfo.afterPoints != 0 && resultInfo.afterPoints != 1000) {
            return;
        }

        if (resultInfo.afterPoints == 0 && !PlayerRankTable.IsDemotiveRank(resultInfo.afterRank)) {
            return;
        }

        if (resultInfo.afterPoints == 1000 && (int)PlayerRankTable.GetMaxRank().code == resultInfo.afterRank) {
            return;
        }

        remainPointRoot.SetActive(false);
        nextChallengeRoot.SetActive(true);

        // 階級：アップの場合はClassup_Fontを、ダウンの場合はClassdown_Fontを表示
        string spriteName = (resultInfo.afterPoints == 0) ? "Classdown_Font" : "Classup_Font";
        nextChallengeSprites[0].spriteName = spriteName + "1";
        nextChallengeSprites[1].spriteName = spriteName + "2";
        nextChallengeSprites[2].spriteName = spriteName + "3";
    }

    GameObject GetRankChangeObject()
    {
        if (resultInfo.IsRankUp) {
            return rankUpRoot;
        }
        if (resultInfo.IsRankDown) {
            return rankDownRoot;
        }

        // With no rank change, the exoneration banner is shown only when the player started at 0
        // points on a demotive rank; every other case shows no banner, and ShowRankChange then
        // skips its wait.
        if (resultInfo.beforePoints == 0) {
            if (!PlayerRankTable.IsDemotiveRank(resultInfo.beforeRank)) {
                return null;
            }

            return rankExonerationRoot;
        }

        return null;
    }

    /// <summary>
    /// A rank change restarts the gauge at the opposite end, 0 after a rank up and 1000 after a
    /// rank down; otherwise it starts at the previous points.
    /// </summary>
    int GetInitialRankPoint()
    {
        if (resultInfo.IsRankUp) {
            return 0;
        }
        if (resultInfo.IsRankDown) {
            return 1000;
        }

        return resultInfo.beforePoints;
    }

    /// <summary>
    /// For example, a rank down ending at 800 gives 800 - 1000 = -200, and a rank up ending at 150
    /// gives 150 - 0 = +150.
    /// </summary>
    int GetRewardRankPoint()
    {
        return resultInfo.afterPoints - GetInitialRankPoint();
    }

    IEnumerator ShowRankChange()
    {
        // 昇格が無いなら飛ばす
        GameObject rankObject = GetRankChangeObject();
        if (rankObject == null) {
            yield break;
        }

        rankObject.SetActive(true);
        yield return new WaitForSeconds(showRankChangeWait);
        rankObject.SetActive(false);
    }

    IEnumerator ShowRankPoint()
    {
        int point = GetRewardRankPoint();
        // The three section format prints +150, -200, or ±0 for zero.
        rankPointLabel.text = point.ToString("+#;-#;±0");

        rankPointRoot.SetActive(true);
        yield return new WaitForSeconds(showRankPointWait);
        rankPointRoot.SetActive(false);
    }

    IEnumerator ShowPointGauge()
    {
        rankBarRoot.SetActive(true);
        rankBalloonRoot.SetActive(true);
        remainPointRoot.SetActive(true);

        int initialPoint = GetInitialRankPoint();
        int rewardPoint = GetRewardRankPoint();

        UpdatePointGauge(initialPoint);

        yield return new WaitForSeconds(moveBalloonWait);

        // The loop runs for moveBalloonWait seconds while progress is time divided by
        // moveBalloonPerSec; both are 0.5, so progress climbs to about 1, and any overshoot from
        // the last frame is replaced by the exact final value set after the loop.
        float time = 0.0f;
        while (time < moveBalloonWait) {
            time += Time.deltaTime;

            int point = initialPoint + (int)(rewardPoint * (time / moveBalloonPerSec));
            UpdatePointGauge(point);

            yield return null;
        }

        UpdatePointGauge(initialPoint + rewardPoint);

        // SetNextChallenge runs after the final value is shown so that it can swap the remaining
        // points display for the notice.
        SetNextChallenge();

        yield return new WaitForSeconds(showPointGaugeWait);
    }

    void UpdatePointGauge(int currentPoint)
    {
        currentPointLabel.text = currentPoint.ToString();
        remainPointLabel.text = (1000 - currentPoint).ToString();

        var pos = rankBalloonRoot.transform.localPosition;
        // Points map linearly onto 0 to 440 units, so 500 points puts the balloon at x 220.
        pos.x = (float)currentPoint / 1000.0f * moveBalloonPosMax;
        rankBalloonRoot.transform.localPosition = pos;
    }
}

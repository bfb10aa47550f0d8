/*
 * Keeps the per-hole results of a replay battle in a list held under a shared key and draws them
 * as a score table. ReplayBattleHoleResultUI.ShowReplayBattleResult turns the finished hole record
 * and the opponent's play record into a HoleResultInfo and appends it to that shared list. It then
 * runs a coroutine that builds a header, one HoleResult row per hole of the hole set and a footer
 * of totals. Rows for holes that are not yet in the list are shown blank. The list persists
 * between calls, so each finished hole adds one entry, and the footer totals come from
 * HoleResultInfo.Total over the whole list.
 */
using Solleren.Eagle.Network;
using Eagle;
using Eagle.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ホールごとのバトル結果
/// </summary>
public class HoleResultInfo
{
    /// <summary>
    /// A new result starts unfinished, with zero scores and PP; HoleResult rows show such a result
    /// with only its par filled in and the score cells blank.
    /// </summary>
    public HoleResultInfo(int holeNum, int par)
    {
        HoleNum = holeNum;
        Par = par;
        Finished = false;
    }

    /// <summary>
    /// Key for the shared list of results, so results recorded on earlier holes are still there
    /// when later holes are shown.
    /// </summary>
    public static readonly string sharedKey = "ReplayBattleResult#HoleResultList";

    public bool Finished { get; set; }
    public int HoleNum { get; set; }
    public int Par { get; set; }
    /// <summary>
    /// Read as a score relative to par: SetScore maps 0 to the Par icon and -1 to Birdie, and the
    /// opponent's value is computed as last shot number minus par.
    /// </summary>
    public int PlayerScore { get; set; }
    public int OpponentScore { get; set; }
    public int PlayerPP { get; set; }
    public int OpponentPP { get; set; }

    /// <summary>
    /// Set only when the opponent's record was present for this hole; Total reports opponent data
    /// if any single hole has it, and rows without it blank the opponent cells.
    /// </summary>
    public bool HasOpponentData { get; set; }

    /// <summary>
    /// 保存されているホール結果一覧を取得します。
    /// </summary>
    /// <returns>ホール結果一覧</returns>
    public static List<HoleResultInfo> Get()
    {
        // Returns the registered list itself, so callers such as ShowReplayBattleResult that Add
        // to it change the shared state; when Get yields null, an empty list is created and
        // registered first.
        var holeResultInfos = (List<HoleResultInfo>)SharedObjectManager.Get(sharedKey);
        if (holeResultInfos == null)
        {
            holeResultInfos = new List<HoleResultInfo>();
            SharedObjectManager.Register(sharedKey, holeResultInfos);
        }
        return holeResultInfos;
    }

    /// <summary>
    /// 保存されているホール結果をクリアします。
    /// </summary>
    public static void Clear()
    {
        // Empties the existing list in place rather than replacing it, so a reference already
        // taken from Get also becomes empty; registering again covers the case where no list
        // existed.
        var holeResultList = (List<HoleResultInfo>)SharedObjectManager.Get(sharedKey);
        if (holeResultList == null)
        {
            holeResultList = new List<HoleResultInfo>();
        }
        holeResultList.Clear();
        SharedObjectManager.Register(sharedKey, holeResultList);
    }

    /// <summary>
    /// 保存されているホール結果をもとに合計スコアを計算します。
    /// </summary>
    public static TotalData Total()
    {
        // Sums every stored hole; unplayed holes are not in the list, so they add nothing. For
        // example, holes at par 4 and par 3 with player scores +1 and -1 give a par total of 7 and
        // a player total of 0.
        var total = new TotalData();

        var holeResultInfos = Get();

        foreach (var holeResultInfo in holeResultInfos)
        {
            total.par += holeResultInfo.Par;
            total.playerScore += holeResultInfo.PlayerScore;
            total.playerPP += holeResultInfo.PlayerPP;
            total.opponentScore += holeResultInfo.OpponentScore;
            total.opponentPP += holeResultInfo.OpponentPP;
            if (holeResultInfo.HasOpponentData)
            {
                total.hasOpponentData = true;
            }
        }

        return total;
    }

    /// <summary>
    /// Totals for the whole list, where a lower score is better and PP only breaks a tie on score.
    /// </summary>
    public struct TotalData
    {
        public int par;
        public int playerScore;
        public int playerPP;
        public int opponentScore;
        public int opponentPP;
        public bool hasOpponentData;

        // 勝ち負け判定
        public bool IsScoreEven { get { return playerScore == opponentScore && playerPP == opponentPP; } }
        /// <summary>
        /// Example: with both sides at +2, player PP of 300 against 250 is a win; at +1 against +2
        /// the player wins whatever the PP.
        /// </summary>
        public bool IsScoreWin { get { return playerScore < opponentScore || (playerScore == opponentScore && playerPP > opponentPP); } }
        /// <summary>
        /// Mirror of IsScoreWin from the opponent's side; when both score and PP are equal, neither
        /// win nor lose holds and IsScoreEven does.
        /// </summary>
        public bool IsScoreLose { get { return opponentScore < playerScore || (opponentScore == playerScore && opponentPP > playerPP); } }

        // 対戦相手がいるかチェックする
        public bool IsSinglePlay { get { return !hasOpponentData; } }
        /// <summary>
        /// Without opponent data on any hole, draw, win and lose are all false, so a solo round has
        /// no outcome of its own.
        /// </summary>
        public bool IsDraw { get { return !IsSinglePlay && IsScoreEven; } }
        public bool IsPlayerWin { get { return !IsSinglePlay && IsScoreWin; } }
        public bool IsPlayerLose { get { return !IsSinglePlay && IsScoreLose; } }
    }
}

/// <summary>
/// One row of the result table; Awake resolves all child widgets by path, so SetupHole needs Awake
/// to have run on the row first.
/// </summary>
public class HoleResult : MonoBehaviour
{
    /// <summary>
    /// Label colors chosen by SetScore for under par, at par and over par.
    /// </summary>
    Color32 MINUS_COLOR = new Color32(230, 7, 54, 255);
    Color32 ZERO_COLOR = new Color32(74, 55, 43, 255);
    Color32 PLUS_COLOR = new Color32(3, 86, 211, 255);

    GameObject currentHoleHighlight;

    UILabel holeLabel;
    UILabel holePar;

    UILabel playerScore;
    UISlicedSprite playerScoreIcon;
    UILabel playerPP;

    UILabel opponentScore;
    UISlicedSprite opponentScoreIcon;
    UILabel opponentPP;

    UISlicedSprite holeTableBackgound;

    void Awake()
    {
        currentHoleHighlight = transform.FindChild("Hole/Current Hole Highlight").gameObject;

        holeLabel = transform.FindChild("Hole/Hole Label").GetComponent<UILabel>();
        holePar = transform.FindChild("Hole/Par Label").GetComponent<UILabel>();

        playerScore = transform.FindChild("Hole/Player Score Label").GetComponent<UILabel>();
        playerScoreIcon = transform.FindChild("Hole/Player Score Icon").GetComponent<UISlicedSprite>();
        playerPP = transform.FindChild("Hole/Player PP Label").GetComponent<UILabel>();

        opponentScore = transform.FindChild("Hole/Enemy Score Label").GetComponent<UILabel>();
        opponentScoreIcon = transform.FindChild("Hole/Enemy Score Icon").GetComponent<UISlicedSprite>();
        opponentPP = transform.FindChild("Hole/Enemy PP Label").GetComponent<UILabel>();

        holeTableBackgound = transform.FindChild("Hole/Table Center Background").GetComponent<UISlicedSprite>();
    }
    /// <summary>
    /// ホールリザルトをセットアップする
    /// </summary>
    /// <param name="holeNumber">対象ホールのホール番号</param>
    /// <param name="isCurrent">対象ホールが今回のリプレイ戦で最後にプレイしたホールか</param>
    /// <param name="holeResultInfo">対象ホールでのリザルト情報(スコア見る)</param>
    public void SetupHole(int holeNumber, bool isCurrent, HoleResultInfo holeResultInfo)
    {
        // 今回プレイしたホールの場合、ハイライトを有効にする
        currentHoleHighlight.SetActive(isCurrent);
        // The center background switches between the "Table center on" and "Table center off"
        // sprites together with the highlight.
        holeTableBackgound.spriteName = string.Format("Table center {0}", isCurrent == true ? "on" : "off");

        // ホール番号をセットする
        holeLabel.text = holeNumber.ToString();

        // Parをセットする
        holePar.text = holeResultInfo.Par.ToString();

        // Only finished results get scores; CreateCurrentHoleResult marks each result it builds as
        // finished, while placeholders made in LoadTable stay unfinished.
        if (holeResultInfo.Finished)
        {
            // プレイヤーのPPをセットする
            playerPP.text = holeResultInfo.PlayerPP.ToString();

            // プレイヤーのスコアをセットする
            SetScore(holeResultInfo.PlayerScore, playerScore, playerScoreIcon);

            // 対戦相手のPPをセットする
            opponentPP.text = holeResultInfo.OpponentPP.ToString();

            // 対戦相手のスコアをセットする
            SetScore(holeResultInfo.OpponentScore, opponentScore, opponentScoreIcon);

            // 対戦相手がシングルプレイだった時は、対戦相手側の表記は未定の表記にする
            if (holeResultInfo.HasOpponentData == false)
            {
                // Opponent values are filled first and then blanked here, so a solo hole shows
                // empty opponent cells with the icon hidden rather than zeros.
                hideOpponentScoreInfo();
            }
        }
        else
        {
            // プレイヤーのスコアと対戦相手のスコアを未定にする
            playerScore.text = string.Empty;
            // Blank labels and hidden icons mark a hole that has not been played yet.
            playerPP.text = string.Empty;
            playerScoreIcon.gameObject.SetActive(false);
            hideOpponentScoreInfo();
        }
    }

    /// <summary>
    /// Shared by the unfinished case and the finished-without-opponent case.
    /// </summary>
    private void hideOpponentScoreInfo()
    {
        opponentScore.text = string.Empty;
        opponentPP.text = string.Empty;
        opponentScoreIcon.gameObject.SetActive(false);
    }

    /// <summary>
    /// スコアラベルとアイコンをセットする
    /// </summary>
    void SetScore(int score, UILabel scoreLabel, UISlicedSprite scoreIcon)
    {
        // スコアラベルをセットする
        scoreLabel.text = string.Format("({0:+#;-#;0})", score);

        // スコアの数値によってフォントの色を変える
        if (score < 0)
        {
            // The color follows the sign of the score relative to par; the label above uses format
            // sections, so 3 shows as "(+3)", -2 as "(-2)" and 0 as "(0)".
            scoreLabel.color = MINUS_COLOR;
        }
        else if (score == 0)
        {
            scoreLabel.color = ZERO_COLOR;
        }
        else
        {
            scoreLabel.color = PLUS_COLOR;
        }

        // スコアアイコンをセットする
        var scoreIconType = string.Empty;
        // Only scores from -3 to +2 have an icon type; the sprite name is "Score " plus the type,
        // so -1 becomes "Score Birdie". Any other value, such as +3 or -4, leaves the type empty,
        // and the icon is hidden below.
        switch (score)
        {
            case -3:
                scoreIconType = "Albatross";
                break;
            case -2:
                scoreIconType = "Eagle";
                break;
            case -1:
                scoreIconType = "Birdie";
                break;
            case 0:
                scoreIconType = "Par";
                break;
            case 1:
                scoreIconType = "Bogey";
                break;
            case 2:
                scoreIconType = "Doublebogey";
                break;
            default:
                break;
        }
        if (scoreIconType != string.Empty)
        {
            scoreIcon.spriteName = string.Format("Score {0}", scoreIconType);
        }
        else
        {
            scoreIcon.gameObject.SetActive(false);
        }
    }
}

/// <summary>
/// Last table element, holding the totals computed by HoleResultInfo.Total.
/// </summary>
public class HoleResultTableFooter : MonoBehaviour
{
    UILabel parTotal;
    UILabel playerScoreTotal;
    UILabel playerPPTotal;
    UILabel opponentScoreTotal;
    UILabel opponentPPTotal;

    void Awake()
    {
        parTotal = transform.FindChild("Label Par Total").GetComponent<UILabel>();
        playerScoreTotal = transform.FindChild("Label Player Score Total").GetComponent<UILabel>();
        playerPPTotal = transform.FindChild("Label Player PP Total").GetComponent<UILabel>();
        opponentScoreTotal = transform.FindChild("Label Enemy Score Total").GetComponent<UILabel>();
        opponentPPTotal = transform.FindChild("Label Enemy PP Total").GetComponent<UILabel>();
    }

    /// <summary>
    /// Totals are shown as plain numbers, with PP suffixed (1200 becomes "1200 PP"); the opponent
    /// columns are filled only when opponent data exists.
    /// </summary>
    public void SetupTableFooter(int par, int playerScore, int playerPP, int opponentScore, int opponentPP, bool hasOpponentData)
    {
        // 合計 Hole を設定する
        parTotal.text = par.ToString();

        // 合計プレイヤーのスコアを設定する
        playerScoreTotal.text = playerScore.ToString();

        // 合計プレイヤーのPPを設定する
        playerPPTotal.text = string.Format("{0} PP", playerPP);

        // 合計対戦相手のスコアを設定する
        if (hasOpponentData)
        {
            opponentScoreTotal.text = opponentScore.ToString();
            opponentPPTotal.text = string.Format("{0} PP", opponentPP);
        }
        else
        {
            // Without an opponent the totals are blanked, matching the blank opponent cells in the
            // rows.
            opponentScoreTotal.text = string.Empty;
            opponentPPTotal.text = string.Empty;
        }
    }
}

/// <summary>
/// First table element; it only holds the two name labels, which AddTableHeader fills.
/// </summary>
public class HoleResultTableHeader : MonoBehaviour
{
    UILabel playerNameLabel;
    UILabel opponentNameLabel;

    void Awake()
    {
        playerNameLabel = transform.FindChild("Label Player Name").GetComponent<UILabel>();
        opponentNameLabel = transform.FindChild("Label Enemy Name").GetComponent<UILabel>();
    }

    public void SetPlayerName(string playerName)
    {
        playerNameLabel.text = playerName;
    }

    public void SetOpponentName(string opponentName)
    {
        opponentNameLabel.text = opponentName;
    }
}

/// <summary>
/// Hole result screen shown after a hole of a replay battle; it owns the result table and the
/// button that asks for the next hole or the final result.
/// </summary>
public class ReplayBattleHoleResultUI : UIBehaviour
{
    /// <summary>
    /// Resource folder of the header, row and footer prefabs; LoadChildUI is given this prefix plus
    /// the prefab name.
    /// </summary>
    readonly string basePath = "UIs/GolfCourseHUD/2DParts/Replay Battle Hole Result UI/";

    UITable resultTable;
    UILabel holeSetInfo;
    ReplayBattleNextHoleButton nextHoleButton;
    GameObject tableBackground;
    GameObject holeResultPanel;

    void Awake()
    {
        holeResultPanel = transform.FindChild("Anchor - Center/Hole Result Panel").gameObject;
        resultTable = transform.FindChild("Anchor - Center/Hole Result Panel/Hole Result Table").GetComponent<UITable>();
        holeSetInfo = transform.FindChild("Anchor - Top/Hole Set Info Panel/Hole Set Info Root/Hole Set Info Label").GetComponent<UILabel>();
        nextHoleButton = transform.FindChild("Anchor - Bottom/Next Hole Button Panel/Next Hole Button").GetComponent<ReplayBattleNextHoleButton>();
        tableBackground = transform.FindChild("Anchor - Center/Hole Result Panel/Background").gameObject;
    }

    // リプレイバトルの結果をUIに反映する
    public void ShowReplayBattleResult(HoleRecord holeRecord, bool isLastHole)
    {
        // プレイ情報を取得する
        var characterHoleInfo = SharedObjectManager.Get<CharacterHoleInfo>();

        // プレイ結果を取得する
        var holeResultInfoList = HoleResultInfo.Get();

        // 今回プレイしたホールの結果をプレイ結果に追加する
        var currentHoleResult = CreateCurrentHoleResult(characterHoleInfo, holeRecord);
        // The entry has to be added before LoadTable runs, because the rows and the footer totals
        // both read this same shared list.
        holeResultInfoList.Add(currentHoleResult);

        SetupHoleSetInfo();

        // テーブルの内容を作成する
        StartCoroutine(LoadTable(characterHoleInfo));

        // ボタンを調整する
        nextHoleButton.SetButton(isLastHole);

    }

    private void SetupHoleSetInfo()
    {
        var characterHoleInfo = SharedObjectManager.Get<CharacterHoleInfo>();
        holeSetInfo.text = characterHoleInfo.GetHoleSetDescription();
    }

    /// <summary>
    /// Builds a finished result for the hole being played. Player values come from the hole record;
    /// opponent values come from the replay's play record only when enemy data is present, and
    /// otherwise stay zero with HasOpponentData false.
    /// </summary>
    HoleResultInfo CreateCurrentHoleResult(CharacterHoleInfo characterHoleInfo, HoleRecord holeRecord)
    {
        // 今回プレイしたホールのスコアを計算する
        var holeResultInfo = new HoleResultInfo(characterHoleInfo.GetHoleData().hole_num, characterHoleInfo.GetHoleData().par);

        holeResultInfo.PlayerScore = holeRecord.GetScore();
        holeResultInfo.PlayerPP = holeRecord.GetPlayPoints();

        if (characterHoleInfo.IsEnemyDataPresent())
        {
            var lastShotRecordIndex = characterHoleInfo.PlayRecordInfo.ShotRecords.Count - 1;
            // The opponent score is the number of the last recorded shot minus par: a last shot
            // numbered 5 on a par 4 gives +1. An empty ShotRecords list would make the index -1,
            // so the record needs at least one shot.
            holeResultInfo.OpponentScore = characterHoleInfo.PlayRecordInfo.ShotRecords[lastShotRecordIndex].ShotNumber - characterHoleInfo.GetHoleData().par;
            holeResultInfo.OpponentPP = characterHoleInfo.PlayRecordInfo.PlayPoint;
            holeResultInfo.HasOpponentData = true;
        }

        holeResultInfo.Finished = true;

        return holeResultInfo;
    }

    private void AddTableHeader(CharacterHoleInfo characterHoleInfo)
    {
        var tableHeaderGO = LoadChildUI(resultTable.transform, basePath + "1 - Hole Result Left Root");
        var tableHeader = tableHeaderGO.GetComponent<HoleResultTableHeader>();

        // The player name comes from the logged-in character info; the opponent name needs enemy
        // data and is left empty otherwise.
        tableHeader.SetPlayerName( WebAPIManager.GetInstance().CharacterInfo.Name );

        if(characterHoleInfo.IsEnemyDataPresent())
        {
            tableHeader.SetOpponentName(characterHoleInfo.PlayRecordInfo.CharacterName);
        }
        else
        {
            tableHeader.SetOpponentName(string.Empty);
        }
    }

    private void AddTableFooter()
    {
        // Totals are read from the shared list, which already includes the hole added in
        // ShowReplayBattleResult.
        var total = HoleResultInfo.Total();
        
        var tableFooterGO = LoadChildUI(resultTable.transform, basePath + "3 - Hole Result Right Root");
        var tableFooter = tableFooterGO.GetComponent<HoleResultTableFooter>();
                
        tableFooter.SetupTableFooter(total.par, total.playerScore, total.playerPP, total.opponentScore, total.opponentPP, total.hasOpponentData);
    }

    /// <summary>
    /// Builds the table in a set order: header, one row per hole of the hole set, then footer. It
    /// then repositions the table and stretches the background to fit.
    /// </summary>
    IEnumerator LoadTable(CharacterHoleInfo characterHoleInfo)
    {
        var initPosition = holeResultPanel.transform.localPosition;
        // The panel is parked far off screen while rows are created and laid out, so the
        // half-built table is not seen; the saved position is restored at the end.
        holeResultPanel.transform.localPosition =  new Vector3(9999.9f, 9999.9f, 9999.9f);
        // テーブルの中身を組み立てる

        AddTableHeader(characterHoleInfo);

        List<HoleResultInfo> holeResultInfoList = HoleResultInfo.Get();

        // holeNum is a 1-based row counter across the hole set, while holeList and the results
        // list are 0-based, hence holeNum - 1 below.
        for (int holeNum = 1; holeNum <= characterHoleInfo.GetHoleCount(); holeNum++)
        {
            // 今回のホール情報を取得
            var holeList = characterHoleInfo.GetHoleList();            

            // テーブルの1行を作成する
            var holeResultGO = LoadChildUI(resultTable.transform, basePath + "2 - Hole Result");
            // Row names carry a two-digit counter (row 3 becomes "2 - 03 - Hole Result"), so the
            // text order of the names matches row order between the header "1 - ..." and the
            // footer "3 - ...".
            holeResultGO.name = string.Format("2 - {0:D2} - Hole Result", holeNum);            

            // テーブルの1行を取得
            var holeResult = holeResultGO.GetComponent<HoleResult>();

            // ホールリザルト情報をセットする
            // ※未プレイのホールについては、リストに存在しないため未定の状態で作成する
            // ※プレイ済みのホールについては、HoleResultInfo型のオブジェクトとしてセットされている            
            HoleResultInfo holeResultInfo = null;
            // Stored results are matched to rows by position, so the list must be in play order,
            // with the first stored result filling row 1. With 2 results and 3 holes, row 3 gets
            // an unfinished placeholder built from holeList[2].
            if (holeResultInfoList.Count >= holeNum)
            {
                holeResultInfo = holeResultInfoList[holeNum - 1];
            }
            else
            {
                // さっきまでプレイしていたホール設定のホールに対して、まだプレイしてないホールがある場合はここにくる
                holeResultInfo = new HoleResultInfo(holeList[holeNum - 1].hole_num, holeList[holeNum - 1].par);
            }

            // The highlighted row is the one whose 0-based index equals CurrentHoleSetIndex; the
            // hole number shown comes from holeList, not from the counter.
            holeResult.SetupHole(holeList[holeNum - 1].hole_num, (characterHoleInfo.CurrentHoleSetIndex == holeNum - 1) ? true : false, holeResultInfo);
        }

        AddTableFooter();

        // テーブルを再配置する
        yield return new WaitForEndOfFrame();
        // Reposition runs one frame after the widgets are created, and the bounds are measured one
        // frame after that, so the new layout is measured rather than the old one.
        resultTable.Reposition();
        yield return new WaitForEndOfFrame();

        var tableBounds = NGUIMath.CalculateRelativeWidgetBounds(resultTable.transform);
        var backgroundBounds = NGUIMath.CalculateRelativeWidgetBounds(tableBackground.transform);
        float extraWidth = 25;
        // Stretches the background horizontally to the table's half-width plus 25. With a table
        // half-width of 400 and a background half-width of 200, the x scale becomes (400 + 25) /
        // 200 = 2.125.
        tableBackground.transform.localScale = new Vector3((tableBounds.extents.x + extraWidth) / backgroundBounds.extents.x, 1, 1);
        holeResultPanel.transform.localPosition =  initPosition;
    }
}

/*
 * Fills the final replay battle panel with both names, total scores and PP from the HoleResultInfo
 * totals, and plays the result jingle for that total. It keeps both character ids so the profile
 * handlers can open the matching profile. In a trial stage, the profile buttons and the normal
 * background give way to the trial background.
 */
using Solleren.Eagle.Network;
using UnityEngine;
using Eagle;

public class ReplayBattleIssue : MonoBehaviour
{
   
    [SerializeField]
    private UILabel playerNameLabel;
    [SerializeField]
    private UILabel enemyNameLabel;
    [SerializeField]
    private UILabel playerScoreLabel;
    [SerializeField]
    private UILabel enemyScoreLabel;
    [SerializeField]
    private UILabel playerPlayPointLabel;
    [SerializeField]
    private UILabel enemyPlayPointLabel;
    [SerializeField]
    private GameObject replayBattleBG;
    [SerializeField]
    private GameObject trialBG;
    [SerializeField]
    private GameObject playerButton;
    [SerializeField]
    private GameObject enemyButton;

    // スコアの色 正の数は青、負の数は赤、0は茶色
    public readonly string normalRateColor = "4A372B";
    public readonly string positiveRateColor = "0356D3";
    public readonly string negativeRateColor = "E60736";

    int playerId;
    int enemyId;

    public void SetInfo()
    {
        SetInfo(HoleResultInfo.Total());
    }

    /// <summary>
    /// Needs CharacterHoleInfo to be registered with a play record, since the enemy name and id are
    /// read from it without checks.
    /// </summary>
    public void SetInfo(HoleResultInfo.TotalData total)
    {
        var characterHoleInfo = SharedObjectManager.Get<CharacterHoleInfo>();
        // プレイヤー名を設定
        playerNameLabel.text = WebAPIManager.GetInstance().CharacterInfo.Name;
        // 対戦相手の名前を設定
        enemyNameLabel.text = characterHoleInfo.PlayRecordInfo.CharacterName;

        playerScoreLabel.text = GetScoreString(total.playerScore);

        enemyScoreLabel.text = GetScoreString(total.opponentScore);

        playerPlayPointLabel.text = total.playerPP.ToString();

        enemyPlayPointLabel.text = total.opponentPP.ToString();

        playerId = WebAPIManager.GetInstance().CharacterInfo.Id;

        enemyId = characterHoleInfo.PlayRecordInfo.CharacterId;

        Sounds.Jingle.ReplayBattleResult(total).Play(1f);

        SwitchTrialMode(GameMode.IsTrialStage);
    }

    private string GetScoreString(int score)
    {
        // Custom numeric format with positive, negative and zero sections, each wrapped in a color
        // tag; the quotes keep the hex digits literal instead of being read as digit placeholders.
        // For example, -2 becomes "[c][E60736]-2[/c]", with the minus written into the section,
        // because a negative section adds no sign of its own.
        string format = string.Format("[c]['{0}']+#[/c];[c]['{1}']-#[/c];[c]['{2}']0[/c]", positiveRateColor, negativeRateColor, normalRateColor);
        return score.ToString(format);
    }    

    private void onClickMyProfile()
    {
        Hide3DCamera();
        ProfileHUDManager.ShowPanel(playerId, true);
    }

    private void onClickEnemyProfile()
    {
        Hide3DCamera();
        ProfileHUDManager.ShowPanel(enemyId, true);
    }    

    /// <summary>
    /// 3Dカメラを隠す
    /// </summary>
    private void Hide3DCamera()
    {
        // GolfCourseHUD（にアタッチされているGolfCourseにメッセージを送る）
        var g = GameObject.Find("GolfCourseHUD(Clone)");
        // Depends on the HUD instance existing under exactly this name; GameObject.Find returns
        // null otherwise.
        g.SendMessage("Hide3DCamera");
    }

    private void SwitchTrialMode(bool IsTrialStage)
    {
        replayBattleBG.SetActive(!IsTrialStage);
        trialBG.SetActive(IsTrialStage);
        playerButton.SetActive(!IsTrialStage);
        enemyButton.SetActive(!IsTrialStage);
    }
}

/*
 * Animates the experience gauge on the result screen from the pre-play snapshot in BeforeInfo to
 * the current CharacterInfo. Start totals the experience gained and sets a fill speed that uses it
 * up in gaugeDulation seconds. The coroutine then fills one gauge segment per level passed, plays
 * level-up effects between segments, and switches to a max display at the level cap. remainExp
 * counts down across segments for the "+N" balloon.
 */
using System.Collections;
using System.Linq;
using Solleren.Eagle.Network;
using UnityEngine;

/// <summary>
/// プレイ結果に獲得経験値及びレベルアップを表示する
/// </summary>
public class SinglePlayResultExperience : MonoBehaviour {
    #region Member

    [SerializeField]
    private UILabel lvLabel;
    
    [SerializeField]
    private UILabel currentExpLabel;
    
    [SerializeField]
    private UILabel nextExpLabel;

    [SerializeField]
    private UIFilledSprite expGauge;

    [SerializeField]
    private GameObject getExpBalloon;

    [SerializeField]
    private UILabel getExpLabel;

    [SerializeField]
    private UISprite maxIcon;

    [SerializeField]
    private GameObject levelUpEffect;

    [SerializeField]
    private GameObject levelUpDetail;

    public SinglePlayResultBeforeInformation BeforeInfo { get; set; }

    private Solleren.Eagle.Network.CharacterInfo currentCharacterInfo = null;

    /// <summary>
    /// Experience not yet animated. AnimateExperienceGauge lowers it after each segment.
    /// </summary>
    private int remainExp;

    /// <summary>
    /// Delay before the first segment only, because gaugeWait is zeroed after its first use.
    /// </summary>
    private readonly float gaugeStartWait = 0.5f;

    private readonly float gaugeDulation = 1.5f;

    private float gaugeWait;

    private float gaugeSpeed;

    #endregion

    private void Start()
    {
        levelUpDetail.SetActive(false);
        levelUpEffect.SetActive(false);
        maxIcon.enabled = false;

        currentCharacterInfo = WebAPIManager.GetInstance().CharacterInfo;
        remainExp = GetRemainExperience();
        gaugeWait = gaugeStartWait;
        // Constant speed over all segments. For example, 300 gained in 1.5 s gives 200 per second
        // however many levels are crossed.
        gaugeSpeed = remainExp / gaugeDulation;

        ShowResultInfo();
    }

    /// <summary>
    /// 結果情報表示
    /// </summary>
    public void ShowResultInfo()
    {
        StartCoroutine(AnimationExperiencePoint());
    }

    private IEnumerator AnimationExperiencePoint()
    {
        // 現在の経験値と次レベルまでの必要経験値を取得（時系列的にはこっちが後にくるのではしょうがない）
        int currentLevel = currentCharacterInfo.Level;
        int currentExp = currentCharacterInfo.Experience;

        // 必要情報を取得
        lvLabel.text = BeforeInfo.Level.ToString();
        getExpBalloon.SetActive(true);

        // Suppose the character was level 3 with 50 exp, is now level 5 with 20 exp, and needs 100
        // and 150 for levels 3 and 4. The segments are 50→100, then 0→150, then 0→20, and the
        // label moves to 4, then 5. The loop stops without animating once the level reaches
        // LevelCap.
        if (BeforeInfo.Level != currentLevel)
        {
            for (int level = BeforeInfo.Level; level <= currentLevel; level++)
            {
                if (level >= LevelTable.LevelCap)
                    break;

                    // アニメーションのために必要な情報を取得
                int neededExp = GetNeededExperience(level);
                int exp = level == BeforeInfo.Level ? BeforeInfo.Experience : 0;
                int targetExp = level == currentLevel ? currentExp : neededExp;

                // レベルアップスマリクチェック
                if (level != currentLevel)
                {
                    // The feature flag is checked against the final level, once for each level
                    // passed.
                    OnLevelUpWelsazaFlag(currentLevel);
                }

                yield return StartCoroutine(AnimateExperienceGauge(exp, targetExp, neededExp));

                if (level != currentLevel)
                {
                    lvLabel.text = (level + 1).ToString();
                    levelUpDetail.SetActive(true);
                    levelUpEffect.SetActive(true);
                    levelUpDetail.GetComponent<SinglePlayResultLevelupDetail>().SetBeforeAndCurrentLevels(BeforeInfo.Level, currentLevel);
                    Sounds.Jingle.LevelUpCharacter.Play();
                }
            }
        }
        else if (currentLevel < LevelTable.LevelCap)
        {
            int neededExp = GetNeededExperience(currentLevel);
            yield return StartCoroutine(AnimateExperienceGauge(BeforeInfo.Experience, currentExp, neededExp));
        }

        // At the cap, the gauge is shown full with the max icon and no numbers.
        if (currentLevel >= LevelTable.LevelCap)
        {
            currentExpLabel.text = "－";
            nextExpLabel.text = string.Empty;
            expGauge.fillAmount = 1.0f;
            maxIcon.enabled = true;
        }

        getExpBalloon.SetActive(false);
        StopGaugeTween();
    }

    /// <summary>
    /// Same example: 20 - 50 + 100 + 150 = 220. The experience difference is negative across
    /// levels, and the per-level requirements make up for it.
    /// </summary>
    private int GetRemainExperience()
    {
        int exp = currentCharacterInfo.Experience - BeforeInfo.Experience;

        for (int level = BeforeInfo.Level; level < currentCharacterInfo.Level; level++)
        {
            exp += GetNeededExperience(level);
        }

        return exp;
    }

    /// <summary>
    /// A missing level entry gives 0, which AnimateExperienceGauge treats as a full gauge.
    /// </summary>
    private int GetNeededExperience(int level)
    {
        LevelTable table = MasterDataManager.Instance.Get<LevelTable>();
        LEVEL_DATA data = table.Get(level);

        return data != null ? data.experience : 0;
    }

    /// <summary>
    /// Each frame adds gaugeSpeed × deltaTime, clamped at targetExp, and the balloon count is
    /// floored at 0. Afterwards remainExp loses exactly the amount this segment covered.
    /// </summary>
    private IEnumerator AnimateExperienceGauge(int currentExp, int targetExp, int neededExp)
    {
        currentExpLabel.text = currentExp.ToString();
        nextExpLabel.text = "/" + neededExp;
        expGauge.fillAmount = (neededExp > 0) ? (float) currentExp / neededExp : 1.0f;
        getExpLabel.text = "+" + remainExp;

        yield return new WaitForSeconds(gaugeWait);
        gaugeWait = 0.0f; // 最初の一回だけ

        float exp = currentExp;
        float remain = remainExp;

        while (exp < targetExp)
        {
            float delta = gaugeSpeed * Time.deltaTime;
            exp += delta;
            if (exp > targetExp)
                exp = targetExp;

            currentExpLabel.text = ((int) exp).ToString();
            expGauge.fillAmount = (neededExp > 0) ? exp / neededExp : 1.0f;

            remain -= delta;
            if (remain < 0.0f)
                remain = 0.0f;

            getExpLabel.text = "+" + (int) remain;
            yield return 0;
        }

        remainExp -= targetExp - currentExp;
    }

    /// <summary>
    /// Rewinds and disables every tween under the gauge once the animation ends.
    /// </summary>
    private void StopGaugeTween()
    {
        foreach (var tween in expGauge.GetComponentsInChildren<UITweener>())
        {
            tween.ResetToBeginning();
            tween.enabled = false;
        }
    }

    /// <summary>
    /// レベルアップ時のスマリク表示の表示フラグを有効にします
    /// </summary>
    private void OnLevelUpWelsazaFlag(int currentLevel)
    {
        // The flag's Extra holds a comma-separated list of levels. Any entry that is not an
        // integer makes int.Parse throw.
        FeatureFlagInfo info = EnabledFeatures.Instance.GetFlagInfo("WelsazaOfLevelUp");
        if (info == null || string.IsNullOrEmpty(info.Extra))
        {
            return;
        }

        var levels = info.Extra.Split(',').Select(n => int.Parse(n)).ToArray();
        if (levels.Contains(currentLevel))
        {
            WelsazaDialog.ShouldShowWelsaza = true;
        }
    }
}

/*
 * Groups the objects behind each step of the single play result screen, exposing them through the
 * IResultUIGroup show and hide calls. Most groups are serialized containers whose ShowAll and
 * HideAll just toggle their GameObjects through SetActiveAll. The first level up and hole end
 * groups instead open a numbered NPC window with its back button disabled, and close it again.
 * MenuUIGroup also reaches its buttons through components on its objects and, during two tutorial
 * steps, sends tutorial guide events depending on stamina.
 */
using UnityEngine;

/// <summary>
/// メダル獲得演出のまとめコンテナ。
/// </summary>
[System.Serializable]
public class MedalGetUIGroup : IResultUIGroup
{
    /// <summary>
    /// Only root is toggled by SetActiveAll; the other fields are not read inside this class.
    /// </summary>
    public GameObject root;
    public SinglePlayResultMedals medalsPanel;
    public UILabel medalCountLabel;
    public int medalBefore;
    public int medalAfter;
    public string medalCountFormat;

    public void ShowAll()
    {
        SetActiveAll(true);
    }
    public void HideAll()
    {
        SetActiveAll(false);
    }
    public void SetActiveAll(bool isActive)
    {
        root.SetActive(isActive);
    }
}

/// <summary>
/// メダルボーナス
/// </summary>
[System.Serializable]
public class MedalBonusItemCard
{
    public UITexture icon;
    public UILabel name;
    public GameObject descriptionObject;
    public UILabel description;
}

[System.Serializable]
public class MedalBonusUIGroup : IResultUIGroup
{
    public GameObject root;
    public GameObject oneItemCard; // ゴールド装備用
    public GameObject twoItemCards; // スキルメダル2枚獲得用
    public int currentNum;
    public System.Collections.Generic.List<MedalBonusItemCard> itemCard1; // ゴールド装備用
    public System.Collections.Generic.List<MedalBonusItemCard> itemCard2; // スキルメダル2枚獲得用

    public void ShowAll()
    {
        SetActiveAll(true);
    }
    public void HideAll()
    {
        SetActiveAll(false);
    }
    public void SetActiveAll(bool isActive)
    {
        root.SetActive(isActive);
    }
}

/// <summary>
/// HbH後の中間リザルトUI。
/// </summary>
[System.Serializable]
public class FirstStepResultUIGroup : IResultUIGroup
{
    public GameObject rewardsSummaryUI;
    public GameObject clearedHoleInfoUI;

    public void ShowAll()
    {
        SetActiveAll(true);
    }
    public void HideAll()
    {
        SetActiveAll(false);
    }
    public void SetActiveAll(bool isActive)
    {
        // Both objects always share one active state.
        rewardsSummaryUI.SetActive(isActive);
        clearedHoleInfoUI.SetActive(isActive);
    }
}

/// <summary>
/// スコアボーナス演出のまとめコンテナ。
/// </summary>
[System.Serializable]
public class GetGemResultUIGroup : IResultUIGroup
{
    public GameObject scoreBonusEffectUI;

    public void ShowAll()
    {
        SetActiveAll(true);
    }
    public void HideAll()
    {
        SetActiveAll(false);
    }
    public void SetActiveAll(bool isActive)
    {
        scoreBonusEffectUI.SetActive(isActive);
    }
}

/// <summary>
/// レベルアップ演出のまとめコンテナ。
/// </summary>
[System.Serializable]
public class LevelUpResultUIGroup : IResultUIGroup
{
    public GameObject levelUpEffectUI;
    public GameObject levelUpSummaryUI;
    public GameObject experienceCounterUI;

    public void ShowAll()
    {
        SetActiveAll(true);
    }
    public void HideAll()
    {
        SetActiveAll(false);
    }
    public void SetActiveAll(bool isActive)
    {
        levelUpEffectUI.SetActive(isActive);
        levelUpSummaryUI.SetActive(isActive);
        experienceCounterUI.SetActive(isActive);
    }
}

/// <summary>
/// 初回レベルアップ演出のまとめコンテナ。
/// </summary>
public class FirstLvupUIGroup : IResultUIGroup
{
    private const int npcWindowId = 311;
    NPCWindow npcWindow;

    public void ShowAll()
    {
        // Each ShowAll opens a new window and replaces the stored reference, so HideAll closes the
        // latest one; the null check lets HideAll run before any ShowAll.
        npcWindow = NPCWindow.Open(npcWindowId, null);
        npcWindow.SetBackButtonEnable(false);
    }
    public void HideAll()
    {
        if (npcWindow != null)
            npcWindow.Close();
    }
}

/// <summary>
/// ハードモードオープン演出のまとめコンテナ。
/// </summary>
[System.Serializable]
public class HardModeOpenUIGroup : IResultUIGroup
{
    public GameObject dialogUI;

    public void ShowAll()
    {
        SetActiveAll(true);
    }
    public void HideAll()
    {
        SetActiveAll(false);
    }
    public void SetActiveAll(bool isActive)
    {
        dialogUI.SetActive(isActive);
    }
}

/// <summary>
/// ホールクリアメッセージ演出のまとめコンテナ。
/// </summary>
public class HoleEndMessageUIGroup : IResultUIGroup
{
    private const int npcWindowId = 399;
    NPCWindow npcWindow;

    public void ShowAll()
    {
        // Same open and close pattern as the first level up group, using window id 399.
        npcWindow = NPCWindow.Open(npcWindowId, null);
        npcWindow.SetBackButtonEnable(false);
    }
    public void HideAll()
    {
        if (npcWindow != null)
            npcWindow.Close();
    }
}

/// <summary>
/// ロッカーなどのメニューのまとめコンテナ。
/// </summary>
[System.Serializable]
public class MenuUIGroup : IResultUIGroup
{
    public GameObject dialogWithNpcUI;
    public GameObject resultMenuUI;
    public GameObject homeButton;

    /// <summary>
    /// self.dialogWithNpcUIの子にあるはずのボタン。
    /// </summary>
    public GameObject retryButton
    {
        // Looked up with GetComponent on each access, so it reflects whatever component is
        // currently on dialogWithNpcUI.
        get { return dialogWithNpcUI.GetComponent<SinglePlayResultCaddieDialogMenu>().RetryButton; }
    }

    /// <summary>
    /// self.dialogWithNpcUIの子にあるはずのボタン。
    /// </summary>
    public GameObject nextButton
    {
        get { return dialogWithNpcUI.GetComponent<SinglePlayResultCaddieDialogMenu>().NextButton; }
    }

    /// <summary>
    /// self.resultMenuUIの子にあるはずのボタン。
    /// </summary>
    public GameObject lockerButton
    {
        // Each of the three menu buttons is fetched from SinglePlayResultMenu on each access in
        // the same way.
        get { return resultMenuUI.GetComponent<SinglePlayResultMenu>().lockerButton; }
    }

    /// <summary>
    /// self.resultMenuUIの子にあるはずのボタン。
    /// </summary>
    public GameObject gachaButton
    {
        get { return resultMenuUI.GetComponent<SinglePlayResultMenu>().gachaButton; }
    }

    /// <summary>
    /// self.resultMenuUIの子にあるはずのボタン。
    /// </summary>
    public GameObject holeSelectButton
    {
        get { return resultMenuUI.GetComponent<SinglePlayResultMenu>().holeSelectButton; }
    }

    public void ShowAll()
    {
        // The group is activated before the tutorial checks, so the guided buttons are already
        // active when the events are sent.
        SetActiveAll(true);

        // HBH3でHBH4が解放されるかつ、次に進めると
        if ((TutorialManager.Instance.TutorialStep == TutorialStepID.GuideToTheHole2)
            || (TutorialManager.Instance.TutorialStep == TutorialStepID.GuideToTheHole3)) {
            Solleren.Eagle.Network.FinishHoleResponse res = Eagle.SharedObjectManager.Get<Solleren.Eagle.Network.FinishHoleResponse>();
            // When the finish response has a next hole, the guide points at the next button, but
            // only if current stamina covers that hole's stamina_cost; for example, stamina 10
            // against a cost of 8 qualifies, while 7 does not.
            if (res.NextCharacterHoleInfo != null) {
                var holeTable = MasterDataManager.Instance.Get<HoleTable>();
                HOLE_DATA holeData = holeTable.Get(res.NextCharacterHoleInfo.MasterHoleCode);
                int nextHoleCost = holeData.stamina_cost;
                if (WebAPIManager.GetInstance().CharacterInfo.Stamina >= nextHoleCost) {
                    // チュートリアル用
                    TutorialManager.Instance.SendEvent("GUIDE OF NEXT BUTTON", false);
                    // トラッキング用 8010101
                    System.Collections.Generic.Dictionary<string, string> empty = new System.Collections.Generic.Dictionary<string, string>(); // 初期値代入
                    // The completion event is tracked with an empty parameter dictionary, and only
                    // in the same stamina branch as the guide event.
                    AppsFlyer.trackRichEvent("af_tutorial_completion", empty);
                }
            } else {
                // HbH終了後スタミナが足りていたらやり直し可
                Solleren.Eagle.Network.CharacterHoleInfo holeInfo = Eagle.SharedObjectManager.Get<Solleren.Eagle.Network.CharacterHoleInfo>();
                // Without a next hole, the retry guide compares stamina with the cost of the hole
                // just played.
                int nowstamina = holeInfo.GetHoleData().stamina_cost;
                if (WebAPIManager.GetInstance().CharacterInfo.Stamina >= nowstamina) {
                    TutorialManager.Instance.SendEvent("GUIDE OF RETRY BUTTON", false);
                }
            }
        }
    }
    public void HideAll()
    {
        SetActiveAll(false);
    }
    public void SetActiveAll(bool isActive)
    {
        // Hiding covers all three objects, including the home button.
        dialogWithNpcUI.SetActive(isActive);
        resultMenuUI.SetActive(isActive);
        homeButton.SetActive(isActive);
    }
}

/*
 * Runs the nightmare-mode home screen. Awake reads the current event from NightmareEventTable;
 * when there is none, it returns the player to the main menu and deactivates itself. Start then
 * picks one of two paths: if the event is in session and NightmareResumeData holds a saved run, it
 * reopens that stage's hole set; otherwise it shows the stage list, the end-of-event banner and,
 * on first visit, the prologue scenario. Stage buttons lead to ShowHoleSet, NightmareHoleSetRoot
 * later sends OnStartButton back here, and StartStage builds a CharacterHoleInfo and loads the
 * golf course scene.
 */
using Eagle;
using Eagle.UI;
using Solleren.Eagle.Network;
using Solleren.IteratorTasks;
using UnityEngine;
using System.Linq;

/// <summary>
/// ナイトメアモードのホームでのスプライトの中身
/// </summary>
public class NightmareHUD: UIBehaviour
{
    /// <summary>
    /// ステージ選択のルート
    /// </summary>
    [SerializeField]
    private GameObject topRoot;

    /// <summary>
    /// ホールセットのルート
    /// </summary>
    [SerializeField]
    private GameObject holeSetRoot;

    /// <summary>
    /// イベント終了時のルート
    /// </summary>
    [SerializeField]
    private GameObject eventEndRoot;

    /// <summary>
    /// 所持鍵の数を表示するラベル
    /// </summary>
    [SerializeField]
    private UILabel nightmareKeyLabel;

    /// <summary>
    /// 開催中のイベント
    /// </summary>
    private NIGHTMARE_EVENT_DATA currentEvent;

    /// <summary>
    /// プロローグ再生済みフラグのPlayerPrefsキー
    /// </summary>
    private readonly PlayerPrefsManager.CharacterKey prologueKey = PlayerPrefsManager.CharacterKey.NightmarePrologueScenarioFlag;

    /// <summary>
    /// プロローグシナリオ名
    /// </summary>
    private readonly string prologueScenario = "NMEvent_Prologue_Encount_01";

    /// <summary>
    /// ロード時の処理
    /// </summary>
    private void Awake()
    {
        this.currentEvent = NightmareEventTable.CurrentEvent;

        //ナイトメアイベントがない場合はメニューに戻す
        if (this.currentEvent == null)
        {
            SceneSelector.CloseNowLoading();
            SceneSelector.LoadMainMenu();
            // Deactivating the object in Awake stops Unity from calling Start, and Start
            // dereferences currentEvent without a null check.
            this.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 開始時の処理
    /// </summary>
    private void Start()
    {
        //途中ロードできるかどうか
        if (currentEvent.IsInSession && NightmareResumeData.ExistsResumeData())
        {
            // Resuming needs both conditions; once the event is out of session, saved data is
            // ignored here and the normal stage list is shown.
            ResumeNightmareStage();
        }
        else
        {
            StartNightmareStage();
        }
    }

    /// <summary>
    /// ナイトメアステージをスタートさせる
    /// </summary>
    private void StartNightmareStage()
    {
        //UI2Dの読み込み
        LoadUi2dObjects();

        //所持鍵の数を取得する
        UpdateNightmareKeyLabel();

        //各ステージボタンを監視させる
        SetupStageButtons();

        //終了しているかどうか
        CheckEventFinished();

        //イベントが終了したお知らせかどうか
        CheckEventAnnounced();

        //エフェクトを閉じる
        SceneSelector.CloseNowLoading();

        //プロローグシナリオを再生する
        if (this.currentEvent.IsInSession && PlayerPrefsManager.GetBool(this.prologueKey) == false)
        {
            // The flag is written before the scenario starts, so the prologue plays only while the
            // stored flag is false; outside the session period it is neither played nor marked.
            PlayerPrefsManager.SetBool(this.prologueKey, true);
            Scenario.Play(this.prologueScenario);
        }

        Debug.Log("DEBUG: Nightmare mode Loaded from Start method");
    }

    /// <summary>
    /// ナイトメア途中ステージの処理
    /// </summary>
    private void ResumeNightmareStage()
    {
        LoadUi2dObjects();
        SetupStageButtons();
        // Unlike StartNightmareStage, this path skips the event-end checks and the prologue and
        // goes straight to the saved stage's hole set. Stage buttons are still wired first, so
        // returning to the top list works.
        topRoot.SetActive(false);
        holeSetRoot.SetActive(true);
        // The stage code comes from the saved record, and ShowStageHoleSet looks it up among the
        // stage codes NightmareHoleSetRoot registers in its Awake.
        int resumeStageCode = NightmareResumeData.GetStageRecordData().stageCode;
        holeSetRoot.GetComponent<NightmareHoleSetRoot>().ShowStageHoleSet(resumeStageCode);
        // Only the resume path hides the key set.
        holeSetRoot.GetComponent<NightmareHoleSetRoot>().HideKeySet();

        UpdateNightmareKeyLabel();
        SceneSelector.CloseNowLoading();

        Debug.Log("DEBUG: Nightmare mode Loaded from Resume the Game method");
    }

    /// <summary>
    /// UI2dオブジェクトの読み込み
    /// </summary>
    private void LoadUi2dObjects()
    {
        //UICameraにヘッダーを読み込ませる
        var uiRoot = GetComponentInChildren<UICamera>().transform;
        // Both UIs are parented under the transform of the child UICamera, so that camera must
        // exist under this object.
        LoadChildUI(uiRoot, "UIs/HeaderUI/Header UI");

        //チャットUIも読み込む
        LoadChildUI(uiRoot, GuildChatUI.chatUIPath);
    }

    /// <summary>
    /// プレイヤーの所持ナイトメア鍵のテキストを更新する
    /// </summary>
    private void UpdateNightmareKeyLabel()
    {
        var apiManager = WebAPIManager.GetInstance();
        // Besides the label, this refreshes the shared UserInfo;
        // NightmareHoleSetRoot.OnStartButton later reads NightmareKey from that shared UserInfo to
        // decide whether a start is offered.
        var task = apiManager.WebAPI.Interface
            .GetUserInfoAsync()
            .OnComplete(t =>
            {
                // If the task did not complete, nothing is written and the label keeps its
                // previous text.
                if (t.IsCompleted == true)
                {
                    WebAPIManager.GetInstance().UserInfo = t.Result.UserInfo;
                    int keyCount = t.Result.UserInfo.NightmareKey;
                    this.nightmareKeyLabel.text = keyCount.ToString();
                }
            });
        // This method itself is passed as StartTask's second argument, the same pattern
        // GetRankingData uses.
        apiManager.WebAPI.StartTask(task, UpdateNightmareKeyLabel);
    }

    /// <summary>
    /// ステージボタンの監視のセット
    /// </summary>
    private void SetupStageButtons()
    {
        // Only buttons under topRoot are found. In the resume path this runs before topRoot is
        // hidden, which matters because GetComponentsInChildren without includeInactive skips
        // inactive objects. Start runs only one of the two paths that call this, so each button
        // gets one handler.
        NightmareStageButton[] buttons = topRoot.GetComponentsInChildren<NightmareStageButton>();
        foreach (NightmareStageButton button in buttons)
        {
            button.onClickButton += this.OnClickStageButton;
        }
    }

    /// <summary>
    /// イベントが終了しているか確認する
    /// </summary>
    private void CheckEventFinished()
    {
        // Shows the end banner exactly when the event is finished.
        this.eventEndRoot.SetActive(this.currentEvent.IsFinished);
    }

    /// <summary>
    /// イベントの終了お知らせが来たか確認する
    /// </summary>
    private void CheckEventAnnounced()
    {
        // This can only switch the banner on, so it has to run after CheckEventFinished; in the
        // other order, a not-finished result would hide an announced end.
        if (currentEvent.IsAnnounced == true)
        {
            this.eventEndRoot.SetActive(currentEvent.IsAnnounced);
            Debug.Log("DEBUG: Yolo Announce mode triggered :" + currentEvent.IsAnnounced);
        }
    }

    /// <summary>
    /// ステージスタート
    /// </summary>
    /// <param name="stageCode">Stage code.</param>
    private void StartStage(int stageCode)
    {
        //プレイするステージの記録情報をもらう
        bool resume = NightmareResumeData.ExistsResumeData(stageCode);

        //resumeしないときにイベントが終了していれば開始しない
        if (resume == false && this.currentEvent.IsFinished)
        {
            // Without a saved run for this stage, a finished event cannot start a new one; the
            // callback given to the dialog reloads the nightmare scene instead.
            YesNoDialogPanel.Open(
                TextManager.GetString("NIGHTMARE_EVENT_CLOSED_TITLE")       //開催終了
                , TextManager.GetString("NIGHTMARE_EVENT_CLOSED_MESSAGE")       //開催期間が過ぎました
                , () => { SceneSelector.LoadNightmare(); }
            );
        }
        else
        {
            //ユーザーの記録を全部取得する
            NightmareStageTable.GetNightmareStageRecord(stageCode, (record) =>
            {

                var holeInfo = new CharacterHoleInfo();
                //以下共通処理
                holeInfo.NightmareStageResultData = new NightmareStageResultData();
                // Both branches build the hole info from the fetched record in the same way; only
                // the steps after the session key differ.
                holeInfo.NightmareStageResultData.InitializeStageHoleRecords(stageCode, record);
                // The stored session key is read even for a new run and handed to
                // StartNightmareStage.
                string sessionKey = NightmareResumeData.GetSessionKey();

                //ステージの始まり処理
                if (resume == true)
                {
                    //以下resume独自
                    //session_keyの登録
                    SharedObjectManager.Register(CharacterHoleInfo.sharedKeySession, sessionKey);
                    // The session key is registered in SharedObjectManager first, so it is in
                    // place before the hole info is resumed and the course loads.
                    holeInfo.ResumeNightmareStageHole(stageCode);

                    SceneSelector.LoadNightmareGolfCourse(holeInfo);
                }
                else
                {
                    //以下非resume独自
                    holeInfo.StartNightmareStage(stageCode, sessionKey, () =>        //nightmare_start
                    {
                        // After StartNightmareStage's callback fires, the key is read back from
                        // SharedObjectManager under sharedKeySession and saved through
                        // NightmareResumeData, and play is set to hole 1 before the course loads.
                        NightmareResumeData.SaveSessionKey(SharedObjectManager.Get(CharacterHoleInfo.sharedKeySession) as string);
                        holeInfo.SetNightmareStageHole(stageCode, 1);
                        //プレイするステージの記録情報をもらいホールに遷移
                        SceneSelector.LoadNightmareGolfCourse(holeInfo);
                    });
                }
            });
        }
    }

    /// <summary>
    /// スタートボタンを押したときの処理
    /// </summary>
    /// <param name="stageCode"></param>
    private void OnStartButton(int stageCode)
    {
        // Reached through SendMessage from NightmareHoleSetRoot.OnStartButton, which has already
        // handled the key check and the confirmation.
        StartStage(stageCode);
    }

    /// <summary>
    /// ステージボタンを押したときの処理
    /// </summary>
    /// <param name="stageCode"></param>
    private void ShowHoleSet(int stageCode)
    {
        this.topRoot.SetActive(false);
        this.holeSetRoot.SetActive(true);
        // NightmareHoleSetRoot hides every other stage's set and loads this stage's score table.
        this.holeSetRoot.GetComponent<NightmareHoleSetRoot>().ShowStageHoleSet(stageCode);
    }

    /// <summary>
    /// ステージボタンをクリックした時の処理
    /// </summary>
    /// <param name="button">Button.</param>
    private void OnClickStageButton(NightmareStageButton button)
    {
        this.ShowHoleSet(button.StageCode);
    }

    /// <summary>
    /// 戻るボタンを押したときの処理
    /// </summary>
    private void OnPressReturnButton()
    {
        // activeInHierarchy means the hole set counts as open only while it and its parents are
        // active. From the hole set, the button returns to the stage list; from the list, it
        // leaves for the main menu.
        if (this.holeSetRoot.activeInHierarchy == true)
        {
            this.holeSetRoot.SetActive(false);
            this.topRoot.SetActive(true);
        }
        else
        {
            SceneSelector.LoadMainMenu();
        }
    }
}

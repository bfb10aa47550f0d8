/*
 * Drives the screen for finding or creating a team: it loads recommended teams or keyword search
 * results from the web API, rebuilds an NGUI table of list rows from them, and steps through team
 * creation from a warning dialog to a form, then a confirmation panel, then the create request.
 * The fetched list is kept in teams, and the character's pending join request is kept in
 * sendingRequestTeam and sendingRequestId. ShowTeamList reads these fields, so each fetch stores
 * its results before starting that coroutine. Sub-panels are switched by hand, and
 * CleanTeamListView hides all of them and destroys the old rows before a new state is shown.
 */
using Solleren.Eagle.Network;
using Solleren.IteratorTasks;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class OtherTeamPanel : MonoBehaviour
{
    [SerializeField]
    UILabel otherTeamTopLabel;

    [SerializeField]
    private GameObject teamTopPanel;         // 検索前
    [SerializeField]
    private GameObject teamCreatePanel;      // チーム作成中
    [SerializeField]
    private GameObject teamConfirmPanel;     // チーム作成確認
    [SerializeField]
    private GameObject teamDialogsPanel;     // ダイアログブラインド

    [SerializeField]
    private UILabel teamTopTitle;            // 「おすすめチーム」/「キーワード検索中」/「チーム作成」

    [SerializeField]
    private GameObject teamListItemPrefab;   // チームリストアイテムのプレハブ

    [SerializeField]
    private GameObject createTeamButtonPrefab; // 「チームを作成」ボタンのプレハブ

    [SerializeField]
    private UILabel teamSearchKeywordLabel;  // キーワード検索入力枠

    [SerializeField]
    private UITable teamListTable;           // チームリストテーブル
    [SerializeField]
    private UIScrollView teamListPanel;      // ScrollBar操作前提のスクロールビューコンポーネントと想定

    [SerializeField]
    private UILabel teamCreateNameLabel;     // チーム作成時: チーム名
    [SerializeField]
    private UILabel teamCreateCommentLabel;  // チーム作成時: チームの紹介文
    [SerializeField]
    private UIToggle teamCreateRecommendedCheckbox;                // チーム作成時: おすすめチーム
    [SerializeField]
    private UIToggle teamCreateAutoApprovalCheckbox;               // チーム作成時: 申請による即時チーム参加

    [SerializeField]
    private UILabel teamConfirmNameLabel;     // チーム作成確認時: チーム名
    [SerializeField]
    private UILabel teamConfirmCommentLabel;  // チーム作成確認時: チームの紹介文
    [SerializeField]
    private UILabel teamConfirmRecommendLabel1;   // チーム作成確認時: おすすめチーム
    [SerializeField]
    private UILabel teamConfirmRecommendLabel2;   // チーム作成確認時: おすすめチーム
    [SerializeField]
    private UILabel teamConfirmAutoJoinLabel1;                 // チーム作成確認時: 申請による即時チーム参加
    [SerializeField]
    private UILabel teamConfirmAutoJoinLabel2;                 // チーム作成確認時: 申請による即時チーム参加

    [SerializeField]
    private TeamDialogWindow teamDialogWindow;

    /// <summary>
    /// Team the character has a pending join request to, as reported by RecommendedGuilds. When
    /// set, it is listed first in the recommended view and is passed to the join dialog.
    /// </summary>
    private GuildInfo sendingRequestTeam;
    /// <summary>
    /// Id of that pending request. Null means none is pending, and OnCancel and Cancel then return
    /// at once.
    /// </summary>
    private int? sendingRequestId;

    /// <summary>
    /// Teams currently listed. Each search or recommendation result replaces it, and ResetTeamList
    /// empties it.
    /// </summary>
    List<GuildInfo> teams;

    void Awake()
    {
        otherTeamTopLabel.text = TextManager.GetString("TEAM_SEARCH_TOP");
        // Created here so that ResetTeamList can call Clear before any fetch has filled it.
        teams = new List<GuildInfo>();
    }

    /// <summary>
    /// Runs from the OK button of the create warning dialog. It empties the list, shows only the
    /// create form and hides the scroll bar; ShowTop shows the scroll bar again.
    /// </summary>
    void OnShowCreatePanel()
    {
        CleanTeamListView();
        ResetTeamList();
        // ShowTeamList runs inside ResetTeamList up to its first yield and activates the list
        // panel there, so the panel is hidden again here.
        teamListPanel.gameObject.SetActive( false );
        teamTopPanel.SetActive(false);
        teamCreatePanel.SetActive(true);

        teamTopTitle.text = TextManager.GetString("TEAM_CREATE_TITLE");

        teamListPanel.verticalScrollBar.gameObject.SetActive(false);
    }

    void OnNewTeam()
    {
        // The create form is reached only through this warning dialog; OnShowCreatePanel runs when
        // its OK button is pressed.
        teamDialogWindow.Open(
            TextManager.GetString("TEAM_CREATE_WARNING_DIALOG"),
            TextManager.GetString("TEAM_CREATE_WARNING_DIALOG_OK"),
            OnShowCreatePanel);
    }

    /// <summary>
    /// Sends the form label text (already trimmed by OnCreateTeam) and both toggle states as a new
    /// team. On success it stores the new guild id on the character, updates the cached guild info,
    /// stamps the last chat time with now and loads the guild scene.
    /// </summary>
    void OnCreateConfirmed()
    {
        var webAPIManager = WebAPIManager.GetInstance();
        var api = webAPIManager.WebAPI;
        var task = api.Interface.CreateGuildAsync(
            webAPIManager.CharacterInfo.Id,
            teamCreateNameLabel.text,
            teamCreateCommentLabel.text,
            teamCreateRecommendedCheckbox.isChecked,
            teamCreateAutoApprovalCheckbox.isChecked).OnComplete(t =>
            {
                if (t.IsCompleted)
                {
                    webAPIManager.CharacterInfo.GuildId = t.Result.GuildInfo.Id;
                    GuildInfo.ForceUpdateGuildInfo(t.Result.GuildInfo);

                    PlayerPrefsManager.SetDateTime(PlayerPrefsManager.CharacterKey.LastChatMessageTimestamp, DateTime.Now);
                    Eagle.SceneSelector.LoadGuild();
                }
            });
        api.StartTask(task, OnCreateConfirmed);
    }

    void OnCreateCancelled()
    {
        teamConfirmPanel.SetActive(false);
    }

    /// <summary>
    /// If the name or comment is empty after trimming (for example a name of only spaces), the
    /// method returns and the confirmation panel stays hidden.
    /// </summary>
    void OnCreateTeam()
    {
        // チーム作成前の確認
        string name = teamCreateNameLabel.text.Trim();
        string comment = teamCreateCommentLabel.text.Trim();

        if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(comment))
        {
            return;
        }

        teamConfirmNameLabel.text = name;
        teamConfirmCommentLabel.text = comment;
        // Each yes/no answer goes to two labels: the second label copies the text of the first.
        teamConfirmRecommendLabel1.text = TextManager.GetString(teamCreateRecommendedCheckbox.isChecked ? "TEAM_CREATE_CONFIRM_YES" : "TEAM_CREATE_CONFIRM_NO");
        teamConfirmRecommendLabel2.text = teamConfirmRecommendLabel1.text;
        teamConfirmAutoJoinLabel1.text = TextManager.GetString(teamCreateAutoApprovalCheckbox.isChecked ? "TEAM_CREATE_CONFIRM_YES" : "TEAM_CREATE_CONFIRM_NO");
        teamConfirmAutoJoinLabel2.text = teamConfirmAutoJoinLabel1.text;

        // 確認のためにチーム名とチーム名の紹介文を保存しておく
        teamCreateNameLabel.text = name;
        // The form labels now hold the trimmed text, so OnCreateConfirmed sends exactly the values
        // shown on the confirmation panel.
        teamCreateCommentLabel.text = comment;

        teamConfirmPanel.SetActive(true);
    }

    void OnSearchClicked()
    {
        SearchGuilds();
    }

    /// <summary>
    /// Searches with the keyword label's text. The results replace teams, but sendingRequestTeam is
    /// kept; ShowTeamList(true) leaves it off the top of the list.
    /// </summary>
    void SearchGuilds()
    {
        var webAPIManager = WebAPIManager.GetInstance();
        var api = webAPIManager.WebAPI;

        var task = api.Interface
            .SearchGuildAsync(webAPIManager.CharacterInfo.Id, teamSearchKeywordLabel.text)
            .OnComplete(t =>
            {
                if (t.IsCompleted)
                {
                    teams = t.Result.Guilds;
                    CleanTeamListView();
                    teamTopTitle.text = TextManager.GetString("TEAM_SEARCH_TITLE");

                    // An empty result opens a no-result dialog instead of a list. Its button goes
                    // back to the recommended view through ShowTop.
                    if( teams.Count == 0 ) {
                        ShowDialog();
                    }
                    else {
                        // 次のフレームで取得した情報を反映する
                        StartCoroutine( ShowTeamList( true ) );
                    }
                }
            });
        api.StartTask(task, SearchGuilds);
    }

    /// <summary>
    /// Fetches recommended teams together with the character's pending request, and stores all
    /// three fields before the list is built.
    /// </summary>
    void RecommendedGuilds()
    {
        var webAPIManager = WebAPIManager.GetInstance();
        var api = webAPIManager.WebAPI;

        var task = api.Interface
            .RecommendedGuildsAsync(webAPIManager.CharacterInfo.Id)
            .OnComplete(t =>
                {
                    if (t.IsCompleted)
                    {
                        sendingRequestTeam = t.Result.SendingRequestGuild;
                        sendingRequestId = t.Result.SendingRequestId;
                        teams = t.Result.Guilds;
                        CleanTeamListView();
                        // With no teams and no pending request, the top panel is shown under the
                        // create title instead of an empty list.
                        if( teams.Count == 0 &&
                            sendingRequestTeam == null ) {
                            teamTopTitle.text = TextManager.GetString("TEAM_CREATE_TITLE");
                            teamTopPanel.SetActive( true );
                        }
                        else {
                            teamTopTitle.text = TextManager.GetString("TEAM_RECOMMENDED_TITLE");
                            // 次のフレームで取得した情報を反映する
                            StartCoroutine( ShowTeamList( false ) );
                        }
                    }
                });
        api.StartTask(task, RecommendedGuilds);
    }

    /// <summary>
    /// Drops the pending team and the list, then runs ShowTeamList with nothing to add. Because
    /// teams.Count is 0, not even the create button row is added.
    /// </summary>
    void ResetTeamList()
    {
        sendingRequestTeam = null;
        teams.Clear();
        StartCoroutine( ShowTeamList( false ) );
    }

    /// <summary>チームリストビューを初期化する</summary>
    void CleanTeamListView()
    {
        teamTopPanel.SetActive(false);
        teamConfirmPanel.SetActive(false);
        teamCreatePanel.SetActive(false);
        teamListPanel.gameObject.SetActive( false );

        // Rows are destroyed immediately, so they are gone before new rows are added and
        // repositioned in the same flow.
        teamListTable.GetChildList().ForEach(team => {
            if (team != null)
            {
                NGUITools.DestroyImmediate(team.gameObject);
            }
        });
        teamListPanel.ResetPosition();
    }

    /// <summary>チーム検索結果に応じて次のフレームでチームリスト表示を行う</summary>
    IEnumerator ShowTeamList( bool keywordSearch ) {
        // 反映前にチームリストをアクティブにすると、一時的に古いリストが画面に映ってしまう
        teamListPanel.gameObject.SetActive( true );
        // リストの要素の追加・削除を行い、リストの位置を再設定する
        var i = 0;
        // Row order is: the pending team first (recommended view only), then each team in teams,
        // then the create button. i numbers the object names in that order; for example, a pending
        // team plus two results gives rows 000 to 002 and button 003.
        if( sendingRequestTeam != null && !keywordSearch ) {
            var obj = NGUITools.AddChild( teamListTable.gameObject, teamListItemPrefab ).gameObject;
            obj.name = string.Format("{0:000} - Team List Item", i);
            var item = obj.GetComponent<TeamListItem>();
            item.SetTeamInfo( sendingRequestTeam, true );
            ++i;
        }
        foreach (var team in teams) {
            var obj = NGUITools.AddChild( teamListTable.gameObject, teamListItemPrefab ).gameObject;
            obj.name = string.Format("{0:000} - Team List Item", i);
            var item = obj.GetComponent<TeamListItem>();
            // A listed team whose id matches the pending request gets true as the second argument,
            // so it is flagged in search results too.
            item.SetTeamInfo(team, sendingRequestTeam == null ? false : sendingRequestTeam.Id == team.Id);
            ++i;
        }

        // チーム作成ボタンを作る
        if( teams.Count > 0 ) {
            // The button's UIButtonMessage is aimed at this object, so its click message reaches
            // the handlers on this panel.
            var obj = NGUITools.AddChild( teamListTable.gameObject, createTeamButtonPrefab ).gameObject;
            obj.name = string.Format( "{0:000} - Create Team Button", i );
            obj.GetComponent<UIButtonMessage>().target = gameObject;
        }

        yield return new WaitForEndOfFrame();
        // UITableコンポーネントの管理しているリストの位置を更新するのに必要
        teamListTable.Reposition();
        yield return new WaitForEndOfFrame();
        // スクロールのオフセットを基にスクロールビューコンポーネントの管理しているリストの位置を再計算する
        // (見ている対象がスクロールの中ほどにいても、リストが終了時点では最上部からスタートされるため)
        // リストの再計算の反映が遅れることがあるので、もう一度やっておく
        teamListPanel.ResetPosition();
    }
    
    /// <summary>ダイアログを表示する。</summary>
    private void ShowDialog()
    {
        // The dialog is parented to the camera of the "2D UI" layer. Without that camera an error
        // is logged and no dialog appears, which leaves the list empty.
        var uiCamera = NGUITools.FindCameraForLayer(LayerMask.NameToLayer("2D UI"));
        if (uiCamera == null)
        {
            Debug.LogError("[API] Could not find 2D camera in scene " + Application.loadedLevelName);
            return;
        }
        var dialog = YesNoDialogPanel.CreateDialog(uiCamera.transform, TextManager.GetString("TEAM_SEARCH_NO_RESULT"), TextManager.GetString("TEAM_SEARCH_DIALOG_TITLE"), YesNoDialogPanel.DIALOG_TYPE.YES_ONLY);
        dialog.IsDestroyOnButoonClick = true;
        // yes を押した時の処理はおすすめチームの再取得
        dialog.onYesClick += ShowTop;
    }

    /// <summary>
    /// Returns to the recommended view: clears the list, requests recommendations again and turns
    /// the scroll bar back on.
    /// </summary>
    private void ShowTop()
    {
        teamTopPanel.SetActive( false );
        teamCreatePanel.SetActive(false);
        ResetTeamList();

        RecommendedGuilds();
        teamListPanel.verticalScrollBar.gameObject.SetActive(true);
    }

    #region チームへの参加

    /// <summary>
    /// Called with a row's team. The pending request team is passed along so the dialog can name
    /// both teams.
    /// </summary>
    public void OnJoinTeam( GuildInfo team ) {
        teamDialogWindow.JoinTeamDialog( team, sendingRequestTeam );
    }


    public void OnCancel()
    {
        // Confirmation is asked only while a request is pending; Cancel runs when Yes is pressed.
        if( sendingRequestId == null ) return;
        YesNoDialogPanel.Open(
            TextManager.GetString( "TEAM_REQUEST_CANCEL_TITLE" ),
            TextManager.Format( "TEAM_REQUEST_CANCEL_MESSAGE", sendingRequestTeam.Name ),
            Cancel );
    }

    void Cancel() {
        if (sendingRequestId == null) return;
        var webAPIManager = WebAPIManager.GetInstance();
        var api = webAPIManager.WebAPI;
        var task = api.Interface.CancelGuildRequestAsync(webAPIManager.CharacterInfo.Id, sendingRequestId.Value).OnComplete(t =>
        {
            if(t.IsCompleted) {
                YesNoDialogPanel.Open(
                    TextManager.GetString( "TEAM_REQUEST_CANCELLED_TITLE" ),
                    TextManager.Format( "TEAM_REQUEST_CANCELLED_MESSAGE", sendingRequestTeam.Name ) );
                // After a cancel succeeds, the local request state is cleared and an ancestor is
                // asked to reload in OTHER mode.
                sendingRequestId = null;
                sendingRequestTeam = null;
                SendMessageUpwards("Reload", TeamUIMode.OTHER);
            }
        });
        api.StartTask(task, Cancel);
    }

    #endregion
}

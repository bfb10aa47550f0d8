/*
 * A reusable confirm window. Open fills the message and OK labels, stores the OK callback and
 * shows the window; OK runs that callback and hides it, while cancel or the Android back button
 * only hide it. JoinTeamDialog uses the window for joining: teams with AutoApprove are joined
 * directly, and other teams get a join request.
 */
using Solleren.Eagle.Network;
using Solleren.IteratorTasks;
using System;
using UnityEngine;

public class TeamDialogWindow : MonoBehaviour {

    [SerializeField]
    private GameObject window;

    [SerializeField]
    private UILabel teamDialogMessageLabel;  // 本文

    [SerializeField]
    private UILabel teamDialogOKLabel;

    /// <summary>
    /// Callback stored by the latest Open; OnDialogOK invokes it before hiding the window.
    /// </summary>
    private Action onOk;


    GuildInfo joinTeam;

    public void OnDialogCancelled()
    {
        window.SetActive(false);
    }

    void OnDialogOK() {
        onOk.Invoke();
        window.SetActive( false );
    }

    public void Open( String message, String okMessage, Action onOk) {
        teamDialogMessageLabel.text = message;
        teamDialogOKLabel.text = okMessage;
        this.onOk = onOk;
        window.SetActive(true);
    }

    public void JoinTeamDialog( GuildInfo team, GuildInfo requestSending ) {
        // The text key depends on AutoApprove and on whether a request is already pending. For
        // example, a team without auto-approve, with a request pending elsewhere, uses
        // TEAM_REQUEST_WARNING_DIALOG_DOUBLE with both team names.
        var message = TextManager.Format(team.AutoApprove ? "TEAM_JOIN_WARNING_DIALOG" : "TEAM_REQUEST_WARNING_DIALOG", team.Name);
        if( requestSending != null ) {
            message = TextManager.Format(team.AutoApprove ? "TEAM_JOIN_WARNING_DIALOG_DOUBLE" : "TEAM_REQUEST_WARNING_DIALOG_DOUBLE", team.Name, requestSending.Name);
        }
        var okMessage = TextManager.GetString(team.AutoApprove ? "TEAM_JOIN_WARNING_DIALOG_OK" : "TEAM_REQUEST_WARNING_DIALOG_OK");
        Open( message, okMessage, OnJoinConfirmed );
        // Set right after Open and before any click can happen, so OnJoinConfirmed acts on this
        // team.
        joinTeam = team;
    }

    public void OnJoinConfirmed() {
        if(joinTeam.AutoApprove) {
            JoinTeam();
        }
        else {
            SendJoinRequest();
        }
    }

    void JoinTeam() {
        var webAPIManager = WebAPIManager.GetInstance();
        var api = webAPIManager.WebAPI;
        var task = api.Interface.JoinGuildAsync(webAPIManager.CharacterInfo.Id, joinTeam.Id).OnComplete(t =>
            {
                if (t.IsCompleted)
                {
                    // The new guild id comes from joinTeam; the join result itself is not read.
                    webAPIManager.CharacterInfo.GuildId = joinTeam.Id;
                    GuildInfo.ForceUpdateGuildInfo(joinTeam);

                    PlayerPrefsManager.SetDateTime(PlayerPrefsManager.CharacterKey.LastChatMessageTimestamp, DateTime.Now);
                    Eagle.SceneSelector.LoadGuild();
                }
            });
        api.StartTask(task, JoinTeam);
    }

    void SendJoinRequest() {
        var webAPIManager = WebAPIManager.GetInstance();
        var api = webAPIManager.WebAPI;
        var task = api.Interface.CreateGuildRequestApplyAsync(joinTeam.Id, webAPIManager.CharacterInfo.Id).OnComplete(t =>
        {
            if (t.IsCompleted)
            {
                // On success an ancestor is asked to reload in OTHER mode, so the team list is
                // refreshed after the join request.
                SendMessageUpwards("Reload", TeamUIMode.OTHER);
            }
        });
        api.StartTask(task, SendJoinRequest);
    }

    public void OnAndroidBackButton(AndroidBackListener listener) {
        // Marks the back event as handled, then closes the window the same way cancel does.
        listener.EventReceived = true;
        OnDialogCancelled();
    }
}

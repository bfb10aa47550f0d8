/*
 * One row of the join-request list. Each button opens a yes/no confirmation, then approves or
 * rejects GuildRequest through the web API, shows a result dialog and tells RequestListPanel to
 * refresh. RequestListPanel.CreateCards assigns both public fields when it creates the row, and
 * that refresh reloads both the requests and the member list.
 */
using Solleren.Eagle.Network;
using Solleren.IteratorTasks;
using UnityEngine;

public class RequestCard : MonoBehaviour {

    public GuildRequestInfo GuildRequest;
    public RequestListPanel RequestListPanel;

    public void OnClickAccept() {
        YesNoDialogPanel.Open(
            TextManager.GetString( "TEAM_REQUEST_ACCEPT_TITLE" ),
            TextManager.Format( "TEAM_REQUEST_ACCEPT_MESSAGE", GuildRequest.CharacterInfo.Name ),
            Accept );
    }

    void Accept() {
        var webAPIManager = WebAPIManager.GetInstance();
        var api = webAPIManager.WebAPI;
        // The current character's id is sent with the request id. On success the result dialog
        // names the applicant, and the list panel refetches.
        var task = api.Interface.ApproveGuildRequestAsync(webAPIManager.CharacterInfo.Id, GuildRequest.Id).OnComplete( t => {
            if(t.IsCompleted) {
                YesNoDialogPanel.Open(
                    TextManager.GetString( "TEAM_REQUEST_ACCEPTED_TITLE" ),
                    TextManager.Format( "TEAM_REQUEST_ACCEPTED_MESSAGE", GuildRequest.CharacterInfo.Name ) );
                RequestListPanel.OnChangedRequestState();
            }
        });
        api.StartTask(task, Accept);
    }

    public void OnClickReject() {
        YesNoDialogPanel.Open(
            TextManager.GetString( "TEAM_REQUEST_REJECT_TITLE" ),
            TextManager.Format( "TEAM_REQUEST_REJECT_MESSAGE", GuildRequest.CharacterInfo.Name ),
            Reject );
    }

    void Reject() {
        var webAPIManager = WebAPIManager.GetInstance();
        var api = webAPIManager.WebAPI;
        var task = api.Interface.RejectGuildRequestAsync(webAPIManager.CharacterInfo.Id, GuildRequest.Id).OnComplete(t =>
        {
            if(t.IsCompleted) {
                YesNoDialogPanel.Open(
                    TextManager.GetString( "TEAM_REQUEST_REJECTED_TITLE" ),
                    TextManager.Format( "TEAM_REQUEST_REJECTED_MESSAGE", GuildRequest.CharacterInfo.Name ) );
                RequestListPanel.OnChangedRequestState();
            }
        });
        api.StartTask(task, Reject);
    }
}

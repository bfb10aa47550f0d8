/*
 * Lists pending join requests for the character's own team as cards in an NGUI table.
 * SetupRequestPanel fetches the requests, updates the count label and the list button, and
 * rebuilds the cards. RequestCard calls OnChangedRequestState after an accept or reject, which
 * refreshes both this list and the team's member list.
 */
using Solleren.Eagle.Network;
using Solleren.IteratorTasks;
using System.Collections.Generic;
using UnityEngine;

public class RequestListPanel : MonoBehaviour
{
    [SerializeField]
    private UITable table;

    [SerializeField]
    private UIScrollView draggablePanel;

    [SerializeField]
    private GameObject requestPrefab;

    [SerializeField]
    private GameObject requestListButton;

    [SerializeField]
    private UILabel requestNumLabel;

    [SerializeField]
    private TeamInformationPanel teamInformationPanel;

    /// <summary>
    /// Team being viewed. Requests are loaded only when it equals the character's own guild id.
    /// </summary>
    public int CurrentGuildId;

    private List<GuildRequestInfo> GuildRequests;

    // Use this for initialization
    void Start()
    {
        CreateCards();
    }

    public void CreateCards() {
        table.GetChildList().ForEach( card => {
            if(card != null) {
                NGUITools.Destroy(card.gameObject);
            }
        });

        // Each card shows its applicant through TeamMember and gets its request and a
        // back-reference through RequestCard, so requestPrefab must carry both components.
        foreach(var req in GuildRequests) {
            var teamObj = NGUITools.AddChild(table.gameObject, requestPrefab);
            var teamMember = teamObj.GetComponent<TeamMember>();
            teamMember.SetCharacter( req.CharacterInfo );

            var requestCard = teamObj.GetComponent<RequestCard>();
            requestCard.RequestListPanel = this;
            requestCard.GuildRequest = req;
        }
        table.Reposition();
    }

    public void SetupRequestPanel()
    {
        var webAPIManager = WebAPIManager.GetInstance();
        // Returns early unless this is the character's own team and the membership type is 1 or 2;
        // for any other type, requests are never fetched.
        if( CurrentGuildId != webAPIManager.CharacterInfo.GuildId ||
            ( webAPIManager.CharacterInfo.GuildMembershipType != 2 &&
              webAPIManager.CharacterInfo.GuildMembershipType != 1 ) ) {
            return;
        }
        var api = webAPIManager.WebAPI;

        var task = api.Interface.ListGuildRequestsAsync(webAPIManager.CharacterInfo.GuildId.Value, webAPIManager.UserInfo.SelectedCharacterId).OnComplete(t =>
        {
            if ( t.IsCompleted && t.Result.ApplyList != null)
            {
                var length = t.Result.ApplyList.Count;
                requestNumLabel.text = length.ToString();
                GuildRequests = t.Result.ApplyList;
                // The button and the count update even while the panel is inactive. Cards are
                // rebuilt only while it is active, and with zero requests an ancestor is asked to
                // switch back to INFO mode.
                requestListButton.SetActive(length > 0);
                if (gameObject.activeInHierarchy)
                {
                    if(length > 0) {
                        CreateCards();
                    }
                    else
                    {
                        SendMessageUpwards("Reload", TeamUIMode.INFO);
                    }
                }
            }
        });
        api.StartTask(task, SetupRequestPanel);
    }

    public void OnChangedRequestState() {
        SetupRequestPanel();
        teamInformationPanel.GetMemberList();
    }
}

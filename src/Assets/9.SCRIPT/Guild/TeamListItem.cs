/*
 * Fills one row of a guild list from a GuildInfo and forwards its button presses up the hierarchy
 * by message name. SetTeamInfo must run first, because OnJoinTeamClicked sends the stored guild as
 * the message argument.
 */
using UnityEngine;
using Solleren.Eagle.Network;

public class TeamListItem : MonoBehaviour {
	[SerializeField]
	private UILabel teamNameLabel;
	[SerializeField]
	private UILabel teamCommentLabel;
	[SerializeField]
	private UILabel teamMemberCountLabel;
	[SerializeField]
	private UILabel joinButtonLabel;
	[SerializeField]
	private GameObject transferredButton;
	[SerializeField]
	private GameObject cancelButton;
	[SerializeField]
	private GameObject recommendObject;
 	[SerializeField]
	private GameObject pendingObject;

	private GuildInfo teamInfo;

	public void SetTeamInfo(GuildInfo team, bool sendingRequest) {
		teamNameLabel.text = team.Name;
		teamCommentLabel.text = team.Comment;
		teamMemberCountLabel.text = string.Format("{0}/{1}", team.MemberCount, team.MemberMax);
		teamInfo = team;
		joinButtonLabel.text = team.AutoApprove ? TextManager.GetString("JOIN_GUILD") : TextManager.GetString("SEND_JOIN_REQUEST");
		// The recommended badge appears only when the guild is both Recommended and AutoApprove.
		recommendObject.SetActive(team.Recommended && team.AutoApprove);
		pendingObject.SetActive(sendingRequest);

		// While a request is pending, the row swaps its join button for a cancel button and shows
		// the pending marker.
		transferredButton.SetActive(!sendingRequest);
		cancelButton.SetActive(sendingRequest);
	}

	public void OnJoinTeamClicked() {
		SendMessageUpwards("OnJoinTeam", teamInfo);
	}

	public void OnCancelClicked() {
		SendMessageUpwards("OnCancel");
	}
}

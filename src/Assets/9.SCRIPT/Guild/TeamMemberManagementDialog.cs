/*
 * Dialog for acting on one guild member: kick them, hand over mastership, or toggle submaster
 * status. Assigning CharacterInfo fills the widgets. Each action first opens a yes/no
 * confirmation, and only its OK callback sends the request, using the player's own guild id and
 * character id together with the target's id. After a successful request the dialog hides and the
 * owning TeamInformationPanel reloads its member list. A master handover is the exception: it
 * reloads the whole guild scene instead. Confirmation and result texts are looked up by keys built
 * from an action kind.
 */
using System;

using UnityEngine;
using Solleren.IteratorTasks;
using Solleren.Eagle.Network;
using CharacterInfo = Solleren.Eagle.Network.CharacterInfo;

public class TeamMemberManagementDialog : MonoBehaviour {
	[SerializeField]
	private UILabel memberNameLabel;
	[SerializeField]
	private UILabel memberLevelLabel;
	[SerializeField]
	private UILabel memberLoginTimeLabel;
	[SerializeField]
	private UISprite memberRankSprite;
	[SerializeField]
	private UILabel subMasterButtonLabel;
	[SerializeField]
	private UILabel descriptionLabel;

	private CharacterInfo characterInfo;

	[NonSerialized]
	public TeamInformationPanel TeamInformationPanel;

	public CharacterInfo CharacterInfo {
		get { 
			return characterInfo; 
		}
		set {
			characterInfo = value;
			SetCharacterInfo();
		}
	}

	void SetCharacterInfo() {
		memberNameLabel.text = CharacterInfo.Name;
		memberLevelLabel.text = CharacterInfo.Level.ToString();
		memberLoginTimeLabel.text = characterInfo.LastLoginTime;
		descriptionLabel.text = TextManager.Format("TEAM_MANAGE_DIALOG_MESSAGE", CharacterInfo.Name);
		memberRankSprite.spriteName = PlayerRankTable.GetRankData(CharacterInfo.Rank).GetIconName();
		// This tests the same condition as ChangeSubMaster, so the label names the action the
		// button will take. For example, a member whose type is not SUBMASTER sees the promote
		// text, and pressing the button confirms the SUBMASTER change.
		subMasterButtonLabel.text = TextManager.GetString(CharacterInfo.GuildMembershipType != (int?) GUILD_MEMBERSHIP_TYPE.SUBMASTER ?
			"TEAM_MEMBER_CHANGED_TO_SUBMASTER" : "TEAM_MEMBER_CHANGED_FROM_SUBMASTER");
	}

	void OnShowProfile() {
		ProfileHUDManager.ShowPanel(CharacterInfo.Id, false);
	}

	void Kick() {
		YesNoDialogPanel.Open(TextManager.GetString("TEAM_MEMBER_KICK_TITLE"), TextManager.Format("TEAM_MEMBER_KICK_MESSAGE", CharacterInfo.Name),
		                      ExecKick);
	}

	/// <summary>
	/// Runs only from the confirmation's OK callback. After a successful kick it reloads the member
	/// list, hides this dialog and shows a yes-only notice.
	/// </summary>
	void ExecKick() {
		var webAPIManager = WebAPIManager.GetInstance();
		var webAPI = webAPIManager.WebAPI;
		Task task = webAPI.Interface.KickMemberAsync(webAPIManager.CharacterInfo.GuildId.Value, webAPIManager.CharacterInfo.Id, characterInfo.Id)
			.OnComplete(t => {
			if (t.IsCompleted) {
				TeamInformationPanel.GetMemberList();
				gameObject.SetActive(false);
				YesNoDialogPanel.Open(TextManager.GetString("TEAM_MEMBER_KICKED_TITLE"), TextManager.Format("TEAM_MEMBER_KICKED_MESSAGE", CharacterInfo.Name), 
				                      null, null, YesNoDialogPanel.DIALOG_TYPE.YES_ONLY);
			}
		});

		webAPI.StartTask(task, ExecKick);
	}

	void ChangeMaster() {
		ChangeConfirmDialog("MASTER", ExecChangeMaster);
	}

	void ExecChangeMaster() {
		// Unlike the submaster changes, a master handover reloads the whole guild scene once its
		// result dialog is confirmed.
		ChangeMembershipType(GUILD_MEMBERSHIP_TYPE.MASTER, () => {
			ChangedDialog("MASTER", ReloadScene);
		});
	}

	void ReloadScene() {
		Eagle.SceneSelector.LoadGuild();
	}


	void ChangeSubMaster() {
		if (CharacterInfo.GuildMembershipType != (int?) GUILD_MEMBERSHIP_TYPE.SUBMASTER) {
			ChangeConfirmDialog("SUBMASTER", ExecChangeSubMaster);
		}
		else {
			ChangeConfirmDialog("GENERAL", ExecChangeGeneral);
		}
	}

	void ExecChangeSubMaster() {
		ChangeMembershipType(GUILD_MEMBERSHIP_TYPE.SUBMASTER, () => {
			ChangedDialog("SUBMASTER", TeamInformationPanel.GetMemberList);
		});
	}

	void ExecChangeGeneral() {
		ChangeMembershipType(GUILD_MEMBERSHIP_TYPE.GENERAL, () => {
			ChangedDialog("GENERAL", TeamInformationPanel.GetMemberList);
		});
	}

	void ChangeMembershipType(GUILD_MEMBERSHIP_TYPE membershipType, Action onFinished) {
		var webAPIManager = WebAPIManager.GetInstance();
		var webAPI = webAPIManager.WebAPI;
		Task task = webAPI.Interface.ChangeMembershipTypeAsync(webAPIManager.CharacterInfo.GuildId.Value
		                                                       , webAPIManager.CharacterInfo.Id, characterInfo.Id, (int)membershipType)
			.OnComplete(t => {
			if (t.IsCompleted) {
				// The caller's callback opens the result dialog, and then this dialog hides
				// without waiting for that dialog to be closed.
				onFinished();
				gameObject.SetActive(false);
			}
		});

		// The lambda captures both arguments, so StartTask receives a parameterless call that
		// repeats this same change.
		webAPI.StartTask(task, () => ChangeMembershipType(membershipType, onFinished));
	}

	void ChangeConfirmDialog(string kind, Action onOK) {
		// Keys are built from the kind. For example, SUBMASTER gives
		// TEAM_MEMBER_CHANGE_SUBMASTER_TITLE and TEAM_MEMBER_CHANGE_SUBMASTER_MESSAGE, and the
		// message is formatted with the member's name.
		YesNoDialogPanel.Open(TextManager.GetString(string.Format("TEAM_MEMBER_CHANGE_{0}_TITLE", kind)), 
		                      TextManager.Format(string.Format("TEAM_MEMBER_CHANGE_{0}_MESSAGE", kind), CharacterInfo.Name), onOK);
	}

	/// <summary>
	/// Uses the same key scheme with CHANGED, in a dialog with only a yes button whose press runs
	/// onOK.
	/// </summary>
	void ChangedDialog(string kind, Action onOK) {
		YesNoDialogPanel.Open(TextManager.GetString(string.Format("TEAM_MEMBER_CHANGED_{0}_TITLE", kind)), 
		                      TextManager.Format(string.Format("TEAM_MEMBER_CHANGED_{0}_MESSAGE", kind), CharacterInfo.Name), onOK, null,
		                      YesNoDialogPanel.DIALOG_TYPE.YES_ONLY);
	}


	public void OnAndroidBackButton(AndroidBackListener listener) {
		// Marks the back press as handled and closes only this dialog.
		listener.EventReceived = true;
		gameObject.SetActive(false);
	}
}

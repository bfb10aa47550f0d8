/*
 * Shows one guild's name, comment, member count and member cards, and picks between management and
 * plain layouts for them. Awake first refreshes the player's own character info, then picks the
 * guild to show: a guild id stored under GuildInfo.displayGuildIdKey takes priority, otherwise the
 * player's own guild. Guild details arrive through the static GuildInfo.GuildInfoChanged event,
 * which UpdateGuildInfo handles. GetMemberList separately fetches the members and rebuilds the
 * card table. currentGuildId must be set before SetupPrefabs, DisableTeamMemberOnlyObjects or
 * GetMemberList run, because each of them compares against it or sends it.
 */
using UnityEngine;
using System.Collections.Generic;
using Solleren.Eagle.Network;
using Solleren.IteratorTasks;
using CharacterInfo = Solleren.Eagle.Network.CharacterInfo;

public class TeamInformationPanel : MonoBehaviour {
	[SerializeField] private UILabel teamNameLabel;
	[SerializeField] private UILabel teamCommentLabel;
	[SerializeField] private UILabel teamMemberCountLabel;
	[SerializeField] private UITable memberListTable;
	[SerializeField] private UILabel joinButtonLabel;

	[SerializeField]
	private GameObject teamManagementOtherPrefab;
	[SerializeField]
	private GameObject teamManagementSelfPrefab;
	[SerializeField]
	private GameObject teamMemberOtherPrefab;
	[SerializeField]
	private GameObject teamMemberSelfPrefab;
	[SerializeField]
	private List<GameObject> masterOnlyObjects;
	[SerializeField]
	private List<GameObject> teamMemberOnlyObjects;
	[SerializeField]
	private List<GameObject> otherTeamMemberOnlyObjects;
	[SerializeField]
	private TeamMemberManagementDialog teamMemberManagementDialog;
	[SerializeField]
	private TeamManagementDialog teamManagementDialog;
	[SerializeField]
	private TeamDialogWindow teamDialogWindow;
	[SerializeField]
	private RequestListPanel requestListPanel;

	/// <summary>
	/// These are the card prefabs actually used for member rows. SetupPrefabs picks them from the
	/// four serialized prefabs, depending on whether the viewer is master of the shown guild.
	/// </summary>
	private GameObject teamMemberOtherCardPrefab;
	private GameObject teamMemberSelfCardPrefab;
	private int currentGuildId;
 	private GuildInfo guildInfo;

	void Awake () {
		var webAPIManager = WebAPIManager.GetInstance();
		var webAPI = webAPIManager.WebAPI;
		Task task = webAPI.Interface.GetCharacterInfoAsync(webAPIManager.UserInfo.SelectedCharacterId)
			.OnComplete(t => {
			if (t.IsCompleted) {
				webAPIManager.CharacterInfo = t.Result.CharacterInfo;
				// A guild id left in the shared object store takes priority over the player's own
				// guild.
				var displayGuildId = (int?) Eagle.SharedObjectManager.Get(GuildInfo.displayGuildIdKey);
				if (displayGuildId.HasValue) {
					currentGuildId = displayGuildId.Value;
				}
				else {
					currentGuildId = webAPIManager.CharacterInfo.GuildId.Value;
				}
				// The handler is removed again in OnDestroy. Because the event is static, it would
				// otherwise keep pointing at this panel after the panel is destroyed.
				GuildInfo.GuildInfoChanged += UpdateGuildInfo;
				GetMemberList();

				// The cards built in UpdateMemberList use the prefabs chosen here, so SetupPrefabs
				// must have run before the member list arrives.
				SetupPrefabs();

				requestListPanel.CurrentGuildId = currentGuildId;
				requestListPanel.SetupRequestPanel();
				DisableTeamMemberOnlyObjects();
				teamManagementDialog.TeamInformationPanel = this;
				teamMemberManagementDialog.TeamInformationPanel = this;
			}
		});

		webAPI.StartTask(task, Awake);
	}

	private void SetupPrefabs() {
		var webAPIManager = WebAPIManager.GetInstance();
		var membershipType = webAPIManager.CharacterInfo.GuildMembershipType;
		// The viewer is master only when the shown guild is their own and their membership type
		// equals MASTER. A master of one guild who is viewing another guild gets false.
		var isMaster = currentGuildId == webAPIManager.CharacterInfo.GuildId && (int?) GUILD_MEMBERSHIP_TYPE.MASTER == membershipType;
		foreach (var target in masterOnlyObjects) {
			target.SetActive(isMaster);
		}

		teamMemberOtherCardPrefab = isMaster ? teamManagementOtherPrefab : teamMemberOtherPrefab;
		teamMemberSelfCardPrefab = isMaster ? teamManagementSelfPrefab : teamMemberSelfPrefab;

		memberListTable.hideInactive = false;
	}

	private void DisableTeamMemberOnlyObjects() {
		var webAPIManager = WebAPIManager.GetInstance();
		// This compares an int with the nullable GuildId. A null GuildId makes the result false,
		// so a player with no guild sees the other-team objects.
		var isTeamMember = currentGuildId == webAPIManager.CharacterInfo.GuildId;
		foreach (var target in teamMemberOnlyObjects) {
			target.SetActive(isTeamMember);
		}

		foreach (var target in otherTeamMemberOnlyObjects) {
			target.SetActive(!isTeamMember);
		}
	}

	private void OnDestroy() {
		GuildInfo.GuildInfoChanged -= UpdateGuildInfo;
	}

	private void GetGuildInfo() {
		GuildInfo.UpdateFromCacheOrServer(currentGuildId);
	}

	public void GetMemberList() {
		var webAPIManager = WebAPIManager.GetInstance();
		var webAPI = webAPIManager.WebAPI;
		Task task = webAPI.Interface.ListGuildMembersAsync(currentGuildId).OnComplete(t => {
			if (t.IsCompleted) {
				// The GuildInfo cache is reset before the guild details are requested, and then
				// the cards are rebuilt from the freshly fetched list.
				GuildInfo.ResetCache();
				GetGuildInfo();
				UpdateMemberList(t.Result.GuildMembers);
			}
		});

		webAPI.StartTask(task, GetMemberList);
	}

	public void UpdateGuildInfo(GuildInfo info) {
		guildInfo = info;

		SetTeamNameLabel(info.Name);
		SetTeamCommentLabel(info.Comment);
		SetTeamMemberCountLabel(info.MemberCount, info.MemberMax);

		// When AutoApprove is on, the label offers to join directly; when it is off, it offers to
		// send a join request.
		joinButtonLabel.text = guildInfo.AutoApprove ? TextManager.GetString("JOIN_GUILD") : TextManager.GetString("SEND_JOIN_REQUEST");

		teamManagementDialog.Info = info;

		Eagle.SceneSelector.CloseNowLoading();
	}

	private void UpdateMemberList(List<CharacterInfo> memberList) {
		var webAPIManager = WebAPIManager.GetInstance();
		var id = webAPIManager.CharacterInfo.Id;

		// Old cards are destroyed before new ones are added, so repeated refreshes after kicks or
		// role changes do not stack rows.
		memberListTable.GetChildList().ForEach(member => {
			NGUITools.Destroy(member.gameObject);
		});

		foreach (var character in memberList) {
			// The viewer's own card uses the self prefab, and every other member gets the other
			// prefab.
			var isMe = character.Id == id;
			var targetPrefab = isMe ? teamMemberSelfCardPrefab : teamMemberOtherCardPrefab;
			var target = NGUITools.AddChild(memberListTable.gameObject, targetPrefab);
			var teamMember = target.GetComponent<TeamMember>();
			teamMember.SetCharacter(character);
			teamMember.teamInformationPanel = this;
		}

		memberListTable.Reposition();
	}

	private void SetTeamNameLabel(string name) {
		teamNameLabel.text = name;
	}

	private void SetTeamMemberCountLabel(int memberCount, int memberMax) {
		teamMemberCountLabel.text = string.Format("{0}/{1}", memberCount, memberMax);
	}

	private void SetTeamCommentLabel(string comment) {
		teamCommentLabel.text = comment;
	}

	public void OnClickManageButton(CharacterInfo characterInfo) {
		teamMemberManagementDialog.CharacterInfo = characterInfo;
		teamMemberManagementDialog.gameObject.SetActive(true);
	}

	public void OnJoinTeam() {
		var webAPIManager = WebAPIManager.GetInstance();
		var webAPI = webAPIManager.WebAPI;
		Task task = webAPI.Interface.RecommendedGuildsAsync(webAPIManager.CharacterInfo.Id).OnComplete(t => {
			if (t.IsCompleted) {
				// Passes the guild being viewed and the player's pending request from the response
				// to the join dialog.
				teamDialogWindow.JoinTeamDialog(guildInfo, t.Result.SendingRequestGuild);
			}
		});

		webAPI.StartTask(task, OnJoinTeam);
	}
}

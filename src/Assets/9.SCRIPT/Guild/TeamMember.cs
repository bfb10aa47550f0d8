/*
 * Fills one member card from a CharacterInfo and routes its clicks. A profile request opens the
 * profile for that character, and the manage button hands the character to the owning
 * TeamInformationPanel. The login time, membership sprite and manage button are each skipped when
 * null, so one script can drive card prefabs that lack them.
 */
using UnityEngine;
using Solleren.Eagle.Network;
using CharacterInfo = Solleren.Eagle.Network.CharacterInfo;

public class TeamMember : MonoBehaviour {
	public static readonly string MasterSpriteName = "Master Icon";
	public static readonly string SubMasterSpriteName = "Sub Master Icon";

	[SerializeField]
	private UILabel memberNameLabel;
	[SerializeField]
	private UILabel memberLevelLabel;
	[SerializeField]
	private UILabel memberLoginTimeLabel;
	[SerializeField]
	private UISprite memberRankSprite;
	[SerializeField]
	private UISprite memberShipSprite;
	[SerializeField]
	private GameObject manageButton;
	/// <summary>
	/// TeamInformationPanel sets this when it creates the card, and OnClickManageButton needs it.
	/// </summary>
	public TeamInformationPanel teamInformationPanel;

	private CharacterInfo characterInfo;

	public void SetCharacter(CharacterInfo characterInfo) {
		this.characterInfo = characterInfo;
		memberNameLabel.text = characterInfo.Name;
		memberLevelLabel.text = characterInfo.Level.ToString();
		if (memberLoginTimeLabel != null) {
			memberLoginTimeLabel.text = characterInfo.LastLoginTime;
		}
		memberRankSprite.spriteName = PlayerRankTable.GetRankData(characterInfo.Rank).GetIconName();
		if (memberShipSprite != null) {
			// Only a master or a submaster gets an icon. Any other membership, including null,
			// hides the sprite object.
			if ((int?) GUILD_MEMBERSHIP_TYPE.MASTER == characterInfo.GuildMembershipType) {
				memberShipSprite.spriteName = MasterSpriteName;
			}
			else if ((int?) GUILD_MEMBERSHIP_TYPE.SUBMASTER == characterInfo.GuildMembershipType) {
				memberShipSprite.spriteName = SubMasterSpriteName;
			}
			else {
				memberShipSprite.gameObject.SetActive(false);
			}
		}
		if (manageButton != null) {
			// A member can manage other members but never their own card.
			manageButton.SetActive(characterInfo.Id != WebAPIManager.GetInstance().CharacterInfo.Id);
		}
	}

	void OnShowProfile() {
		ProfileHUDManager.ShowPanel(characterInfo.Id, false);
	}

	public void OnClickManageButton() {
		teamInformationPanel.OnClickManageButton(characterInfo);
	}
}

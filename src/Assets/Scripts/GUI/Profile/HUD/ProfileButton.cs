/*
 * Shows the logged-in character's name and rank icon, and opens the profile panel when clicked.
 */
using UnityEngine;
using Solleren.Eagle.Network;

public class ProfileButton : MonoBehaviour {

	[SerializeField]
	private UILabel nameLabel;

	[SerializeField]
	private UISprite rankIcon;

	void Awake() {
		var info = WebAPIManager.GetInstance().CharacterInfo;
		
		nameLabel.text = info.Name;
		UpdateRankIcon();
	}

	/// <summary>
	/// Public so the icon can be refreshed after the rank changes; the name is set only once, in
	/// Awake.
	/// </summary>
	public void UpdateRankIcon() {
		var info = WebAPIManager.GetInstance().CharacterInfo;
		rankIcon.spriteName = PlayerRankTable.GetRankData(info.Rank).GetIconName();
	}

	void OnClick() {
		ProfileHUDManager.ShowPanel();
	}
}

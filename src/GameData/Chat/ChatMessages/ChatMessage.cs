/*
 * One row of guild chat. SetMessage fills the labels from a GuildMessageInfo, tints alert messages
 * and gives them the feed sender name, and sizes the background to the text. Alignment puts the
 * contents on the left or right of the window. Clicking the name closes the chat, opens that
 * character's profile and updates the header.
 */
using UnityEngine;
using Solleren.Eagle.Network;

public class ChatMessage : MonoBehaviour {
	public enum AlignmentType {
		Left,
		Right
	}
	[SerializeField]
	private UILabel nameLabel;
	[SerializeField]
	private UILabel timeLabel;
	[SerializeField]
	private UILabel messageLabel;
	[SerializeField]
	private UISlicedSprite background;
	[SerializeField]
	private AlignmentType alignment;
	[SerializeField]
	private Transform contentsRoot;

	private int characterId;
	private System.Action chatClose;

	private static readonly Color32 alertMessageTint = new Color32(200, 0, 55, 255);
	
	private static readonly float leftAlignBase = 40f;
	private static readonly float rightAlignBase = 900f;

	public void SetMessage(GuildMessageInfo guildMessage, System.Action chatClose) {
		// Turns each literal backslash-n sequence in the text into a real line break.
		messageLabel.text = guildMessage.Message.Replace("\\n", "\n");
		timeLabel.text = guildMessage.TimeStr();
		
		if (guildMessage.Alert) {
			messageLabel.color = alertMessageTint;
			nameLabel.text = TextManager.GetString("CHAT_FEED_SENDER");
		}
		else {
			// characterId is set only for non-alert messages, so alert rows leave it unchanged.
			nameLabel.text = guildMessage.CharacterInfo.Name;
			characterId = guildMessage.CharacterInfo.Id;
		}

		this.chatClose = chatClose;

		{
			float fontHeight = 32.0f;
			float margin = 12.0f; // 上下で12
			// Both height and fontSize are integers, so this is whole lines × 32 + 12. A 96-high
			// label at size 32 gives 3 × 32 + 12 = 108, and a 100-high label also counts as 3
			// lines.
			this.background.height = (int)(messageLabel.height / messageLabel.fontSize * fontHeight + margin);
		}
	}

	public void UpdateReturnButton()
	{
		GameObject header = GameObject.Find("Header UI(Clone)");
		if(header == null)
		{
			// 適合シーンではメニュー再表示は不要
			return;
		}
		header.SendMessage("ChangeReturnButtonSprite");
		header.SendMessage("ShowSubMenu", false);
	}
		

	public void Alignment(float windowWidth) {
		var position = contentsRoot.localPosition;

		if (alignment == AlignmentType.Left) {
			position.x = leftAlignBase;
		}
		else if (alignment == AlignmentType.Right) {
			// Right alignment is measured from the window width. A width of 1280 gives x = 380.
			position.x = windowWidth - rightAlignBase;
		}
		
		contentsRoot.localPosition = position;
	}
	
	// 名前をクリックした時
	private void OnNameClick() {
		// This relies on the callback stored by SetMessage.
		chatClose();

		ProfileHUDManager.ShowPanel(characterId, false);

		UpdateReturnButton();
	}
}

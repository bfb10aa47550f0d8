/*
 * Shows a short pop-up preview of one guild chat message. Awake hides the object and its tweens.
 * SetMessageInfo fills the name and a shortened message text, picks the alert or normal color set,
 * and then reactivates the object so both tweens play.
 */
using UnityEngine;

public class MiniChatMessageWindow : MonoBehaviour
{
	[SerializeField] UILabel nameLabel;
	[SerializeField] UILabel messageLabel;
	
	[SerializeField] UISprite backgroundSprite;
	
	[SerializeField] TweenPosition tweenPosition;
	[SerializeField] TweenScale tweenScale;
	
	[SerializeField] Color feedNameColor;
	[SerializeField] Color feedMessageColor;
	[SerializeField] Color feedBackgroundColor;
		
	[SerializeField] Color nameColor;
	[SerializeField] Color messageColor;
	[SerializeField] Color backgroundColor;
	
	int maxMessageLength = 10;

	void Awake() {
		EnableTween(false);
	}
	
	public void SetMessageInfo(Solleren.Eagle.Network.GuildMessageInfo info) {
		if (info.Alert) {
			nameLabel.text = TextManager.GetString("CHAT_FEED_SENDER");
		} else {
			nameLabel.text = info.CharacterInfo.Name;
		}
		
		messageLabel.text = ConvertMessage(info.Message);
		UpdateColor(info.Alert);
		PlayTween();
	}
	
	/// <summary>
	/// Messages longer than maxMessageLength keep only their first characters plus an ellipsis. A
	/// 12-character message becomes its first 10 characters plus "…", while a message of exactly 10
	/// characters is left unchanged.
	/// </summary>
	string ConvertMessage(string message) {
		if (message.Length > maxMessageLength) {
			message = message.Substring(0, maxMessageLength);
			message += "…";
		}
		
		return message;
	}
	
	void UpdateColor(bool isAlert) {
		nameLabel.color = isAlert ? feedNameColor : nameColor;
		messageLabel.color = isAlert ? feedMessageColor : messageColor;
		backgroundSprite.color = isAlert ? feedBackgroundColor : backgroundColor;
	}
	
	/// <summary>
	/// The GameObject's active state and the enabled flags of both tweens are switched together, so
	/// the window is never visible without its tweens enabled.
	/// </summary>
	void EnableTween(bool isEnable) {
		gameObject.SetActive(isEnable);
		
		tweenPosition.enabled = isEnable;
		tweenScale.enabled = isEnable;	
	}
	
	public void PlayTween() {
		EnableTween(true);
	}
}

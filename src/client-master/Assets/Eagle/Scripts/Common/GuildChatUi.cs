/*
 * Runs the guild chat panel: a new-message badge, a mini pop-up preview, the message list, and
 * sending messages. Start and CheckNewMessages ask the server for the newest message and compare
 * it with timestamps stored through PlayerPrefsManager, which decides whether to light the badge
 * or show MiniChatMessageWindow. The first time the panel opens, OnReloadMessages fetches page
 * one. Its ReloadMessages coroutine then rebuilds the rows, lays them out over two frames and
 * scrolls the view. Opening the panel and each reload write LastChatMessageTimestamp, the value
 * later compared against the server's last message time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Eagle;
using Solleren.Eagle.Network;
using Solleren.IteratorTasks;

public class GuildChatUI : MonoBehaviour {
	public static readonly string chatUIPath = "UIs/GuildChatUI/2DParts/Chat Container";
	
	[SerializeField]
	UITable messagesTable;
	[SerializeField]
	UIScrollView messagesPanel;
	/// <summary>
	/// This margin is subtracted from Screen.width before the pixel-size adjustment to get the
	/// width used to lay out rows.
	/// </summary>
	readonly float messagesWindowLeftMargin = 30;
	[SerializeField]
	UIInput messageInput;
	[SerializeField]
	UIButton submitButton;
	[SerializeField]
	MiniChatMessageWindow miniMessageWindow;
	/// <summary>
	/// The cooldown is in seconds. CheckNewMessages adds it to the stored cool timestamp before
	/// deciding whether another mini pop-up may appear.
	/// </summary>
	public int miniChatWindowCoolTime = 30;
	
	[SerializeField]
	GameObject chatDaySeparatorPrefab;
	[SerializeField]
	GameObject playerMessagePrefab;
	[SerializeField]
	GameObject othersMessagePrefab;
	[SerializeField]
	GameObject alertsMessagePrefab;
	
	[SerializeField]
	List<TweenPosition> positionTweens;
	[SerializeField]
	TweenHeight tweenHeight;
	[SerializeField]
	UIButton toggleButton;
	[SerializeField]
	GameObject toggleButtonNew;
	
	[SerializeField]
	UIButton reloadButton;
	
	/// <summary>
	/// Only this page is ever requested, both on reload and after a message is sent.
	/// </summary>
	readonly int firstPage = 1;
	/// <summary>
	/// A running counter that gives each created row a four-digit prefix in creation order, such as
	/// 0000-Day Separator, 0001-Chat Message, 0002-Chat Message.
	/// </summary>
	int lastMessageIndex = 0;
	
	bool open = false;
	/// <summary>
	/// Filled from the character info in Start and then overwritten by every successful server
	/// reply. OnChatMessageSubmit reads its Value when posting.
	/// </summary>
	int? guildId;
	int characterId;
	List<GuildMessageInfo> guildMessages;
	
	/// <summary>
	/// Set only at the end of ReloadMessages. While it is false, opening the panel triggers a load.
	/// </summary>
	bool messagesInitialized;
	
	/// <summary>
	/// Characters without a guild return here, so guildId and characterId stay unset and no check
	/// is made.
	/// </summary>
	void Start() {
		var api = WebAPIManager.GetInstance();
		
		if (!api.CharacterInfo.GuildId.HasValue) {
			return;
		}
		
		guildId = api.CharacterInfo.GuildId;
		characterId = api.CharacterInfo.Id;
		
		CheckNewMessages();
	}
	
	/// <summary>
	/// Each call flips the open state and plays every position tween and the height tween forward
	/// or backward to match. On the first open it loads messages. Opening and closing both count as
	/// having seen the chat, so the badge is hidden and the timestamp is refreshed.
	/// </summary>
	public void ToggleChatWindow() {
		open = !open;
		
		foreach (var tween in positionTweens) {
			tween.Play(open);
		}
		
		tweenHeight.Play(open);
		
		if (!messagesInitialized && open) {
			OnReloadMessages();
		}
		
		SetLastCheckTimestamp();
		toggleButtonNew.SetActive(false);
	}
	
	/// <summary>
	/// Runs after the toggle animation. It swaps the button sprites to the close or open set and
	/// stretches the button's collider height to the tweened height.
	/// </summary>
	public void OnToggleTweenFinished() {
		toggleButton.normalSprite = open ? "Chat Close off" : "Chat Open off";
		toggleButton.hoverSprite = toggleButton.normalSprite;
		toggleButton.pressedSprite = open ? "Chat Close on" : "Chat Open on";
		
		BoxCollider bc = toggleButton.GetComponent<BoxCollider>();
		Vector3 newSize = bc.size;
		newSize.y = tweenHeight.value;
		bc.size = newSize;
	}
	
	/// <summary>
	/// The reload button stays disabled until the ReloadMessages coroutine finishes and turns it
	/// back on.
	/// </summary>
	public void OnReloadMessages() {
		reloadButton.enabled = false;
		
		var api = WebAPIManager.GetInstance();
		
		if (!api.CharacterInfo.GuildId.HasValue) {
			Debug.LogWarning("[GUILD CHAT] Character does not belong to any guild. No chat will be displayed");
			return;
		}
		
		var webAPI = api.WebAPI;
		
		var task = webAPI.Interface.ListOwnGuildMessagesAsync(characterId, firstPage)
		.OnComplete(t => {
			// Old rows are cleared only on success. The server list is reversed in place before
			// the rows are built from it.
			if (t.IsCompleted) {
				ClearMessages();
				
				guildId = t.Result.GuildId;
				guildMessages = t.Result.GuildMessages;
				guildMessages.Reverse();
				SetLastCheckTimestamp();
				
				StartCoroutine(ReloadMessages());
			}
		});
		
		webAPI.StartTask(task, OnReloadMessages);
	}
	
	/// <summary>
	/// Unity's Destroy is deferred rather than immediate, so the removed children disappear later
	/// in the frame, not at this call.
	/// </summary>
	void ClearMessages() {
		messagesTable.GetChildList().ForEach(child => {
			Destroy(child.gameObject);
		});
	}
	
	/// <summary>
	/// For example, Screen.width 1080, a margin of 30 and a pixel adjustment of 1 give a
	/// messageWidth of 1050.
	/// </summary>
	IEnumerator ReloadMessages() {
		float pixelSizeAdjustment = UIRoot.GetPixelSizeAdjustment(gameObject);
		float messageWidth = (Screen.width - messagesWindowLeftMargin) * pixelSizeAdjustment;
		
		messagesPanel.ResetPosition();
		var daySeparators = new List<DaySeparator>();
		var chatMessages = new List<ChatMessage>();
		
		lastMessageIndex = 0;
		var currentDateStr = string.Empty;
		
		foreach (var info in guildMessages) {
			// Each change in DateStr from the previous message inserts a day separator row before
			// the message.
			if (currentDateStr != info.DateStr()) {
				var dayGO = NGUITools.AddChild(messagesTable.gameObject, chatDaySeparatorPrefab);
				dayGO.name = string.Format("{0:D4}-Day Separator", lastMessageIndex++);
				currentDateStr = info.DateStr();
				
				var daySeparator = dayGO.GetComponent<DaySeparator>();
				daySeparator.SetDate(currentDateStr);
				daySeparators.Add(daySeparator);
			}
			
			GameObject go;
			// The alert check comes first, so alert messages use the alert prefab whatever their
			// CharacterInfo holds. Only non-alerts whose sender id equals characterId use the
			// player prefab.
			if (info.Alert) {
				go = NGUITools.AddChild(messagesTable.gameObject, alertsMessagePrefab);
			} else if (info.CharacterInfo.Id == characterId) {
				go = NGUITools.AddChild(messagesTable.gameObject, playerMessagePrefab);
			} else {
				go = NGUITools.AddChild(messagesTable.gameObject, othersMessagePrefab);
			}
			
			go.name = string.Format("{0:D4}-Chat Message", lastMessageIndex++);
			
			var message = go.GetComponent<ChatMessage>();
			// ToggleChatWindow is passed in as the row's callback.
			message.SetMessage(info, ToggleChatWindow);
			chatMessages.Add(message);
		}
		
		// Reposition runs one frame after the rows are added, and widths are applied one frame
		// after that, once the table has laid them out.
		yield return new WaitForEndOfFrame();
		messagesTable.Reposition();
		yield return new WaitForEndOfFrame();
		
		daySeparators.ForEach(s => s.Centering(messageWidth));
		chatMessages.ForEach(m => m.Alignment(messageWidth));
		AdjustMessagesPanelPosition(messageWidth);
		
		// The spring target is x = -clip width and y = table height minus clip height. For
		// example, a table 800 tall in a 300-high clip gives y = 500. SpringPanel moves there with
		// strength 13.
		var origin = messagesPanel.panel.clipRange;
		var messagesTableSize = NGUIMath.CalculateRelativeWidgetBounds(messagesTable.transform);
		// Initial scroll position
		Vector3 springPosition = messagesPanel.transform.localPosition;
		springPosition.x = -origin.z;
		springPosition.y = messagesTableSize.size.y - origin.w;
		SpringPanel.Begin(messagesPanel.gameObject, springPosition, 13);
		
		messagesInitialized = true;
		
		reloadButton.enabled = true;
	}
	
	/// <summary>
	/// Moves the scroll view left by the given width and sets the clip to that width, centered at
	/// half of it. A width of 1050 gives position x -1050, clip width 1050 and clip center x 525.
	/// </summary>
	void AdjustMessagesPanelPosition(float windowWidth) {
		messagesPanel.RestrictWithinBounds(true);
		
		
		var messagesPanelPosition = messagesPanel.transform.localPosition;
		messagesPanelPosition.x = -windowWidth;
		messagesPanel.transform.localPosition = messagesPanelPosition;
		
		var messagesPanelClippingRange = messagesPanel.panel.clipRange;
		messagesPanelClippingRange.z = windowWidth;
		messagesPanelClippingRange.x = messagesPanelClippingRange.z / 2;
		messagesPanel.panel.clipRange = messagesPanelClippingRange;
	}
	
	/// <summary>
	/// LastChatTime is stored even when nothing is sent. Blank input, or text equal to the
	/// placeholder, skips the request.
	/// </summary>
	public void OnChatMessageSubmit() {
		PlayerPrefsManager.SetDateTime(PlayerPrefsManager.CharacterKey.LastChatTime, DateTime.Now);
		string msg = messageInput.text.Trim();
		if (!string.IsNullOrEmpty(msg) && msg != messageInput.defaultText) {
			var api = WebAPIManager.GetInstance();
			
			if (!api.CharacterInfo.GuildId.HasValue) {
				Debug.LogWarning("[GUILD CHAT] Character does not belong to any guild. No chat will be displayed");
				return;
			}
			
			var webAPI = api.WebAPI;
			
			var task = webAPI.Interface.CreateGuildMessageAsync(guildId.Value, characterId, msg)
			.OnComplete(t => {
				// On success the input is cleared and the list reloaded. The submit button is
				// shown again whether or not the request succeeded.
				if (t.IsCompleted) {
					messageInput.text = string.Empty;
					OnReloadMessages();
				}
				
				submitButton.gameObject.SetActive(true);
			});
			
			// The submit button is hidden while the request is in flight.
			submitButton.gameObject.SetActive(false);
			
			webAPI.StartTask(task, OnChatMessageSubmit);
		}
	}
	
	/// <summary>
	/// The badge lights when the server's last message is newer than the last time the chat was
	/// seen. The mini pop-up needs more: the tutorial step must be achieved with no tutorial state
	/// machine running, the message id must differ from the last one previewed, and the cooldown
	/// must have passed. For example, with a cool stamp of 12:00:00 and a 30 s cooldown, the pop-up
	/// can appear only after 12:00:30.
	/// </summary>
	public void CheckNewMessages() {
		var api = WebAPIManager.GetInstance();
		
		if (!api.CharacterInfo.GuildId.HasValue) {
			Debug.LogWarning("[GUILD CHAT] Character does not belong to any guild. No chat will be displayed");
			return;
		}
		
		var webAPI = api.WebAPI;
		
		var task = webAPI.Interface.LastOwnGuildMessageAsync(characterId)
		.OnComplete(t => {
			if (t.IsCompleted) {
				guildId = t.Result.GuildId;
				
				if (t.Result.LastMessageTime != null) {
					var lastMessageTimestamp = DateTime.Parse(t.Result.LastMessageTime);
					var currentDateTime = PlayerPrefsManager.GetDateTime(PlayerPrefsManager.CharacterKey.LastChatMessageTimestamp);
					
					if (currentDateTime < lastMessageTimestamp && toggleButtonNew != null) {
						var lastMiniChatMessageId = PlayerPrefsManager.GetInt(PlayerPrefsManager.CharacterKey.LastMiniChatMessageId);
						bool isTutorialEnd = TutorialManager.Instance.IsTutorialAchieved(TutorialStepID.GuideToTheHole3) && TutorialManager.Instance.Fsm == null;
						
						if (lastMiniChatMessageId != t.Result.LastMessage.Id && isTutorialEnd) {
							var lastMiniChatMessageCoolStamp = PlayerPrefsManager.GetDateTime(PlayerPrefsManager.CharacterKey.LastMiniChatMessageCoolTimestamp);
							
							if (lastMiniChatMessageCoolStamp.AddSeconds(miniChatWindowCoolTime) < DateTime.Now)
							{
								var currentMiniChatMessageTimestamp = PlayerPrefsManager.GetDateTime(PlayerPrefsManager.CharacterKey.LastMiniChatMessageTimestamp);
								
								// The cooldown stamp is renewed only when the last preview
								// happened after the chat was last seen.
								if (currentDateTime < currentMiniChatMessageTimestamp) {
									SetLastMiniChatMessageCoolTimestamp();
								}
								
								lastMessageInfo = t.Result.LastMessage;
								
								// On the main menu the message is stored but not shown.
								// ShowMiniChatMessageWindow can show it later.
								if (!SceneSelector.IsMainMenu()) {
									ShowMiniChatMessageWindow();
								}
							}
						}
						
						toggleButtonNew.SetActive(true);
					}
				}
			}
		});
		
		webAPI.StartTask(task, CheckNewMessages);
	}
	
	/// <summary>
	/// Holds the message waiting to be previewed. ShowMiniChatMessageWindow consumes it and clears
	/// it to null, so each stored message shows once.
	/// </summary>
	GuildMessageInfo lastMessageInfo;
	
	/// <summary>
	/// Records the message id and the preview time, so later checks skip this same message.
	/// </summary>
	public void ShowMiniChatMessageWindow() {
		if (lastMessageInfo == null) {
			return;
		}
		
		miniMessageWindow.SetMessageInfo(lastMessageInfo);
		
		SetLastMiniChatMessageId(lastMessageInfo.Id);
		SetLastMiniChatMessageTimestamp();
		
		miniMessageWindow.PlayTween();
		
		lastMessageInfo = null;
	}
	
	void SetLastCheckTimestamp() {
		PlayerPrefsManager.SetDateTime(PlayerPrefsManager.CharacterKey.LastChatMessageTimestamp, DateTime.Now);
	}
	
	void SetLastMiniChatMessageTimestamp() {
		PlayerPrefsManager.SetDateTime(PlayerPrefsManager.CharacterKey.LastMiniChatMessageTimestamp, DateTime.Now);
	}

	void SetLastMiniChatMessageCoolTimestamp() {
		PlayerPrefsManager.SetDateTime(PlayerPrefsManager.CharacterKey.LastMiniChatMessageCoolTimestamp, DateTime.Now);
	}
	
	void SetLastMiniChatMessageId(int id) {
		PlayerPrefsManager.SetInt(PlayerPrefsManager.CharacterKey.LastMiniChatMessageId, id);
	}
	
	/// <summary>
	/// Marks the back event as handled and toggles the panel, which closes it when it is open.
	/// </summary>
	public void OnAndroidBackButton (AndroidBackListener listener) {
		listener.EventReceived = true;
		this.ToggleChatWindow();
	}
}

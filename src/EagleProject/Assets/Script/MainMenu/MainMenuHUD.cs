/*
 * Drives the main menu interface. Awake loads the header and guild chat panels under the UI camera
 * and hides the encounter button and rotation arrows. The private handlers load scenes, toggle the
 * two sub menus and send tutorial events, and SetFsmVariables gives the tutorial state machine
 * handles to key buttons. Callers push present counts, joined-player counts and avatar selections
 * in, and it opens notice, questionnaire and replay-retirement panels. An Android back press not
 * handled elsewhere closes the play sub menu, the property sub menu or the mini profile, checked
 * in that order.
 */
using UnityEngine;
using System;

using Solleren.Eagle.Network;
using Eagle.UI;

public class MainMenuHUD : UIBehaviour {

	public GameObject ui2dCamera;

	[SerializeField]
	GameObject encountButton;

	// MainMenu Info Panel
	[SerializeField]
	UISprite presentBoxSprite;
	[SerializeField]
	UILabel presentItemCountLabel;

	[SerializeField]
	SubMenuButton playSubMenuButton;

	[SerializeField]
	GameObject playMainMenuButton;
	[SerializeField]
	GameObject golfPlayButton;

	[SerializeField]
	GameObject propertyMainMenuButton;
	[SerializeField]
	SubMenuButton propertySubMenuButton;
	[SerializeField]
	GameObject compositionButton;
	[SerializeField]
	GameObject gachaButton;

	[SerializeField]
	MiniProfileWindow miniProfileWindow;
	[SerializeField]
	GameObject avatarRotationArrowPanel;
	[SerializeField]
	GameObject noticeWebPanelPrefab;

    [SerializeField]
    public MainMenuBalloonList Balloons;

	[SerializeField]
	UISprite joinPersonsBg;
	[SerializeField]
	UILabel joinPersonsLabel;

	int presentCount;

	/// <summary>
	/// A dimmed tint for the present box when there is nothing to collect or the tutorial isn't
	/// finished.
	/// </summary>
	static readonly Color32 inactiveTint = new Color32 (80, 80, 80, 255);

	void Awake () {
		LoadUi2dObjects ();
		ShowEncountButton (false);
		ShowAvatarRotationArrow (false);
	}

	/// <summary>
	/// Each call creates a new notice panel under the 2D UI camera; onClose is attached before the
	/// page starts loading.
	/// </summary>
	public void OpenNotice(Action onClose) {
		var panel = SetupWebView ();
		panel.onClose += onClose;
		panel.LoadURL (UrlManager.GetWebViewUrl ("NEWS"));
	}

	/// <summary>
	/// The variable names must match those declared in the tutorial state machine; this fills them
	/// with this scene's objects and the player's character name.
	/// </summary>
	public void SetFsmVariables () {
		var fsmVariables = TutorialManager.Instance.Fsm.FsmVariables;

		fsmVariables.GetFsmGameObject ("ui2dCamera").Value = ui2dCamera;
		fsmVariables.GetFsmGameObject ("playMainMenuButton").Value = playMainMenuButton;
		fsmVariables.GetFsmGameObject ("golfPlayButton").Value = golfPlayButton;

		fsmVariables.GetFsmGameObject ("propertyMainMenuButton").Value = propertyMainMenuButton;
		fsmVariables.GetFsmGameObject ("compositionButton").Value = compositionButton;
		fsmVariables.GetFsmGameObject ("gachaButton").Value = gachaButton;

		fsmVariables.GetFsmString ("CharacterName").Value = WebAPIManager.GetInstance ().CharacterInfo.Name;
	}

	void LoadUi2dObjects () {
		UICamera uiCamera = transform.GetComponentInChildren<UICamera> ();
		Transform uiRoot = uiCamera.transform;
		// Header UI
		LoadChildUI (uiRoot, "UIs/HeaderUI/Header UI");

		// Guild Chat
		LoadChildUI (uiRoot, GuildChatUI.chatUIPath);
	}

    NoticeWebPanel SetupWebView () {
		NoticeWebPanel retVal = 
			LoadChildUIFromPrefab (ui2dCamera.transform, noticeWebPanelPrefab).GetComponent <NoticeWebPanel> ();
		retVal.SetupWebView (ui2dCamera.GetComponent <Camera> (), false);

		return retVal;
	}
	
	void OnPressReturnButton() {
		// The notice opens only when no web view is showing, so repeated presses don't stack
		// panels; its close callback does nothing.
		if (WebViewManager.Instance.uniWebView == null) {
			OpenNotice(() => {});
		}
	}

	#region Scene Transition
	void LoadLockerRoom () {
		Eagle.SceneSelector.LoadLockerRoom ();
	}
	void LoadComposition () {
		Eagle.SceneSelector.LoadComposition ();
	}
	void LoadGacha () {
		Eagle.SceneSelector.LoadGacha (0);
	}

	void LoadCourseSelect () {
		Eagle.SceneSelector.LoadCourseSelect ();
	}
	void LoadGuild () {
		Eagle.SceneSelector.LoadGuild ();
	}
	void LoadReplayCourseSelect () {
		Eagle.SceneSelector.LoadReplayHoleSetSelect ();
	}
	void LoadPresentBox () {
		// With no presents to collect, pressing the present box does nothing.
		if (WebAPIManager.GetInstance().CharacterInfo.PresentItemCount > 0) {
			Eagle.SceneSelector.LoadPresentBox ();
		}
	}
	void LoadCloset () {
		Eagle.SceneSelector.LoadCloset ();
	}
	void LoadItemShop () {
		Eagle.SceneSelector.LoadItemShop (ShopHUD.Mode.Inventory);
	}
	void LoadEvent () {
		Eagle.SceneSelector.LoadEvent();
	}
	#endregion Scene Transition

	void TogglePlaySubMenu () {
		ToggleSubMenu (playSubMenuButton, propertySubMenuButton);
		TutorialManager.Instance.SendEvent("OPEN SUB MENU");
	}

	void TogglePropertySubMenu () {
		ToggleSubMenu (propertySubMenuButton, playSubMenuButton);
		TutorialManager.Instance.SendEvent("OPEN PROPERTY SUB MENU");
	}

	/// <summary>
	/// Opening one sub menu closes the other; closing one leaves the other as it is.
	/// </summary>
	void ToggleSubMenu (SubMenuButton subMenu, SubMenuButton associatedSubMenu) {
		if (subMenu.IsOpen) {
			subMenu.CloseSubMenu ();
		} else {
			subMenu.OpenSubMenu ();
			associatedSubMenu.CloseSubMenu ();
		}
	}

	public void ShowEncountButton (bool show) {
		// Unity's object check returns here when the button is unassigned or destroyed.
		if (!encountButton) {
			return;
		}

		encountButton.SetActive (show);
	}

	public void UpdatePresentBoxInfo (int count) {
		// presentCount is stored so AddPresentBoxCount can apply changes: with 3 stored,
		// AddPresentBoxCount(-1) redraws with 2.
		presentCount = count;

		bool enoughCount = (count > 0);

		presentItemCountLabel.text = count.ToString ();

		Color32 tint = inactiveTint;
		// White only with at least one present and the tutorial finished; otherwise the dimmed
		// tint.
		if (enoughCount && TutorialManager.Instance.IsTutorialAchieved ()) {
			tint = Color.white;
		}

		presentBoxSprite.color = tint;
		presentItemCountLabel.color = tint;
	}

	public void AddPresentBoxCount (int count) {
		UpdatePresentBoxInfo (presentCount + count);
	}

	public void ToggleMiniProfileWindow (MainMenuAvatar avatar) {
		// Does nothing while either sub menu button's object is active in the hierarchy.
		if (propertySubMenuButton.gameObject.activeInHierarchy ||
				playSubMenuButton.gameObject.activeInHierarchy) {
			return;
		}

		// if miniProfileWindow already opened, close the window
		if (miniProfileWindow.IsOpen) {
			miniProfileWindow.Close ();
		} else {
			miniProfileWindow.Open (avatar.CharacterInfo, avatar.EquipmentInfo);
		}
	}

	public void UpdateMiniProfileInfo (MainMenuAvatar avatar) {
		// Only refreshes a window that is already open; it never opens one.
		if (!miniProfileWindow.IsOpen) {
			return;
		}
		miniProfileWindow.UpdateInfo (avatar.CharacterInfo, avatar.EquipmentInfo);
	}

	public void UpdateJoinPersonsLabel (int count) {
		joinPersonsLabel.text = count.ToString ();
		UILabel bg = joinPersonsLabel;
		// A count of zero hides both the label and its background sprite.
		bool enabled = (count > 0);
		joinPersonsBg.enabled = enabled;
		bg.enabled = enabled;
	}

	public void ShowAvatarRotationArrow(bool enable) {
		avatarRotationArrowPanel.SetActive(enable);
	}

	void OpenQuestionnaire() {
		SetupWebView ().LoadURL (UrlManager.GetWebViewUrl ("QUESTIONNAIRE"));
	}

	/// <summary>
	/// リプレイバトル終了後にレーティング変動が起きる予定であれば、
	/// 確認ダイアログを表示する。
	/// </summary>
	/// <param name="before">Before.</param>
	/// <param name="after">After.</param>
	/// <param name="next">Next.</param>
	public void OpenRetireReplayBattle(CharacterInfo before, CharacterInfo after, Action next) {
		// Ranks are flattened as rank*1000 + points. Rank 3 with 250 points is 3250; dropping to
		// rank 2 with 900 points gives 2900, a reduction of 350.
		int beforeRate = before.Rank * 1000 + before.RankPoints;
		int afterRate = after.Rank * 1000 + after.RankPoints;
		int reduceRate = beforeRate - afterRate;
		// When the rate drops, next runs only after the dialog's Yes is clicked; otherwise it runs
		// at once, if one was given.
		if (reduceRate > 0) {
			var panel = YesNoDialogPanel.CreateDialog(
				ui2dCamera.transform,
				TextManager.Format("BATTLE_RETIRE_MESSAGE", reduceRate),
				TextManager.GetString("BATTLE_RETIRE_TITLE"),
				YesNoDialogPanel.DIALOG_TYPE.YES_ONLY);
			panel.onYesClick += next;	
		} else if (next != null) {
			next();
		}
	}

	public void OnAndroidBackButton(AndroidBackListener listener) {
		// 別の場所で処理済みならば、ここでは処理しない。
		if (listener.EventReceived) {
			return;		
		}

		// システムリストにトグルでサブメニューを表示するボタンが
		// 存在するため、EventReceivedを上書きして終了。
		// トグルで表示させないために、ここで表示のみを制御する。
		listener.EventReceived = true;
		if (playSubMenuButton.IsOpen) {
			playSubMenuButton.CloseSubMenu();
			return;
		} else if (propertySubMenuButton.IsOpen) {
			propertySubMenuButton.CloseSubMenu();
			return;
		} else if (miniProfileWindow.IsOpen) {
			miniProfileWindow.Close();
			return;
		}

		// ここに到達した場合は、EventReceivedを戻す。
		listener.EventReceived = false;
	}
}

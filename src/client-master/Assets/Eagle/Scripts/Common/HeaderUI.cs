/*
 * Drives the header bar: gold, CP, level, the stamina gauge and countdown, the submenu and the
 * return button. Awake fills the labels, builds the submenu, title and background objects from
 * Resources, and then sets the return sprite. Update refreshes stamina every frame from the
 * character info. Whether the submenu is open is read from subMenuObj's active state. The return
 * button and the Android back button first close the submenu or profile, and otherwise pass the
 * event up to the root object.
 */
using System;
using UnityEngine;
using Eagle;
using Solleren.Eagle.Network;
using Solleren.IteratorTasks;

public class HeaderUI : MonoBehaviour
{
	const string subMenuPrefab = "UIs/HeaderUI/SubMenu";
	const string subMenuTitlePrefab = "UIs/HeaderUI/SubMenuTitle";
	const string subMenuBGPrefab = "UIs/HeaderUI/SubMenuBG";
	
	[SerializeField]
	UILabel goldLabel;
	[SerializeField]
	UILabel cpLabel;
	[SerializeField]
	UILabel levelLabel;
	[SerializeField]
	UISlider levelSlider;
	[SerializeField]
	UILabel staminaLabel;
	[SerializeField]
	UILabel staminaCountDownLabel;
	[SerializeField]
	UISlider staminaSlider;
	[SerializeField]
	GameObject staminaCountDown;
	[SerializeField]
	UIButton subMenuIconBtn;
	[SerializeField]
	UISprite subMenuIconSpr;
	[SerializeField]
	InstantiateLongPressEffect instantiatePressEffect;

	GameObject subMenuObj;	
	SubMenuUI subMenuUI;
	GameObject subMenuTitleObj;
	GameObject subMenuBGObj;
	public GameObject menuButton;
	public GameObject returnButton;
	/// <summary>
	/// An optional gate for opening the submenu. ShowSubMenu passes true and OnClickSubMenuButton
	/// passes false. A false result keeps a closed submenu closed.
	/// </summary>
	public PreCheckOnSubMenu subMenuCheck;

	public event Action<int> onStaminaChanged;

	public delegate bool PreCheckOnSubMenu(bool isLongPress);
		
	/// <summary>
	/// This property reads subMenuObj, so it works only after SetUpSubMenu has run.
	/// </summary>
	bool IsSubMenuOpen {
		get {
			return subMenuObj.activeInHierarchy;
		}
	}
		
	/// <summary>
	/// SetUpSubMenu must run before ChangeReturnButtonSprite, because that method reads
	/// IsSubMenuOpen.
	/// </summary>
	void Awake ()
	{
		SetUpHeaderInfo ();
		SetUpSubMenu ();
		ChangeReturnButtonSprite ();
	}
	
	void Update ()
	{
		var character = WebAPIManager.GetInstance ().CharacterInfo;
		SetStaminaLabel (character.ExpectedStamina, character.MaxStamina);
		SetStaminaGauge (character.StaminaRecoveryProgressRate);
		// For example, 45 restored seconds gives 75, which is shown as 1:15.
		SetStaminaCountDownLabel(120f - character.GetStaminaRestoredSeconds());
		staminaCountDown.SetActive (!character.IsStaminaMax ());
	}
	
	public void ChangeReturnButtonSprite ()
	{
		// The "Notice off" sprite appears only on the main menu while the shop and the submenu are
		// both closed.
		if (SceneSelector.IsMainMenu () && !ShopHUD.Opened && !IsSubMenuOpen) {
			UpdateReturnButton ("Notice off");
		} else {
			UpdateReturnButton ("button_return_off");
		}
	}
	
	void UpdateReturnButton (string spriteName)
	{
		var button = returnButton.GetComponent<UIButton>();
		var label = returnButton.GetComponentInChildren<UISlicedSprite>();
		
		button.pressedSprite = spriteName;
		button.hoverSprite = spriteName;
		button.normalSprite = spriteName;
		
		label.spriteName = spriteName;
	}

	/// <summary>
	/// Checked in order: an open submenu closes, then an open profile closes, then the press is
	/// ignored while a web task runs. Otherwise it is forwarded to the root object.
	/// </summary>
	void OnPressReturnButton ()
	{
		if (IsSubMenuOpen) {
			ShowSubMenu (false);
			ChangeReturnButtonSprite ();
		} else if (this.CloseProfile()) {
			return;
		} else if (WebAPIManager.GetInstance ().WebAPI.HasRunningTask()) {
			return;
		} else {
			transform.root.SendMessage ("OnPressReturnButton");
		}
	}
	
	public bool CloseProfile() {
		if (ProfileHUDManager.IsPanelVisible) {
			ProfileHUDManager.HidePanel();
			ChangeReturnButtonSprite ();

			return true;
		}
		return false;
	}
	
	public void SetUpHeaderInfo ()
	{
		StopCoroutine ("CountDownStamina");
		
		var user = WebAPIManager.GetInstance ().UserInfo;
		var character = WebAPIManager.GetInstance().CharacterInfo;
		levelLabel.text = character.Level.ToString();
		SetGoldLabel (user.Gold);
		SetCpLabel (user.Cp);
		SetLevelLabel (character.Level);
		SetExperienceGauge (character.ExperienceProgressRate);
		SetStaminaLabel (character.ExpectedStamina, character.MaxStamina);
		SetStaminaGauge (character.StaminaRecoveryProgressRate);
		staminaCountDown.SetActive (!character.IsStaminaMax ());
	}
	
	public void Refresh ()
	{
		OnUpdateCP ();
		OnUpdateGold ();
	}
	
	public void OnUpdateCP ()
	{
		SetCpLabel (WebAPIManager.GetInstance ().UserInfo.Cp);
	}
	
	public void OnUpdateGold ()
	{
		SetGoldLabel (WebAPIManager.GetInstance ().UserInfo.Gold);
	}
	
	void SetGoldLabel (int gold)
	{
		goldLabel.text = gold.ToString ();
	}
	
	void SetCpLabel (int cp)
	{
		cpLabel.text = cp.ToString ();
	}
	
	void SetLevelLabel (int level)
	{
		levelLabel.text = level.ToString ();
	}
	
	void SetStaminaLabel (int currentStamina, int maxStamina)
	{
		staminaLabel.text = string.Format ("{0}/{1}", currentStamina, maxStamina);
	}
	
	/// <summary>
	/// The minutes are Floor(timer/60) and the seconds Floor(timer%60), padded to two digits, after
	/// the label's prefix text.
	/// </summary>
	void SetStaminaCountDownLabel (float timer)
	{
		staminaCountDownLabel.text = string.Format ("還有{0}:{1:00}",
			Mathf.Floor (timer / 60), Mathf.Floor (timer % 60));
	}
	
	void SetExperienceGauge (float experienceProgressRate)
	{
		levelSlider.sliderValue = experienceProgressRate;
	}
	
	void SetStaminaGauge (float staminaRecoveryProgressRate)
	{
		staminaSlider.sliderValue = staminaRecoveryProgressRate;
	}
	
	/// <summary>
	/// The Menu icon shows only on the main menu with the submenu closed, and Home shows otherwise.
	/// The title and background follow the submenu's state. The press effect is active only outside
	/// the main menu with the submenu closed.
	/// </summary>
	public void SetSubMenuIcon ()
	{
		if (SceneSelector.IsMainMenu() && !IsSubMenuOpen) {
			subMenuIconBtn.normalSprite = "Menu off";
			subMenuIconBtn.hoverSprite = "Menu off";
			subMenuIconBtn.pressedSprite = "Menu on";
			subMenuIconSpr.spriteName = "Menu off";
		} else {
			subMenuIconBtn.normalSprite = "Home off";
			subMenuIconBtn.hoverSprite = "Home off";
			subMenuIconBtn.pressedSprite = "Home off";
			subMenuIconSpr.spriteName = "Home off";
		}
		
		subMenuTitleObj.SetActive(IsSubMenuOpen);
		subMenuBGObj.SetActive(IsSubMenuOpen);
		instantiatePressEffect.gameObject.SetActive(!SceneSelector.IsMainMenu() && !IsSubMenuOpen);
	}
	
	/// <summary>
	/// Each of the three prefabs is parented to the header with zero position and unit scale. The
	/// submenu starts inactive.
	/// </summary>
	void SetUpSubMenu () {
		subMenuObj = Instantiate(Resources.Load(subMenuPrefab)) as GameObject;
		subMenuObj.transform.parent = transform;
		subMenuObj.transform.localPosition = Vector3.zero;
		subMenuObj.transform.localScale = Vector3.one;
		
		subMenuTitleObj = Instantiate(Resources.Load(subMenuTitlePrefab)) as GameObject;
		subMenuTitleObj.transform.parent = transform;
		subMenuTitleObj.transform.localPosition = Vector3.zero;
		subMenuTitleObj.transform.localScale = Vector3.one;
		
		subMenuBGObj = Instantiate(Resources.Load(subMenuBGPrefab)) as GameObject;
		subMenuBGObj.transform.parent = transform;
		subMenuBGObj.transform.localPosition = Vector3.zero;
		subMenuBGObj.transform.localScale = Vector3.one;
		
		subMenuUI = subMenuObj.GetComponent<SubMenuUI>();
		subMenuUI.SetUpSubMenuInfo(this);
		subMenuObj.SetActive(false);
		SetSubMenuIcon();
	}
	
	/// <summary>
	/// The profile panel is hidden even when the gate refuses. The gate is consulted only when the
	/// submenu is currently closed.
	/// </summary>
	void ShowSubMenu (bool isActive)
	{
		ProfileHUDManager.HidePanel();
		if (!IsSubMenuOpen && subMenuCheck != null && !subMenuCheck(true)) {
			return;
		}

		subMenuObj.SetActive(isActive);
		SetSubMenuIcon();
	}

	/// <summary>
	/// On the main menu with the submenu closed, a click opens the submenu. In any other scene, or
	/// when the submenu is already open, it loads the main menu.
	/// </summary>
	void OnClickSubMenuButton ()
	{
		if (!IsSubMenuOpen && subMenuCheck != null && !subMenuCheck(false)) {
			return;
		}
		ProfileHUDManager.HidePanel();
		
		if (!SceneSelector.IsMainMenu() || IsSubMenuOpen) {
			SceneSelector.LoadMainMenu();
		} else {
			subMenuObj.SetActive(!IsSubMenuOpen);
			SetSubMenuIcon();
			ChangeReturnButtonSprite ();
		}
	}

	/// <summary>
	/// An open submenu consumes the event and closes. Otherwise the event is first offered to the
	/// root with EventReceived reset. If nothing there claims it, this method claims it and shows
	/// the quit dialog on the main menu, or acts as the return button elsewhere.
	/// </summary>
	public void OnAndroidBackButton (AndroidBackListener listener) {
		if (IsSubMenuOpen) {
			listener.EventReceived = true;
			ShowSubMenu(false);
		} else {
			listener.EventReceived = false;
			transform.root.SendMessage("OnAndroidBackButton", listener, SendMessageOptions.DontRequireReceiver);
			if(listener.EventReceived)
				return;
			
			listener.EventReceived = true;
			if (SceneSelector.IsMainMenu()) {
				AndroidBackListener.ApplicationQuitDialog();
			} else {
				OnPressReturnButton();
			}
		}
	}
}

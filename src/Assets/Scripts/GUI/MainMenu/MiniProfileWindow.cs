/*
 * Shows a compact profile for one character: name, six equipment-derived stats, last-login time
 * and a ranking widget. Open activates the window and then calls UpdateInfo, which can also be
 * called on its own to refill it. UpdateInfo stores the character id first, because IsMyProfile
 * compares that id against the logged-in character's id. That comparison picks the header colour
 * and hides the login time for the player's own profile. The stored id is also what the profile
 * button passes on when clicked.
 */
using UnityEngine;
using Solleren.Eagle.Network;
using CharacterInfo = Solleren.Eagle.Network.CharacterInfo;

public class MiniProfileWindow : MonoBehaviour {

	[SerializeField]
	private NumberAnimation totalParamLabel;

	[SerializeField]
	private NumberAnimation skillPowerParamLabel;

	[SerializeField]
	private NumberAnimation powerParamLabel;

	[SerializeField]
	private NumberAnimation spinParamLabel;

	[SerializeField]
	private NumberAnimation controlParamLabel;

	[SerializeField]
	private NumberAnimation stabilityParamLabel;

	[SerializeField]
	private UILabel profileButtonNameLabel;

	[SerializeField]
	private UISprite profileButtonBgSprite;

	[SerializeField]
	private UILabel lastLoginTimeLabel;

	/// <summary>
	/// Header background for the player's own profile; otherProfileBg is used for every other
	/// character.
	/// </summary>
	private static readonly Color32 myProfileBg = new Color32(0, 131, 203, 255);
	private static readonly Color32 otherProfileBg = new Color32(12, 173, 11, 255);

	private int characterId;
	/// <summary>
	/// Reads the logged-in character on every call, so it is only meaningful after UpdateInfo has
	/// set characterId.
	/// </summary>
	private bool IsMyProfile { get { return WebAPIManager.GetInstance().CharacterInfo.Id == characterId; } }

	public bool IsOpen { get { return gameObject.activeInHierarchy; } }

	public void Open(CharacterInfo characterInfo, CharacterEquipmentInfo equipmentInfo) {
		gameObject.SetActive(true);
		UpdateInfo(characterInfo, equipmentInfo);
	}

	public void Close() {
		gameObject.SetActive(false);
	}

	public void UpdateInfo(CharacterInfo characterInfo, CharacterEquipmentInfo equipmentInfo) {
		// Must come before the IsMyProfile checks below, which read this field.
		characterId = characterInfo.Id;
		profileButtonBgSprite.color = IsMyProfile ? myProfileBg : otherProfileBg;
		profileButtonNameLabel.text = characterInfo.Name;
		// The player's own last-login time is blanked rather than shown.
		lastLoginTimeLabel.text = IsMyProfile ? string.Empty : characterInfo.LastLoginTime;
		
		// A fresh calculator is built per update, so stats from a previously shown character never
		// carry over.
		var calculator = new EquipmentAttributeCalculator();
		calculator.UpdateAttributes(equipmentInfo);
		totalParamLabel.text = calculator.TotalParam.ToString();
		skillPowerParamLabel.text = calculator.SkillPower.ToString();
		powerParamLabel.text = calculator.Power.ToString();
		spinParamLabel.text = calculator.Spin.ToString();
		controlParamLabel.text = calculator.Control.ToString();
		stabilityParamLabel.text = calculator.Stability.ToString();
		
		UpdateRanking(characterInfo);
	}

	private void UpdateRanking(CharacterInfo characterInfo) {
		// The ranking widget is created lazily on the first update and found again by its clone
		// name afterwards, so repeated updates reuse one instance instead of stacking copies.
		var mainMenuRankingTransform = transform.FindChild("Mini Profile Root/MainMenuRanking(Clone)");
		MainMenuRanking mainMenuRanking = null;

		if(mainMenuRankingTransform == null) {
			var position = new Vector3(-170, 490, -10);
			var parent = transform.FindChild("Mini Profile Root").gameObject.transform;
			mainMenuRanking = MainMenuRanking.AppendTo(parent, position);
		}
		else {
			mainMenuRanking = mainMenuRankingTransform.gameObject.GetComponent<MainMenuRanking>();
		}

		mainMenuRanking.UpdateInfo(characterInfo);
	}

	private void OnClickProfileButton() {
		// Opens the full profile panel for the character currently shown, not necessarily the
		// logged-in one.
		ProfileHUDManager.ShowPanel(characterId, false);
	}

	private void OnClickCloseButton() {
		Close();
	}
}

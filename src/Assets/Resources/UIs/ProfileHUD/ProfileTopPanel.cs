using UnityEngine;
using Solleren.Eagle.Network;

/// <summary>
/// キャラクタ情報表示パネルです。
/// </summary>
public class ProfileTopPanel : Eagle.UI.UIBehaviour
{
	/// <SerializeField>
	[SerializeField] private UILabel characterNameLabel;
	
	/// <SerializeField>
	[SerializeField] private UILabel userIdLabel;
	
	/// <SerializeField>
	[SerializeField] private UILabel playerLvLabel;
	
	/// <SerializeField>
	[SerializeField] private UILabel expLabel;
	
	/// <SerializeField>
	[SerializeField] private UISlider expSlider;
	
	/// <SerializeField>
	[SerializeField] private UISprite levelMaxSprite;
	
	/// <SerializeField>
	[SerializeField] private NumberAnimation parameterTotalLabel;
	
	/// <SerializeField>
	[SerializeField] private NumberAnimation parameterSkillLabel;
	
	/// <SerializeField>
	[SerializeField] private NumberAnimation parameterPowerLabel;
	
	/// <SerializeField>
	[SerializeField] private NumberAnimation parameterSpinLabel;
	
	/// <SerializeField>
	[SerializeField] private NumberAnimation parameterControlLabel;
		
	/// <SerializeField>
	[SerializeField] private NumberAnimation parameterStabilityLabel;

	/// <SerializeField>
	[SerializeField] private GameObject inviteRoot;

	/// <SerializeField>
	[SerializeField] private UILabel inviteCodeLabel;

	/// <SerializeField>
	[SerializeField] private UISprite rankSprite;
	
	/// <SerializeField>
	[SerializeField] private UILabel classPointLabel;
	
	/// <SerializeField>
	[SerializeField] private UILabel medalCountLabel;
	
	/// <SerializeField>
	[SerializeField] private UILabel singleHoleCountLabel;
	
	/// <SerializeField>
	[SerializeField] private UILabel trophyCountLabel;

	/// <SerializeField>
	[SerializeField] private UILabel trialHoleCountLabel;

	/// <SerializeField>
	[SerializeField] private UILabel teamNameLabel;
	
	/// <SerializeField>
	[SerializeField] private UILabel teamPositionLabel;
	
	/// <SerializeField>
	[SerializeField] private AvatarModel avatarModel;
	
	/// <summary>
	/// キャラクタデータを指定して、キャラクタ情報表示パネルの情報を更新します。
	/// </summary>
	/// <param name="characterInfo">キャラクタデータ</param>
	public void SetCharacterInfo(Solleren.Eagle.Network.CharacterInfo characterInfo, bool isMyprofile, int unlockedHoleCount, int holeCount)
	{
		characterNameLabel.text = characterInfo.Name;
		userIdLabel.text = characterInfo.Id.ToString();
		playerLvLabel.text = characterInfo.Level.ToString();
		
		if (characterInfo.Level < LevelTable.LevelCap) {
			expLabel.text = string.Format(
				"{0} / {1}",
				characterInfo.Experience.ToString(),
				MasterDataManager.Instance.Get<LevelTable>().Get(characterInfo.Level).experience.ToString());
			expSlider.sliderValue = characterInfo.ExperienceProgressRate;
			levelMaxSprite.enabled = false;
		}
		else {
			expLabel.text = "－";
			expSlider.sliderValue = 1f;
			levelMaxSprite.enabled = true;
		}
		
		rankSprite.spriteName = PlayerRankTable.GetRankData(characterInfo.Rank).GetIconName();
		classPointLabel.text = characterInfo.RankPoints.ToString();
		medalCountLabel.text = string.Format("{0} / {1}", characterInfo.MedalCount.ToString(), (holeCount * 3 / 2).ToString());
		singleHoleCountLabel.text = string.Format("{0} / {1}", unlockedHoleCount, holeCount / 2);
		trophyCountLabel.text = characterInfo.TrophyCount.ToString();
		
		avatarModel.Gender = (GENDER)characterInfo.Gender;
		avatarModel.IsDefaultGolfClub = true;

		SetRanking(characterInfo);
	}
	
	void SetRanking(Solleren.Eagle.Network.CharacterInfo characterInfo)
	{
		var color = new Vector3(159f, -59f, -30f);
		var parent = transform.FindChild("Class").gameObject.transform;

		var ranking = MainMenuRanking.AppendTo(parent, color);
		ranking.UpdateInfo(characterInfo);
	}
	
	/// <summary>
	/// キャラクタ装備データを指定して、キャラクタ情報表示パネルの情報を更新します。
	/// </summary>
	/// <param name="characterEquipmentInfo">キャラクタ装備データ</param>
	public void SetCharacterEquipInfo(CharacterEquipmentInfo characterEquipmentInfo)
	{
		SetAvatarModel(characterEquipmentInfo);
		
		var attributeCalclator = new EquipmentAttributeCalculator();
		attributeCalclator.UpdateAttributes(characterEquipmentInfo);

		parameterTotalLabel.text = attributeCalclator.TotalParam.ToString();
		parameterSkillLabel.text = attributeCalclator.SkillPower.ToString();
		parameterPowerLabel.text = attributeCalclator.Power.ToString();
		parameterSpinLabel.text = attributeCalclator.Spin.ToString();
		parameterControlLabel.text = attributeCalclator.Control.ToString();
		parameterStabilityLabel.text = attributeCalclator.Stability.ToString();
	}

	/// <summary>
	/// チーム所属情報を指定して、キャラクタ情報表示パネルの情報を更新します。
	/// </summary>
	/// <param name="guildInfo">所属チーム情報</param>
	/// <param name="memberShipType">チーム所属形態 0:メンバー, 1:副団長, 2:団長</param>
	public void SetGuildInfo(GuildInfo guildInfo, int memberShipType)
	{
		teamNameLabel.text = guildInfo.Name;

		if (memberShipType == (int)GuildMemberShipType.Master) {
			teamPositionLabel.text = TextManager.GetString("PROFILE_MASTER");
		}
		else if (memberShipType == (int)GuildMemberShipType.SubMaster) {
			teamPositionLabel.text = TextManager.GetString("PROFILE_SUBMASTER");
		}
		else {
			teamPositionLabel.text = TextManager.GetString("PROFILE_MEMBER");
		}
	}

	public void SetTrialInfo(int trialUnlockedHoleCount, int trialHoleCount)
	{
		trialHoleCountLabel.text = string.Format("{0} / {1}", trialUnlockedHoleCount, trialHoleCount);
	}

	/// <summary>
	/// アバターモデルを更新します。
	/// </summary>
	/// <param name="characterEquipmentInfo">キャラクタ装備データ</param>
	public void SetAvatarModel(CharacterEquipmentInfo characterEquipmentInfo)
	{
		avatarModel.GenerateAvatar(characterEquipmentInfo, null, false);
		avatarModel.SendMessage("SetMotionLockerPose");
	}

	public void UpdateInviteCode(bool isMyProfile)
	{
		bool isEnabledInviteCode = isMyProfile;

		#if UNITY_ANDROID
		isEnabledInviteCode = isMyProfile && EnabledFeatures.Instance.IsFeatureEnabled("InviteCodeOfAndroid");
		#endif

		inviteRoot.SetActive(isEnabledInviteCode);
		inviteCodeLabel.text = WebAPIManager.GetInstance().UserInfo.InviteCode;
	}
}

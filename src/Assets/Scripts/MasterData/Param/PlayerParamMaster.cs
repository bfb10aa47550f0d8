/*
 * Gives game code one place to read player stat tables through a lazily created singleton that
 * persists across scenes. Its master asset is loaded through AssetLoader, or in the editor from a
 * local asset path. Power, spin, stability and skill lookups go through the static master field,
 * so UpdatePlayerParamMaster or LoadPlayerParamMaster must finish before those getters run.
 * Control instead reads the ShotCurveTable from MasterDataManager. The Level, Rate,
 * GetParamByLevel and GetMaxLevel methods turn stat values into levels and into progress toward
 * the next level for each MAIN_PARAMETER.
 */
using UnityEngine;
using System;
using System.Linq;

public class PlayerParamMaster : MonoBehaviour{

	// Class Inheritance //
	#region Singleton class:PlayerParamMaster

	private static PlayerParamMaster instance;

	/// <summary>
	/// The first access creates a GameObject carrying this component; Awake then keeps it across
	/// scene loads.
	/// </summary>
	public static PlayerParamMaster Instance
	{
		get
		{
			if (instance == null)
			{
				var singleton = new GameObject("PlayerParamMaster");
				instance = singleton.AddComponent<PlayerParamMaster>();
			}

			return instance;
		}
	}

	void Awake()
	{
		// Without this, the singleton's GameObject would be destroyed on the next scene load and
		// the next Instance call would build a new one.
		DontDestroyOnLoad(this);
	}
	#endregion

	// Settings //

	const string masterName = "PlayerParamMaster";
	const string filePath = "Assets/AssetBundles/PlayerParamMaster.asset";
	
	// End of Settings //
	
	// Attributes //
	
	private static PlayerParamMasterAsset master = null;
	/// <summary>
	/// The table asset lives in a static field, so every instance shares it and it outlives a
	/// recreated singleton.
	/// </summary>
	public PlayerParamMasterAsset Master
	{
		get { return master; }
	}

	// End of Attributes //
	
	// Operations //

	public void UpdatePlayerParamMaster(Action onComplete = null)
	{
		// Loads asynchronously. onComplete runs only after the asset is stored, and it never runs
		// when the load reports an error, because the callback throws first.
		AssetLoader.LoadAsync(
			masterName: masterName,
			kind: AssetKind.MasterData,
			onLoaded: (load) =>
			{
				if (!string.IsNullOrEmpty(load.ErrorMsg))
				{
					throw new Exception(string.Format("[PLAYER PARAM MASTER] {0}", load.ErrorMsg));
				}
				
				// If the main asset is not a PlayerParamMasterAsset, the as-cast stores null.
				LoadPlayerParamMaster(load.GetMainAsset() as PlayerParamMasterAsset);

				if (onComplete != null)
				{
					onComplete();	
				}
			});
	}

	public void LoadPlayerParamMaster(PlayerParamMasterAsset asset)
	{
		master = asset;
	}

	public float GetAdditionalGolfClubPower(int power)
	{
		// Takes the power row with the highest threshold not above power, so power must be at
		// least the first row's param.
		return master.GetPowerParamData(power).clubPower;
	}

	public int GetSpinPowerLimit(int spin)
	{
		return master.GetSpinParamData(spin).spinPowerLimit;
	}

	public float GetShotLineRenderTime(int stability)
	{
		return master.GetStabilityParamData(stability).lineRenderTime;
	}

	public float GetAdditionalNiceShotRange(int stability)
	{
		return master.GetStabilityParamData(stability).niceShotRange;
	}

	public float GetAdditionalShotPowerTorque(int stability)
	{
		return master.GetStabilityParamData(stability).shotPowerTorque;
	}
	
	public float GetMaxAdditionalShotPowerTorque()
	{
		return master.GetMaxStabilityParamData().shotPowerTorque;
	}
	
	/// <summary>
	/// Returns the stability value of the first row whose torque covers the given difference, using
	/// the asset's comparison in hundredths.
	/// </summary>
	public int GetNecessaryStabilityToAddShotPowerTorque(float powerTorqueDifference)
	{
		return master.GetNecessaryStabilityParamData(powerTorqueDifference).param;
	}

	public int GetMaxMp(int skillPower)
	{
		return master.GetSkillParamData(skillPower).maxMp;
	}

	public int GetRestoreMp(int skillPower)
	{
		return master.GetSkillParamData(skillPower).restoreMp;
	}

	public PowerParamData GetPowerParamDataByLevel(int level)
	{
		return master.GetPowerParamDataByLevel(level);
	}

	public StabilityParamData GetStabilityParamDataByLevel(int level)
	{
		return master.GetStabilityParamDataByLevel(level);
	}

	public SpinParamData GetSpinParamDataByLevel(int level)
	{
		return master.GetSpinParamDataByLevel(level);
	}

	public SkillParamData GetSkillParamDataByLevel(int level)
	{
		return master.GetSkillParamDataByLevel(level);
	}
	
	public int LevelOfPower(int value)
	{
		return master.GetPowerParamData(value).level;
	}

	public float RateForNextPowerLevel(int value)
	{
		int level = LevelOfPower(value);
		PowerParamData nowLvData = GetPowerParamDataByLevel(level);
		PowerParamData nextLvData = GetPowerParamDataByLevel(level + 1);
		return RateForNextLevel(value, nowLvData, nextLvData);
	}

	public int LevelOfControl(int value)
	{
        // The control level is one plus the index of the last curve row whose neededControl is at
        // most value. With thresholds 0, 50 and 120 and a value of 60, the index is 1, so the
        // level is 2. A value below every threshold gives 0.
        return 1 + MasterDataManager.Instance.Get<ShotCurveTable>().All().FindLastIndex(c => c.neededControl <= value);
	}

	public float RateForNextControlLevel(int value)
	{
		int level = LevelOfControl(value);
		SHOT_CURVE_DATA nowLvData = GetShotCurveDataByLevel(level);
		SHOT_CURVE_DATA nextLvData = GetShotCurveDataByLevel(level + 1);
        // At the top level, or at level 0, one of the rows is missing and progress is reported as
        // 0.
        if (nowLvData == null || nextLvData == null) {
            return 0f;
        }

		int nextLvValue = nextLvData.neededControl - nowLvData.neededControl;
		int nowLvValue = value - nowLvData.neededControl;
		// With thresholds 50 and 120 and a value of 60, progress is 10 / 70, about 0.14. A
		// non-increasing threshold pair gives 0 instead of a division by zero or a negative rate.
		return nextLvValue > 0 ? (float)nowLvValue / nextLvValue : 0f;
	}

    public SHOT_CURVE_DATA GetShotCurveDataByLevel(int level)
    {
        var master = MasterDataManager.Instance.Get<ShotCurveTable>();
        var list = master.All();

        // Levels here are 1-based list positions, so level 1 is the first row; anything outside
        // 1..Count gives null.
        if (level < 1 || list.Count <= level - 1) {
            return null;
        }
        return list[level - 1];
    }

	public int LevelOfSpin(int value)
	{
		return master.GetSpinParamData(value).level;
	}

	public float RateForNextSpinLevel(int value)
	{
		int level = LevelOfSpin(value);
		SpinParamData nowLvData = GetSpinParamDataByLevel(level);
		SpinParamData nextLvData = GetSpinParamDataByLevel(level + 1);
		return RateForNextLevel(value, nowLvData, nextLvData);
	}

	public int LevelOfStability(int value)
	{
		return master.GetStabilityParamData(value).level;	
	}

	public float RateForNextStabilityLevel(int value)
	{
		int level = LevelOfStability(value);
		StabilityParamData nowLvData = GetStabilityParamDataByLevel(level);
		StabilityParamData nextLvData = GetStabilityParamDataByLevel(level + 1);
		return RateForNextLevel(value, nowLvData, nextLvData);
	}

	public int LevelOfSkill(int value)
	{
		return master.GetSkillParamData(value).level;	
	}

	public float RateForNextSkillLevel(int value)
	{
		int level = LevelOfSkill(value);
		SkillParamData nowLvData = GetSkillParamDataByLevel(level);
		SkillParamData nextLvData = GetSkillParamDataByLevel(level + 1);
		return RateForNextLevel(value, nowLvData, nextLvData);
	}

	/// <summary>
	/// Gives the fraction of the way from the current level's param to the next one's. A current
	/// param of 100, a next param of 150 and a value of 120 give 20 / 50 = 0.4. Missing rows, or a
	/// gap of zero or less, give 0.
	/// </summary>
	private float RateForNextLevel(int nowParamValue, PlayerParamData nowLvData, PlayerParamData nextLvData)
	{
		if (nowLvData == null || nextLvData == null)
			return 0f;

		int nextLvValue = nextLvData.param - nowLvData.param;
		int nowLvValue = nowParamValue - nowLvData.param;
		return nextLvValue > 0 ? (float)nowLvValue / nextLvValue : 0f;
	}

	public int GetLevel (Solleren.Eagle.Network.MAIN_PARAMETER type, int param)
	{
		int level = 0;
		// A parameter type not listed here leaves the level at 0.
		switch (type) {
		case Solleren.Eagle.Network.MAIN_PARAMETER.SKILL_POWER:
			level = LevelOfSkill (param);
			break;
		case Solleren.Eagle.Network.MAIN_PARAMETER.POWER:
			level = LevelOfPower (param);
			break;
		case Solleren.Eagle.Network.MAIN_PARAMETER.CONTROL:
			level = LevelOfControl (param);
			break;
		case Solleren.Eagle.Network.MAIN_PARAMETER.SPIN:
			level = LevelOfSpin (param);
			break;
		case Solleren.Eagle.Network.MAIN_PARAMETER.STABILITY:
			level = LevelOfStability (param);
			break;
		}
		return level;
	}

	public int GetParamByLevel (Solleren.Eagle.Network.MAIN_PARAMETER type, int level)
	{
		int param = 0;
		// A level with no row yields 0 for every parameter type.
		switch (type) {
		case Solleren.Eagle.Network.MAIN_PARAMETER.SKILL_POWER:
			SkillParamData skill = GetSkillParamDataByLevel (level);
			param = skill == null ? 0 : skill.param;
			break;
		case Solleren.Eagle.Network.MAIN_PARAMETER.POWER:
			PowerParamData power = GetPowerParamDataByLevel (level); 
			param = power == null ? 0 : power.param;
			break;
		case Solleren.Eagle.Network.MAIN_PARAMETER.CONTROL:
			SHOT_CURVE_DATA control = GetShotCurveDataByLevel (level);
			param = control == null ? 0 : control.neededControl;
			break;
		case Solleren.Eagle.Network.MAIN_PARAMETER.SPIN:
			SpinParamData spin = GetSpinParamDataByLevel (level);
			param = spin == null ? 0 : spin.param;
			break;
		case Solleren.Eagle.Network.MAIN_PARAMETER.STABILITY:
			StabilityParamData stability = GetStabilityParamDataByLevel (level);
			param = stability == null ? 0 : stability.param;
			break;
		}
		return param;
	}

	public int GetMaxLevel (Solleren.Eagle.Network.MAIN_PARAMETER type)
	{
		int level = 0;
		// Reads the level field of each table's final row, so each list must hold at least one
		// row, because Last() throws on an empty list.
		switch (type) {
		case Solleren.Eagle.Network.MAIN_PARAMETER.SKILL_POWER:
			level = master.skillParamList.Last().level;
			break;
		case Solleren.Eagle.Network.MAIN_PARAMETER.POWER:
			level = master.powerParamList.Last().level;
			break;
		case Solleren.Eagle.Network.MAIN_PARAMETER.CONTROL:
            level = MasterDataManager.Instance.Get<ShotCurveTable>().All().Last().level;
			break;
		case Solleren.Eagle.Network.MAIN_PARAMETER.SPIN:
			level = master.spinParamList.Last().level;
			break;
		case Solleren.Eagle.Network.MAIN_PARAMETER.STABILITY:
			level = master.stabilityParamList.Last().level;
			break;
		}
		return level;
	}
	
	/// <summary>
	/// ローカルのデータでPlayerParamMasterを読み込むために使用する.
	/// </summary>
	[System.Diagnostics.Conditional("UNITY_EDITOR")]
	public void LoadLocalPlayerPramMasterData()
	{
		// The Conditional attribute removes calls to this method from builds without UNITY_EDITOR
		// defined. The asset is read straight from the project path.
		string path = PlayerParamMaster.filePath;
		PlayerParamMasterAsset asset = UnityEngine.Resources.LoadAssetAtPath(path, typeof(PlayerParamMasterAsset)) as PlayerParamMasterAsset;
		this.LoadPlayerParamMaster(asset);
	}

	// End of Operations //
}

/*
 * Defines four player stat tables in a ScriptableObject; each row has a level, a param threshold
 * and stat-specific values. Lookups by value take the last row whose param is at or below the
 * value, so rows must be in ascending param order. Lookups by level take the first exact match.
 * Any lookup returns null when no row qualifies.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

[System.Serializable]
public class PlayerParamData
{
	public int level;
	public int param;
}

[System.Serializable]
public class PowerParamData : PlayerParamData
{
	public float clubPower;
}

[System.Serializable]
public class SpinParamData : PlayerParamData
{
	public int spinPowerLimit;
}

[System.Serializable]
public class StabilityParamData : PlayerParamData
{
	public float lineRenderTime;
	public float niceShotRange;
	public float shotPowerTorque;
}

[System.Serializable]
public class SkillParamData : PlayerParamData
{
	public int maxMp;
	public int restoreMp;
}

public class PlayerParamMasterAsset : ScriptableObject {
	
	public List<PowerParamData> powerParamList;
	public List<SpinParamData> spinParamList;
	public List<StabilityParamData> stabilityParamList;
	public List<SkillParamData> skillParamList;
	
	public PowerParamData GetPowerParamData(int param)
	{
		// With thresholds 0, 100 and 200, a value of 150 returns the 100 row and -1 returns null.
		return powerParamList.LastOrDefault(p => p.param <= param);
	}

	public PowerParamData GetPowerParamDataByLevel(int level)
	{
		return powerParamList.FirstOrDefault(p => p.level == level);
	}

	public SpinParamData GetSpinParamData(int param)
	{
		return spinParamList.LastOrDefault(p => p.param <= param);
	}

	public SpinParamData GetSpinParamDataByLevel(int level)
	{
		return spinParamList.FirstOrDefault(p => p.level == level);
	}

	public StabilityParamData GetStabilityParamData(int param)
	{
		return stabilityParamList.LastOrDefault(p => p.param <= param);
	}
	
	public StabilityParamData GetMaxStabilityParamData()
	{
		// Returns the final row, used as the highest stability, or null for an empty list.
		return stabilityParamList.LastOrDefault();
	}
	
	public StabilityParamData GetNecessaryStabilityParamData(float powerTorqueDifference)
	{
		// Both torques are scaled by 100 and rounded, so 0.254 and 0.25 both count as 25 and
		// match. The result is null when no row reaches the difference.
		return stabilityParamList.FirstOrDefault(p => Mathf.RoundToInt(p.shotPowerTorque * 100f) >= Mathf.RoundToInt(powerTorqueDifference * 100f));
	}

	public StabilityParamData GetStabilityParamDataByLevel(int level)
	{
		return stabilityParamList.FirstOrDefault(p => p.level == level);
	}

	public SkillParamData GetSkillParamData(int param)
	{
		return skillParamList.LastOrDefault(p => p.param <= param);
	}

	public SkillParamData GetSkillParamDataByLevel(int level)
	{
		return skillParamList.FirstOrDefault(p => p.level == level);
	}
}

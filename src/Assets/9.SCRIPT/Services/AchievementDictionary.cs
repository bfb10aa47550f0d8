using System.Collections.Generic;

/// <summary>
/// 実績のキーと達成状態
/// </summary>
public class AchievementDictionary
{
	private Dictionary<string, bool> achievements = new Dictionary<string, bool>();

	/// <summary>達成済みの実績に印をつける</summary>
	public void tagFinishedAchievement(string achievementKey)
	{
		achievements[achievementKey] = true;
	}

	/// <summary>最初から持つ実績を未達成で登録する (達成済みならそのまま)</summary>
	public void defaultAchievements(string achievementKey)
	{
		if (!achievements.ContainsKey(achievementKey))
		{
			achievements[achievementKey] = false;
		}
	}
}

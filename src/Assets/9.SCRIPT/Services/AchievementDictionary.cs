using System.Collections.Generic;

/// <summary>
/// 実績のキーと達成状態
/// </summary>
public class AchievementDictionary
{
	private HashSet<string> finished = new HashSet<string>();

	/// <summary>達成済みの実績に印をつける</summary>
	public void tagFinishedAchievement(string achievementKey)
	{
		finished.Add(achievementKey);
	}
}

/// <summary>
/// 装備アイテムが持つスキルとそのレベル
/// </summary>
public class SkillData
{
	public SKILL_DATA Skill { get; private set; }
	public int Level { get; private set; }

	public SkillData(SKILL_DATA skill, int level)
	{
		Skill = skill;
		Level = level;
	}
}

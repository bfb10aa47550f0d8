/*
 * Fills a skill cut-in with the skill's level, its name, and an icon loaded by the skill data's
 * sprite name.
 */
using UnityEngine;

public class SkillCutInUI : MonoBehaviour 
{
	[SerializeField] private UILabel level;
	[SerializeField] private UILabel skillName;
	[SerializeField] private UITexture skillIcon;
	
	public void SetInfo(SkillInfo info)
	{
		level.text = info.Level.ToString();
		skillName.text = info.Name;
		ImageLoader.LoadSkillIcon(info.Data.SpriteName, skillIcon);
	}
}

/*
 * Fills the skill details panel with description, level, MP cost and name, and enables the
 * activate button only when the player's CanUseSkill accepts the skill.
 */
using UnityEngine;

public class SkillInfomationPanel : MonoBehaviour
{
	[SerializeField]
	UILabel	descriptionLabel;
	[SerializeField]
	UILabel	skillLvLabel;
	[SerializeField]
	UILabel	useMpLabel;
	[SerializeField]
	UILabel	skillNameLabel;
	
	public UIButton activateButton;
	
	public void SetSkill(SkillInfo skillInfo, GolfPlayer player)
	{
		descriptionLabel.text = skillInfo.GetDescription();
		// The level follows a fixed Lv prefix, e.g. Lv3.
		skillLvLabel.text = "Lv" + skillInfo.Level;
		useMpLabel.text = skillInfo.GetCost().ToString();
		skillNameLabel.text = skillInfo.Name;
		
		SetActivateButtonEnable(player.CanUseSkill(skillInfo));
	}
	
	void SetActivateButtonEnable(bool enable)
	{
		activateButton.isEnabled = enable;
	}
}

/*
 * Sets up a skill slot button: its icon, the invoke button, and one balloon per skill set.
 * Pressing an empty slot sends ShowSkillTable up the hierarchy. A filled slot shows the lock
 * effect instead and ignores presses.
 */
using UnityEngine;

public class SkillSelectButton : MonoBehaviour 
{
	[SerializeField] UITexture skillSelectIcon;
	[SerializeField] GameObject skillLockEffect;
	[SerializeField] InvokeSkillButton invokeSkillButton;
	
	[SerializeField] SkillInfoBalloon skillInfoBalloon;
	[SerializeField] SkillInfoBalloon skillInfoBalloon2;
	bool isEmpty = true;

	public void SetSkill(SkillInfo skillInfo, GolfPlayer player)
	{
		isEmpty = skillInfo.IsEmpty;
		ImageLoader.LoadSkillIcon(skillInfo.GetIconName(), skillSelectIcon);
		
		invokeSkillButton.Setup(player);
		
		skillInfoBalloon.Setup(player, skillInfo.SkillA);
		skillInfoBalloon2.Setup(player, skillInfo.SkillB);

		skillLockEffect.SetActive(!isEmpty);
	}
	
	// 空スキルを押したらスキルセット表示
	void  OnPress(bool isPressed)
	{
		if (!isPressed || !isEmpty) {
			return;
		}

		SendMessageUpwards("ShowSkillTable");
	}
}

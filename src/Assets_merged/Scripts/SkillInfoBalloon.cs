/*
 * Shows a small balloon for one skill set. It is hidden when the set is null or has no info icon;
 * otherwise it is filled with the set's icon and a text that depends on its kind.
 */
using UnityEngine;

public class SkillInfoBalloon : MonoBehaviour 
{
	[SerializeField] UISprite	skillInfoIcon;
	
	[SerializeField] UILabel	skillInfoLabel;
	
	public void Setup(GolfPlayer player, SkillInfo.SkillSet skillSet) {
		if ((null == skillSet) || !skillSet.ExistInfoIcon()) {
			gameObject.SetActive(false);
			return;
		}
		
		gameObject.SetActive(true);
		
		SetSkillInfoIcon(player, skillSet);
		SetSkillInfoLabel(player, skillSet);
	}

	public void SetSkillInfoIcon(GolfPlayer player, SkillInfo.SkillSet skillSet) {
		skillInfoIcon.spriteName = skillSet.GetInfoIcon();
		skillInfoIcon.MakePixelPerfect();
	}
	
	public void SetSkillInfoLabel(GolfPlayer player, SkillInfo.SkillSet skillSet) {
		
		string t = string.Empty;
		// Count skills show the remaining uses with 回. Parameter skills show parameter1 as a
		// whole-number bonus. PlayPointUp shows parameter1 divided by 100 as a multiplier, so 150
		// becomes 1.50倍. Other kinds leave the label empty.
		switch(skillSet.Kind) {
		case SkillKind.WindDirectionReset:
		case SkillKind.PuttingLine:
			t = string.Format("{0}回", player.SkillCountRemain);
			break;
		case SkillKind.PowerParamUp:
		case SkillKind.ControlParamUp:
		case SkillKind.SpinParamUp:
		case SkillKind.StabilityParamUp:
			t = string.Format("+{0}", (int)skillSet.parameter1);
			break;
		case SkillKind.PlayPointUp:
			t = string.Format("{0:F2}倍", skillSet.parameter1 / 100.0f);
			break;
		}
		
		skillInfoLabel.text = t;
	}
}

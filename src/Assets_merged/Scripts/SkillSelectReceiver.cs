/*
 * Skill entry that finds its icon and lv children in Awake. A level of 0 hides the level sprite;
 * any other level is used as the sprite name. GetSkillCode gives 0 while no skill is set.
 */
using UnityEngine;

public class SkillSelectReceiver : MonoBehaviour
{
	public int						selectIndex;
	public SkillInfo				Skill { get; private set; }

	UITexture						iconTexture;
	UISlicedSprite					levelSprite;
	
	bool isDrag;
	
	void Awake()
	{
		iconTexture = transform.FindChild("icon").GetComponent<UITexture>();
		levelSprite = transform.FindChild("lv").GetComponent<UISlicedSprite>();
	}
	
	public void SetSkillInfo(SkillInfo info)
	{
		Skill = info;
		ImageLoader.LoadSkillIcon(Skill.GetIconName(), iconTexture);
		
		SetSkillLevelSprite();
	}
	
	private void SetSkillLevelSprite()
	{
		bool isEmpty = Skill.Level == 0;
		levelSprite.gameObject.SetActive(!isEmpty);
		
		if (isEmpty) {
			return;
		}
		
		levelSprite.spriteName = Skill.Level.ToString();
	}

	public int GetSkillCode()
	{
		if (Skill == null) {
			return 0;
		}

		return Skill.Code;
	}
	
	void OnDrag(Vector2 delta)
	{
		isDrag = true;
	}

	void OnPress(bool isPressed)
	{
		// A release that was not part of a drag sends CenteringButton with selectIndex up the
		// hierarchy. A press-down, or a release after a drag, clears the drag flag instead.
		if (!isPressed && !isDrag) {
			SendMessageUpwards("CenteringButton", selectIndex);
			return;
		}

		isDrag = false;
	}
}

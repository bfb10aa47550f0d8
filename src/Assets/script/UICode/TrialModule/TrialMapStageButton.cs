/*
 * Drives one stage node on the trial map. UpdateInfo first sets the stage number and the clear,
 * current and enemy flags from the stage log and stage data. The helpers then style the icon,
 * enemy and smash marks, cups and label from those flags, so the flags must be set first. Locked
 * is derived as neither cleared nor current. Taps on the node or on a member avatar are passed on
 * through the two events, with the button itself as the argument.
 */
using UnityEngine;
using System.Collections.Generic;
using Solleren.Eagle.Network;
using System;

public class TrialMapStageButton : MonoBehaviour
{
	[SerializeField]
	private UILabel numberLabel;
	[SerializeField]
	private UISprite stageIcon;
	[SerializeField]
	private UISprite charaEnemy;
	[SerializeField]
	private UISprite smashIcon;
	[SerializeField]
	private GameObject iconOnBg;
	[SerializeField]
	private Transform avatarLocator;
	[SerializeField]
	private GameObject avatarEffectPrefab;
	[SerializeField]
	private List<UISprite> cupList;

	private static readonly Color32 normalColor = new Color32(255, 255, 255, 255);
	private static readonly Color32 labelOffColor = new Color32(143, 143, 143, 255);
	private static readonly Color32 buttonOffColor = new Color32(152, 152, 152, 255);

	public event Action<TrialMapStageButton> onClickButton;
	public event Action<TrialMapStageButton> onClickMemberAvatar;

	public Transform AvatarLocator
	{
		get { return avatarLocator; }
	}

	public int StageNumber
	{
		get;
		set;
	}

	public bool IsClear
	{
		get;
		set;
	}

	public bool IsCurrent
	{
		get;
		set;
	}

	public bool IsLocked
	{
		get
		{
			return !this.IsClear && !this.IsCurrent;
		}
	}

	public bool IsEnemy
	{
		get;
		set;
	}

	private void OnClickStageButton()
	{
		if (onClickButton != null)
		{
			onClickButton(this);
		}
	}

	private void OnClickMemberAvatar()
	{
		if (onClickMemberAvatar != null)
		{
			onClickMemberAvatar(this);
		}
	}

	public void UpdateInfo(CharacterTrialStageLogInfo stageLog, TRIAL_STAGE_DATA stageData, bool isCurrent)
    {
		this.StageNumber = stageData.stage_number;
        // Only the exact state "Cleared" counts; a missing log counts as not cleared.
        this.IsClear = stageLog != null && stageLog.State == "Cleared";
        this.IsCurrent = isCurrent;
        this.IsEnemy = stageData.HasClearReplayBattle;

        int trophyCount = stageLog == null ? 0 : stageLog.TrophyCount;

        UpdateStageButton();
        UpdateCharaEnemy();
        UpdateTrophy(trophyCount);
		SetupAvatarLocator();
		CenteringCurrentStage();

		// The smash mark shows on cleared enemy stages, while charaEnemy shows on uncleared ones,
		// so at most one of them is on.
		smashIcon.enabled = this.IsClear && this.IsEnemy;
        numberLabel.text = this.StageNumber.ToString();
        numberLabel.color = this.IsLocked ? labelOffColor : normalColor;
        iconOnBg.SetActive(this.IsCurrent);
	}

	private void UpdateStageButton()
	{
		if (this.IsEnemy)
        {
            stageIcon.spriteName = "Icon Boss1";
        }
        else
        {
			stageIcon.spriteName = this.IsLocked ? "Icon Off" : "Icon On";
        }
        stageIcon.color = this.IsLocked ? buttonOffColor : normalColor;
	}

	private void UpdateCharaEnemy()
	{
		charaEnemy.enabled = this.IsEnemy && !this.IsClear;
	}

	private void UpdateTrophy(int trophyCount)
	{
		// Only tiers at or above the count get the empty cup sprite, and earned tiers keep their
		// prefab sprite. With 1 trophy and three cups, cups 1 and 2 become empty.
		for (int trophy = 0; trophy < cupList.Count; trophy++)
        {
            if (trophy >= trophyCount)
            {
                cupList[trophy].spriteName = "Cups4";
            }
        }
	}

	private void SetupAvatarLocator()
	{
		// Only the current stage gets the avatar effect added under its locator.
		if (IsCurrent)
		{
			NGUITools.AddChild(avatarLocator.gameObject, avatarEffectPrefab);
		}
	}

	/// <summary>
	/// Scrolls the parent scroll view horizontally to this node, and does nothing when the content
	/// fits inside the clip width.
	/// </summary>
	private void CenteringCurrentStage()
	{
		if (!IsCurrent)
		{
			return;
		}

		var scrollView = NGUITools.FindInParents<UIScrollView>(this.gameObject);
		var panel = scrollView.panel;
		var boundsWidth = scrollView.bounds.size.x;
		var finalWidth = panel.finalClipRegion.z;

		if (boundsWidth <= finalWidth)
		{
			return;
		}
		
		var transformPoint = panel.transform.InverseTransformPoint(this.transform.position);
		// With content width 2000, clip width 800 and a node at x 1000 in panel space, the drag
		// amount is (1000 - 400) / 1200 = 0.5.
		var dragAmountX = (transformPoint.x - finalWidth * 0.5f) / (boundsWidth - finalWidth);

		// The position is reset before the drag amount is applied.
		scrollView.ResetPosition();
		scrollView.SetDragAmount(dragAmountX, 0f, false);
	}
}

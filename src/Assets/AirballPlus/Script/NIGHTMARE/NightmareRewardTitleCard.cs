/*
 * Fills a title row of the nightmare reward list with a reward's lower and upper stroke bounds,
 * and shows or hides the ribbon as the caller decides.
 */
using UnityEngine;

public class NightmareRewardTitleCard : MonoBehaviour
{
	[SerializeField]
	private UILabel scoreLowerLabel;
	[SerializeField]
	private UILabel scoreUpperLabel;
	[SerializeField]
	private GameObject titleRibbon;

	public void SetRewardInfo(NIGHTMARE_REWARD_DATA reward, bool isRibbonVisible)
	{
		this.scoreLowerLabel.text = reward.strokeLower.ToString();
		this.scoreUpperLabel.text = reward.strokeUpper.ToString();
		this.titleRibbon.SetActive(isRibbonVisible);
	}
}

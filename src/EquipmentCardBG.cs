/*
 * Shows background labels for empty equipment slots. Label 0 shows when no main item is attached.
 * Labels 1–4 show when their sub slot is empty and the character level is still below that slot's
 * `subLevels` entry.
 */
using Solleren.Eagle.Network;
using UnityEngine;

public class EquipmentCardBG : MonoBehaviour
{
	public void SetUp(CharacterAttachPointInfo attachPointInfo, int characterLevel)
	{
		this.bgLabels[0].enabled = (attachPointInfo.MainCharacterItem == null);
		for (int i = 0; i < 4; i++)
		{
			if (this.bgLabels[i + 1] != null)
			{
				// Example: `subLevels[2]` = 10 at level 8 with an empty slot shows `bgLabels[3]`.
				this.bgLabels[i + 1].enabled = (attachPointInfo.SubCharacterItems[i] == null && characterLevel < this.subLevels[i]);
			}
		}
	}

	[SerializeField]
	private UILabel[] bgLabels = new UILabel[5];

	[SerializeField]
	private int[] subLevels = new int[4];
}

/*
 * Shows the stage's current hole number next to its maximum hole number, both read from the given
 * hole data, for example 3 and 9.
 */
using UnityEngine;

public class NightmareStageCount : MonoBehaviour
{
    [SerializeField] private UILabel currentStageLabel;
    [SerializeField] private UILabel maxStageLabel;

    public void SetStageInfo(NIGHTMARE_STAGE_HOLE_DATA holeData)
    {
        var stageHoleNumber = holeData.hole_number;
        var maxStageHoleNumber = holeData.MaxStageHoleNumber;
        this.currentStageLabel.text = stageHoleNumber.ToString();
        this.maxStageLabel.text = maxStageHoleNumber.ToString();
    }
}

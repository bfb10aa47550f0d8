/*
 * Shows the strokes left in a nightmare stage. SetStageInfo must run first to load the limit. With
 * a limit of 5, three strokes shows 2, and five or more strokes shows zero or less and turns on
 * the failure icon, which nothing here hides again.
 */
using UnityEngine;

public class NightmareStrokeCount : MonoBehaviour
{
    [SerializeField] UILabel strokeCountLabel;
    [SerializeField] UILabel strokeLimitLabel;
    [SerializeField] UISprite failureIcon;
    int strokeLimit;

    public void SetStageInfo(int stageCode)
    {
        strokeLimit = NightmareStageTable.GetStageData(stageCode).stroke_limit;
        this.strokeLimitLabel.text = strokeLimit.ToString();
    }

    public void SetStrokeCount(int strokeCount)
    {
        var remainStrokeCount = this.strokeLimit - strokeCount;
        this.strokeCountLabel.text = remainStrokeCount.ToString();
        if (remainStrokeCount <= 0)
        {
            this.failureIcon.gameObject.SetActive(true);
        }
    }
}

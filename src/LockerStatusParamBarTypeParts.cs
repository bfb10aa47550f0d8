/*
 * Shows one status parameter as a level, a bar toward the next level, the total value, the amount
 * still needed and up/down arrows against the old value. Thresholds come from PlayerParamMaster:
 * if level 3 starts at 100 and level 4 at 150, a value of 120 fills 20/50 = 0.4 of the bar and
 * shows 30 to go.
 */
using UnityEngine;
using Solleren.Eagle.Network;

public class LockerStatusParamBarTypeParts : Eagle.UI.UIBehaviour
{
    [SerializeField]
    private UISprite iconLvUpSpr;
    [SerializeField]
    private UISprite iconLvDownSpr;
    [SerializeField]
    private UISprite paramBarSpr;
    [SerializeField]
    private UILabel  lvLabel;
    [SerializeField]
    private NumberAnimation stTotalLabel;
    [SerializeField]
    private UILabel  stLaterLabel;

    public void SetParams(MAIN_PARAMETER type, int oldParam, int newParam)
    {
        var master = PlayerParamMaster.Instance;

        int level = master.GetLevel(type, newParam);
        lvLabel.text = level.ToString();

        int currentParam    = master.GetParamByLevel(type, level);
        int nextLevelParam  = master.GetParamByLevel(type, level + 1);
        int passedParam     = newParam - currentParam;
        int parmInThisLevel = nextLevelParam - currentParam;
        // When the next threshold is not above the current one, the bar is empty instead of
        // dividing by zero.
        float percent       = parmInThisLevel > 0 ? (float)passedParam / (float)parmInThisLevel : 0.0f;
        paramBarSpr.fillAmount = percent;


        var afterParam = newParam;
        if (stTotalLabel.text != afterParam.ToString())
        {
            stTotalLabel.text = afterParam.ToString();
        }

        var nextLevelPram = nextLevelParam - newParam;
        // A gap of zero or less, as when no higher level exists, shows a dash instead of a number.
        stLaterLabel.text = nextLevelPram > 0 ? nextLevelPram.ToString() : "－";

        var isUp   = newParam > oldParam;
        var isDown = newParam < oldParam;
        iconLvUpSpr.alpha   = isUp   ? 1.0f : 0.0f;
        iconLvDownSpr.alpha = isDown ? 1.0f : 0.0f;
    }

    void OnEnable()
    {
        stTotalLabel.Reset();
    }
}

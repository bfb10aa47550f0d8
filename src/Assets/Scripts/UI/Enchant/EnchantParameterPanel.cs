/*
 * Drives the enchant parameter panel. A state switches between a description of possible gains and
 * the item's current enchant parameter. Per-stat labels show "+from~to" ranges next to a gold
 * amount. Two tweens slide and fade the panel in and out. Awake stores the tweens' inspector
 * durations so that Show and Hide can restore them after ShowNow sets them to zero.
 */
using UnityEngine;

public class EnchantParameterPanel : MonoBehaviour
{
    public enum ePARAMETERSTATE : byte
    {
        None,
        ParamDescription,
        ParamExist,
    }

    ePARAMETERSTATE currentState;
    
    [SerializeField]
    private TweenAlpha tweenAlpha;
    [SerializeField]
    private TweenPosition tweenPosition;

    //パラメータ変動可能範囲
    [SerializeField]
    private GameObject parameterDescription;
    [SerializeField]
    private UILabel parameterDescriptionLabel;
    
    //現在のパラメータ 
    [SerializeField]
    private GameObject existingParameter;
    [SerializeField]
    private UILabel existingParameterNameLabel;
    [SerializeField]
    private UISprite existingParameterIcon;
    [SerializeField]
    private UILabel existingParameterLabel;

    //最大パラメータ幅から出る数値
    [SerializeField]
    private UILabel paramLabelSkillPower;
    [SerializeField]
    private UILabel paramLabelPower;
    [SerializeField]
    private UILabel paramLabelControl;
    [SerializeField]
    private UILabel paramLabelSpin;
    [SerializeField]
    private UILabel paramLabelStability;

    [SerializeField]
    private UILabel goldLabel;

    /// <summary>
    /// These hold the inspector durations captured in Awake; ShowNow overwrites the tween durations
    /// with zero, so the animated Show and Hide copy these values back first.
    /// </summary>
    float positionDurationChache;
    float alphaDurationChache;

    [SerializeField]
    private int panelClosePositionX = -300;

    void Awake()
    {
        // Awake runs before any Show call, so the cached values are the inspector values and not a
        // zero left by ShowNow.
        positionDurationChache = tweenPosition.duration;
        alphaDurationChache = tweenAlpha.duration;
    }
    
    void Start()
    {
        // The panel starts in None, so the description is visible and every value label is blank.
        SetState(ePARAMETERSTATE.None);
    }

    /// <summary>
    /// パネルの状態を指定
    /// </summary>
    /// <param name="state"></param>
    public void SetState(ePARAMETERSTATE state)
    {
        // ParamDescription and None show the same children; None also blanks the
        // existing-parameter labels and all range and gold labels. A byte value outside the three
        // members leaves the panel unchanged.
        if (state == ePARAMETERSTATE.ParamDescription)
        {
            SetParamDescriptionVisible(true);
            SetExistParamPanelVisible(false);
        }
        else if (state == ePARAMETERSTATE.ParamExist)
        {
            SetParamDescriptionVisible(false);
            SetExistParamPanelVisible(true);
        }
        else if (state == ePARAMETERSTATE.None)
        {
            SetParamDescriptionVisible(true);
            SetExistParamPanelVisible(false);
            ClearExistParamPanelValues();
            ClearParamAndGoldLabels();
        }
    }

    /// <summary>
    /// 表示可能なパラメータ振りのfrom toをセット
    /// </summary>
    /// <param name="_from">from</param>
    /// <param name="to">to</param>
    public void SetSkillPowerRange(int _from, int to)
    {
        SetRange(paramLabelSkillPower, _from, to);
    }
    public void SetPowerRange(int _from, int to)
    {
        SetRange(paramLabelPower, _from, to);
    }
    public void SetControlRange(int _from, int to)
    {
        SetRange(paramLabelControl, _from, to);
    }
    public void SetSpinRange(int _from, int to)
    {
        SetRange(paramLabelSpin, _from, to);
    }
    public void SetStabilityRange(int _from, int to)
    {
        SetRange(paramLabelStability, _from, to);
    }

    public void SetGold(int gold)
    {
        goldLabel.text = gold.ToString();
    }

    private void SetRange(UILabel label,int _from, int to)
    {
        // The values are written as given, in the order given; for example, SetRange(label, 3, 10)
        // produces "+3~10".
        label.text = string.Format("+{0}~{1}",_from,to);
    }

    private void SetParamDescriptionVisible(bool visible)
    {
        parameterDescription.SetActive(visible);
    }

    /// <summary>
    /// This only fills the labels and the icon; the block becomes visible through
    /// SetState(ParamExist).
    /// </summary>
    public void SetExistParamPanelValues(Solleren.Eagle.Network.CharacterItemInfo item)
    {
        existingParameterNameLabel.text = item.GetEnchantParamName();
        existingParameterIcon.spriteName = item.GetEnchantParamIconName();
        existingParameterLabel.text = item.GetEnchantParam().ToString();
    }

    private void ClearExistParamPanelValues()
    {
        existingParameterNameLabel.text = string.Empty;
        existingParameterIcon.spriteName = string.Empty;
        existingParameterLabel.text = string.Empty;
    }

    public void ClearParamAndGoldLabels()
    {
        paramLabelSkillPower.text = string.Empty;
        paramLabelPower.text = string.Empty;
        paramLabelControl.text = string.Empty;
        paramLabelSpin.text = string.Empty;
        paramLabelStability.text = string.Empty;
        goldLabel.text = string.Empty;
    }

    private void SetExistParamPanelVisible(bool visible)
    {
        existingParameter.SetActive(visible);
    }

    public void Show()
    {        
        gameObject.SetActive(true);

        // This restores the cached duration in case ShowNow last set it to zero.
        tweenAlpha.duration = alphaDurationChache;
        tweenAlpha.PlayForward();
        tweenPosition.duration = positionDurationChache;
        tweenPosition.PlayForward();
    }

    public void Hide()
    {
        tweenAlpha.duration = alphaDurationChache;
        // The tweens run back toward their start values, but unlike Show, this leaves the
        // GameObject active.
        tweenAlpha.PlayReverse();

        tweenPosition.duration = positionDurationChache;
        tweenPosition.PlayReverse();
    }

    public void HideNow()
    {
        // Both tweens reset at once instead of animating, and no duration is changed.
        tweenAlpha.ResetToBeginning();
        tweenPosition.ResetToBeginning();
    }

    public void ShowNow()
    {
        // A zero duration makes PlayForward jump to the end; the durations stay zero until Show or
        // Hide restores them. Unlike Show, this does not activate the GameObject.
        tweenAlpha.duration = 0;
        tweenAlpha.PlayForward();
        tweenPosition.duration = 0;
        tweenPosition.PlayForward();
    }
}

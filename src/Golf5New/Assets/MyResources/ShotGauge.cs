/*
 * Runs the circular shot gauge as a state machine driven by taps. Reset prepares it for the
 * player's club and distance, and ChangeShotGaugeState then advances the state on each tap, with
 * the first tap starting the GaugeUpdate coroutine. That coroutine sweeps the power fill until the
 * second tap; in normal view it then swings the pointer into the impact area and bounces it there
 * until the third tap, while putter view skips the position step. The filled ShotStatus is sent
 * upwards with OnShotGaugeFinish, and the shared direction and powerUpdateValue fields carry sweep
 * direction and speed between the stages.
 */
using Eagle;
using Eagle.UI;
using UnityEngine;
using System.Collections;

public class ShotGauge : MonoBehaviour
{
    #region Constants
    /// <summary>
    /// The pointer sits at 176.5 degrees for an empty fill and turns to 2.5 degrees for a full one.
    /// </summary>
    static readonly float startShotGaugeAngle = 176.5f;
    static readonly float finishShotGaugeAngle = 2.5f;

    static readonly float powerHintMin = 0.1f;

    /// <summary>
    /// The impact area where the position is chosen spans 131.5 to 177.5 degrees, 46 degrees wide.
    /// </summary>
    static readonly float rightSideImpactAreaAngle = 177.5f;
    static readonly float leftSideImpactAreaAngle = 131.5f;

    static readonly float positionGaugeCenterPosition = 0.5f;
    static readonly float positionGaugeWidthMax = 0.3f;

    /// <summary>
    /// Fill per second of the power sweep, so a normal club crosses the full gauge in about 1.7
    /// seconds and a putter in 2.5.
    /// </summary>
    static readonly float normalPowerUpdateValue = 0.6f;
    static readonly float shortPutRatio = 0.7f;
    static readonly float longPutDistance = 15.0f;
    static readonly float putterPowerUpdateValue = 0.4f;
    #endregion
    #region Serialize Fields
    [SerializeField]
    private UIFilledSprite circleShotGauge;
    [SerializeField]
    private GameObject positionPointer;
    [SerializeField]
    public GameObject powerAssistPointer;
    [SerializeField]
    private GameObject shotButton;

    [SerializeField]
    private GameObject impactGauge;
    [SerializeField]
    private UIFilledSprite left;
    [SerializeField]
    private UIFilledSprite right;

    [SerializeField]
    private UILabel carryLabel;

    [SerializeField]
    private Animation shotRateAnimation;
    [SerializeField]
    private UILabel shotRateLabel;
    #endregion
    #region Fields
    private ViewMode viewMode;
    private bool isShortPutting;
    private int direction;
    private float powerUpdateValue;
    public float WaitToSendMessageTime;
    #endregion
    #region Public Properties
    public GameObject PositionPointer { get { return positionPointer; } }
    public GameObject ShotButton { get { return shotButton; } }
    #endregion
    #region Getter/Setter
    public GaugeState State { get; private set; }

    public ViewMode View {
        get { return viewMode; }
        set {
            viewMode = value;
            OnChangeViewMode(viewMode);
        }
    }
    #endregion
    #region Enum
    public enum GaugeState
    {
        WaitForStart,
        WaitForSelectPower,
        SelectPower,
        WaitForSelectShotPosition,
        SelectShotPosition,
    }
    public enum ViewMode
    {
        Normal,
        Putter,
    }
    #endregion
    #region public method
    /// <summary>
    /// Putter view hides the impact gauge because GaugeUpdate skips position selection for putters.
    /// </summary>
    private void OnChangeViewMode(ViewMode mode)
    {
        var isPutter = View == ViewMode.Putter;

        impactGauge.SetActive(!isPutter);
    }

    private void GaugeStart()
    {
        State = GaugeState.WaitForSelectPower;

        StartCoroutine(GaugeUpdate());
    }

    private IEnumerator GaugeUpdate()
    {
        var status = new ShotStatus();

        yield return StartCoroutine(SelectPower(status));

        if (View == ViewMode.Normal)
        {
            yield return StartCoroutine(MoveToPosition());
            yield return StartCoroutine(SelectShotPosition(status));
        }

        SendMessageUpwards("OnShotGaugeFinish", status);
    }

    public void Reset(GolfPlayer player)
    {
        // Stopping coroutines first drops any sweep still running from a previous shot.
        StopAllCoroutines();
        powerAssistPointer.SetActive(true); // パワーアシスト補正用ゲージを表示

        State = GaugeState.WaitForStart;

        var isPutter = player.CurrentClub.IsPutter();
        View = isPutter ? ViewMode.Putter : ViewMode.Normal;
        // isShortPutting is set before SetPowerHint and SetShotDistance because both of them scale
        // by it.
        isShortPutting = isPutter && player.GolfBall.RemainDistance < longPutDistance;

        SetPowerHint(Mathf.Clamp01(player.AssistedShotPower));

        circleShotGauge.fillAmount = 0.0f;
        positionPointer.transform.localEulerAngles = new Vector3(0.0f, 0.0f, startShotGaugeAngle);

        SetNiceShotRange(GolfEngine.GetNiceShotRange(player));
        SetShotDistance(player.CurrentClub.Distance);

        shotRateAnimation.gameObject.SetActive(false);

        // parameter1 acts as a percentage, so 80 turns 0.6 into 0.48 and slows the sweep.
        powerUpdateValue = isPutter ? putterPowerUpdateValue : normalPowerUpdateValue;
        var skillSet = player.GetSkillSet(SkillKind.ShotGaugeSlow);
        if (skillSet != null)
        {
            powerUpdateValue *= skillSet.parameter1 * 0.01f;
        }
    }

    public void ShowShotRate(float rate)
    {
        // A rate of 0.756 shows as 76%.
        shotRateLabel.text = string.Format("{0}%", Mathf.RoundToInt(rate * 100.0f));
        shotRateAnimation.gameObject.SetActive(true);
        shotRateAnimation.Play();
    }
    #endregion
    #region update gauge
    private IEnumerator SelectPower(ShotStatus status)
    {
        direction = 1;

        // Loops until ChangeShotGaugeState sets SelectPower, bouncing the fill between 0 and 1.
        while (State != GaugeState.SelectPower)
        {
            SliderUpdate(0.0f, 1.0f);

            yield return 0;
        }

        // A fill of 0 still yields power 0.01, and for a short putt a full gauge gives 0.7.
        status.Power = ShotStatusHelper.NormalizePower(circleShotGauge.fillAmount, 1.0f);
        if (isShortPutting == true)
        {
            status.Power *= shortPutRatio;
        }

        // Position 0 is what putter shots keep, since they skip SelectShotPosition.
        status.Position = 0.0f;
    }

    private IEnumerator MoveToPosition()
    {
        var angle = positionPointer.transform.localEulerAngles;
        // When the fill was rising, the pointer keeps turning down at the same speed until it
        // leaves the 2.5 to 177.5 band, and is then clamped at 2.5.
        if (direction != -1)
        {
            while (angle.z >= finishShotGaugeAngle && angle.z <= rightSideImpactAreaAngle)
            {
                angle.z += -180 * powerUpdateValue * Time.deltaTime;
                positionPointer.transform.localEulerAngles = angle;

                yield return 0;
            }
            if (angle.z < finishShotGaugeAngle)
            {
                angle.z = finishShotGaugeAngle;
                positionPointer.transform.localEulerAngles = angle;
            }
        }

        // The pointer then climbs until it passes 131.5 degrees into the impact area;
        // MovePositionPointer turns direction to 1 at or below that angle.
        while (positionPointer.transform.localEulerAngles.z <= leftSideImpactAreaAngle)
        {
            MovePositionPointer();

            yield return 0;
        }

        direction = 1;
    }

    private IEnumerator SelectShotPosition(ShotStatus status)
    {
        State = GaugeState.WaitForSelectShotPosition;

        while (State != GaugeState.SelectShotPosition)
        {
            MovePositionPointer();

            yield return 0;
        }

        // Maps the angle to 0 at 177.5 and to 1 at 131.5, then NormalizePosition turns that into 1
        // to -1; for example 154.5 degrees gives 0.5 and then 0.
        var position = (rightSideImpactAreaAngle - positionPointer.transform.localEulerAngles.z) / (rightSideImpactAreaAngle - leftSideImpactAreaAngle);
        position = ShotStatusHelper.NormalizePosition(position, 1.0f);
        status.Position = position;
    }
    #endregion
    #region internal method
    public void OnPress(bool isDown)
    {
        if (isDown)
        {
            SendMessageUpwards("OnPressShotGaugeButton");
        }
    }

    private void ChangeShotGaugeState()
    {
        // Each call moves one step forward; a tap while in SelectPower or SelectShotPosition
        // changes nothing.
        if (State == GaugeState.WaitForStart)
        {
            SendMessageUpwards("OnShotGaugeStart");

            GaugeStart();
        }
        else if (State == GaugeState.WaitForSelectPower)
        {
            SendMessageUpwards("OnSelectShotGaugePower");
            State = GaugeState.SelectPower;
        }
        else if (State == GaugeState.WaitForSelectShotPosition)
        {
            State = GaugeState.SelectShotPosition;
            shotButton.SetActive(false);
        }
    }

    private void SliderUpdate(float begin, float end)
    {
        circleShotGauge.fillAmount += direction * powerUpdateValue * Time.deltaTime;

        // A fill dropping back to the start sends a cancel and returns before the pointer is
        // moved; otherwise a fill at either end reverses direction and is clamped into range.
        if (direction == -1 && circleShotGauge.fillAmount <= begin)
        {
            SendMessageUpwards("OnShotGaugeCancel");
            return;
        }
        else if (circleShotGauge.fillAmount <= begin || circleShotGauge.fillAmount >= end)
        {
            direction *= -1;
            circleShotGauge.fillAmount = Mathf.Clamp(circleShotGauge.fillAmount, begin, end);
        }

        var angle = positionPointer.transform.localEulerAngles;
        // A fill of 0.5 places the pointer at 176.5 - 0.5 * 174 = 89.5 degrees.
        angle.z = startShotGaugeAngle - circleShotGauge.fillAmount * (startShotGaugeAngle - finishShotGaugeAngle);
        positionPointer.transform.localEulerAngles = angle;
    }

    public void setPower(float updateValue)
    {
        powerUpdateValue = updateValue;
    }

    public float getPower()
    {
        return powerUpdateValue;
    }

    /// <summary>
    /// For a short putt the hint is divided by 0.7 so it matches the scaled power, turning 0.35
    /// into 0.5. It is then clamped to 0.1 to 1 and drawn at 180 - 180 * power degrees, which is 90
    /// for 0.5.
    /// </summary>
    public void SetPowerHint(float power)
    {
        if (isShortPutting == true)
        {
            power /= shortPutRatio;
        }
        power = Mathf.Clamp(power, powerHintMin, 1.0f);

        powerAssistPointer.SetActive(true); // パワーアシスト位置ポインタを表示

        var angle = powerAssistPointer.transform.localEulerAngles;
        angle.z = 180 - 180 * power;
        powerAssistPointer.transform.localEulerAngles = angle;
    }

    public void HidePowerAssistPointer()
    {
        powerAssistPointer.SetActive(false);
    }

    public void SetGaugeFillAmount(float power)
    {
        circleShotGauge.fillAmount = power;

        // In normal view only the fill changes; in putter view the pointer follows the fill with
        // the same mapping as SliderUpdate.
        if (View == ViewMode.Normal)
        {
            return;
        }

        var angle = positionPointer.transform.localEulerAngles;
        angle.z = startShotGaugeAngle - circleShotGauge.fillAmount * (startShotGaugeAngle - finishShotGaugeAngle);
        positionPointer.transform.localEulerAngles = angle;
    }

    public void SetNiceShotRange(float range)
    {
        UpdateCenterPositionWidth(range);
    }

    public void SetShotDistance(float distance)
    {
        // A short putt applies the same 0.7 scale as the power, so the carry label shows 70% of
        // the club distance, rounded to whole yards.
        if (isShortPutting == true)
        {
            distance *= shortPutRatio;
        }
        var yard = Mathf.RoundToInt(distance.MeterToYard());
        carryLabel.text = yard + "y";
    }

    private void UpdateCenterPositionWidth(float range)
    {
        // Both side fills shrink as the range grows: range 1 gives 0.5 - 0.15 = 0.35, and range 0
        // gives 0.5.
        var leftAmount = positionGaugeCenterPosition - (range * positionGaugeWidthMax / 2.0f);

        left.fillAmount = leftAmount;
        right.fillAmount = leftAmount;
    }

    private void MovePositionPointer()
    {
        var angle = positionPointer.transform.localEulerAngles;

        // Reverses at the impact area edges; the speed is 180 times powerUpdateValue degrees a
        // second, which is 108 for the normal 0.6.
        if (angle.z >= rightSideImpactAreaAngle)
        {
            direction = -1;
        }
        else if (angle.z <= leftSideImpactAreaAngle)
        {
            direction = 1;
        }

        angle.z += direction * 180 * powerUpdateValue * Time.deltaTime;
        positionPointer.transform.localEulerAngles = angle;
    }
    #endregion
    #region ポインタ直接指定用処理
    public void SetImpactPointer(float impactPoint)
    {
        var impactAreaAngle = rightSideImpactAreaAngle - leftSideImpactAreaAngle;
        var angle = positionPointer.transform.localEulerAngles;
        // An impactPoint of -1, 0 and 1 puts the pointer at 131.5, 154.5 and 177.5 degrees, the
        // inverse of the mapping in SelectShotPosition.
        angle.z = leftSideImpactAreaAngle + impactAreaAngle / 2.0f + impactAreaAngle / 2.0f * impactPoint;
        positionPointer.transform.localEulerAngles = angle;
    }

    public void SetImpactPointerAtPower()
    {
        var angle = positionPointer.transform.localEulerAngles;
        // Uses 180 - 180 * fill, so a fill of 0.5 gives 90 degrees, unlike the 176.5 to 2.5 range
        // that SliderUpdate uses.
        angle.z = 180.0f - 180.0f * circleShotGauge.fillAmount;
        positionPointer.transform.localEulerAngles = angle;
    }
    #endregion
}

/*
 * Shows a per-frame readout of the golf ball's speed, spin in rpm, their peaks and a sliding ratio
 * on an NGUI label. Awake looks up the ball by object name and caches its BallBehaviour. Update
 * rebuilds the text only while the label is enabled, and OnActivate switches it on or off. Peaks
 * are kept across frames and reset when the ball wakes after having been seen asleep, so each new
 * movement starts its own maxima.
 */
using UnityEngine;
using System.Text;

public class BallStatusLabel : MonoBehaviour
{
    /// <summary>ボールキャッシュ</summary>
    public BallBehaviour Ball { private get; set; }
    private UILabel label;
    /// <summary>
    /// Reused for every rebuild: UpdateLabelText sets its Length to 0 before appending.
    /// </summary>
    private StringBuilder labelText;

    /// <summary>
    /// Highest speed (m/s) and spin (rpm) seen since the ball last woke from sleep.
    /// </summary>
    private float maxSpeed, maxRpm;

    /// <summary>
    /// Set on a frame where the rigidbody sleeps; the first later frame where it is awake clears
    /// both peaks.
    /// </summary>
    private bool isBallSleep;

    #region unity event

    void Awake()
    {
        label = GetComponent<UILabel>();
        labelText = new StringBuilder(1000);

        SetUp();	
	}

	void Update()
    {
        if (label.enabled)
        {
            UpdateLabelText();
            label.text = labelText.ToString();	
        }
	}

    #endregion

    #region member method

    private void SetUp()
    {
        // The lookup uses the exact object name; if no such object exists, Ball stays null and the
        // label shows a warning instead of values.
        GameObject ballObject = GameObject.Find("GolfBall(Clone)");
        if (ballObject)
        {
            Ball = ballObject.GetComponent<BallBehaviour>();
        }
    }

    /// <summary>
    /// Turning the label off makes Update skip the text rebuild entirely.
    /// </summary>
    private void OnActivate(bool isChecked)
    {
        label.enabled = isChecked;
    }

    private void UpdateLabelText()
    {
        labelText.Length = 0;

        if (!Ball)
        {
            labelText.AppendLine("Warning: Golf ball not found.");
            return;
        }

        Rigidbody ballBody = Ball.rigidbody;

        // Clears the peaks from the previous movement before this frame's values are folded in.
        if (isBallSleep && (!ballBody.IsSleeping()))
        {
            isBallSleep = false;
            maxSpeed = maxRpm = 0.0f;
        }

        float velocity = ballBody.velocity.magnitude;
        maxSpeed = Mathf.Max(velocity, maxSpeed);

        // Converts rad/s to revolutions per minute, e.g. 2π rad/s / 2π × 60 = 60 rpm.
        float angular = ballBody.angularVelocity.magnitude / (2 * Mathf.PI) * 60;
        maxRpm = Mathf.Max(angular, maxRpm);
        
        // Takes the collider's world-space bounds depth along z as the ball's diameter, so the
        // circumference is diameter × π.
        float ballCircumferenceLength = Ball.collider.bounds.size.z * Mathf.PI;
        // Surface speed is circumference × revolutions per second; e.g. a 0.134 m circumference at
        // 3000 rpm gives 0.134 × 50 = 6.7 m/s.
        float ballPeripheralSpeed = ballCircumferenceLength * angular / 60;
        
        labelText.AppendFormat("Velocity:{0:F1} m/s, max:{1:F1} m/s\n", velocity, maxSpeed);
        labelText.AppendFormat("Angular:{0:F1} rpm, max:{1:F1} rpm\n", angular, maxRpm);

        if (ballBody.IsSleeping())
        {
            isBallSleep = true;
            labelText.AppendLine("Ball Sleeping...");
        }
        else if (ballPeripheralSpeed > 0)
        {
            // Linear speed over surface speed: 1 means the two match; larger values mean the ball
            // moves faster than it spins. The > 0 check above avoids dividing by zero when there
            // is no spin.
            labelText.AppendFormat("Ball Sliding Ratio:{0:F2}\n", velocity / ballPeripheralSpeed);
        }
    }

    #endregion
}

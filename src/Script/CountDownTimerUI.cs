using UnityEngine;

/// <summary>
/// Shows the remaining time of a shared CountDownTimer every frame with two decimals. It clamps the
/// time at zero and switches to the give-up colour and failed icon once the limit is passed.
/// </summary>
public class CountDownTimerUI : MonoBehaviour {

  [SerializeField]
  UILabel timeLabel;
  [SerializeField]
  UISprite failedIcon;
  CountDownTimer countDownTimer;

  void Update() {
    if (countDownTimer == null) {
      return;
    }
    var remainTime = countDownTimer.RemainTime;
    // A negative remainder means time is up, so the label stops at 0.00 and the failure visuals
    // are shown.
    if (remainTime < 0) {
      remainTime = 0;
      timeLabel.color = TrialStageObjectiveUI.GiveupColor;
      failedIcon.gameObject.SetActive(true);
    }
    timeLabel.text = string.Format("{0:F2}", remainTime);
  }

  public void SetupTimer(CountDownTimer timer, float sec) {
    countDownTimer = timer;
    // Writes the limit into the shared timer's EndTime. Starting the timer is left to its own
    // StartTimer.
    countDownTimer.EndTime = sec;
    failedIcon.gameObject.SetActive(false);
  }
}

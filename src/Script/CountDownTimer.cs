/*
 * A stopwatch that adds frame time to CurrentTime while enabled. RemainTime is the distance to
 * EndTime and goes negative after the end.
 */
using UnityEngine;

public class CountDownTimer : MonoBehaviour {

  public float EndTime { get; set; }
  public float CurrentTime { get; private set; }
  public float RemainTime { get { return EndTime - CurrentTime; } }
  /// <summary>
  /// Truncates to hundredths and then scales, so 1.2345 s becomes 123 and then 1230.
  /// </summary>
  public int CurrentTimeMilliseconds { get { return (int)(CurrentTime * 100) * 10; } }
  bool timerEnable = false;

  void Update() {
    if (timerEnable) {
      CurrentTime += Time.deltaTime;
    }
  }

  public void StartTimer() {
    timerEnable = true;
  }

  public void StopTimer() {
    timerEnable = false;
  }
}

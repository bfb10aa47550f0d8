/*
 * Moves the target back and forth along a fixed local-space line at a signed Speed (units per
 * second) and wraps it to the opposite end once it passes the end it is heading for.
 * SetStartEndPosition must run before a nonzero Speed is set, because until then direction is the
 * zero vector and the target does not move.
 */
using UnityEngine;

public class FlowOnLie : MonoBehaviour {

  public Transform target;

  Vector3 startPosition;
  Vector3 endPosition;
  Vector3 direction;
  public float Speed { get; set; }

  void Awake() {
    if (target == null) {
      target = transform;
    }
  }

  void Update() {
    // Rotation is reset every frame, even while Speed is zero.
    target.rotation = Quaternion.identity;
    if (Speed == 0) {
      return;
    }
    var translation = direction * Speed;
    target.localPosition += translation * Time.deltaTime;
    var plus = (Speed > 0);
    var plusTarget = (plus) ? startPosition : endPosition;
    var minusTarget = (plus) ? endPosition : startPosition;
    var diff = minusTarget - target.localPosition;
    // A negative dot product means the target has crossed the end it was moving toward. For
    // example, with Speed > 0 it is compared against endPosition and then snapped back to
    // startPosition.
    if (Vector3.Dot(diff, translation) < 0) {
      target.localPosition = plusTarget;
    }
  }

  public void SetStartEndPosition(Vector3 start, Vector3 end) {
    startPosition = start;
    endPosition = end;
    direction = (endPosition - startPosition).normalized;
    target.localPosition = startPosition;
  }
}

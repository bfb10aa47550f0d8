/*
 * Marks the cup: it attaches to the course ground at the cup's top, spins once per second about
 * its vertical axis, and hides itself after a shot that ends in the cup.
 */
using UnityEngine;

public class CupPositionMarker : MonoBehaviour {

    void Start() {
        transform.parent = GolfCourse.Ground;
        transform.position = GolfCourse.CupPosition;
        transform.localRotation = Quaternion.identity;
    }

    void Update() {
        transform.Rotate(0.0f, 360.0f * Time.deltaTime, 0.0f);
    }

    public void OnShotFinished(BallBehaviour ball) {
        if (ball.IsCupIn()) {
            gameObject.SetActive(false);
        }
    }
}

/*
 * Widens the trail's start with distance to the camera selector, at one unit of width per 250
 * units of distance. A distance of 500 gives a width of 2, applied only when it exceeds the end
 * width. The rigidbody is frozen on the first ground touch.
 */
using UnityEngine;

public class GhostBallTrailRenderer : MonoBehaviour {
    private TrailRenderer trail;
    public Transform activeCamera;
    float ratio = 250.0f;

    void Awake() {
        trail = GetComponent<TrailRenderer>();
    }

    void Start() {
        activeCamera = FindObjectOfType<CameraSelector>().transform;
    }

    void Update() {
        float dist = Vector3.Distance(gameObject.transform.localPosition, activeCamera.localPosition);
        float width = dist / ratio;
        if (width > trail.endWidth) {
            trail.startWidth = width;
        }
    }

    public void OnBallTouchGround(BallBehaviour ball, Collision coll, bool firstTouch) {
        if (firstTouch) {
            rigidbody.isKinematic = true;
        }
    }
}

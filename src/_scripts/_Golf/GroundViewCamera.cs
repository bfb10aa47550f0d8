/*
 * Moves the ground-view camera up or down when the player pinches, keeping its local height
 * between 30 and 200.
 */
using UnityEngine;

public class GroundViewCamera : CameraParameter {

    const float GroundViewCameraHeightMax = 200f;
    const float GroundViewCameraHeightMin = 30f;
    const float GroundViewCameraPinchRate = 7.0f;

    public override void OnPinch(float dist, float increase) {
        // A positive increase lowers the camera by increase divided by 7. From height 100, an
        // increase of 70 gives 93, and from height 35 the same pinch is clamped at 30.
        float height = transform.localPosition.y - increase / GroundViewCameraPinchRate;
        if (height > GroundViewCameraHeightMax) {
            height = GroundViewCameraHeightMax;
        }
        if (height < GroundViewCameraHeightMin) {
            height = GroundViewCameraHeightMin;
        }
        transform.localPosition = new Vector3(transform.localPosition.x, height, transform.localPosition.z);
    }
}

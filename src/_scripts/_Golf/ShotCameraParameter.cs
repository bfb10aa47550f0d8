/*
 * Chooses a random camera clip by impact type and lie: nice shot from the tee, nice shot
 * elsewhere, or normal shot. The impact type is kept so that, when the ball is struck, a nice shot
 * loads a screen effect from Resources and attaches it to this camera.
 */
using UnityEngine;
using Eagle;

public class ShotCameraParameter : CameraParameter {

    [SerializeField]
    AnimationClip[] niceShotOnTee;
    [SerializeField]
    AnimationClip[] niceShot;
    [SerializeField]
    AnimationClip[] normalShot;

    ShotImpactType shotImpactType;

    public void SetAnimation(GroundType groundType, ShotImpactType impactType) {
        shotImpactType = impactType;

        AnimationClip clip = null;
        if (shotImpactType == ShotImpactType.NiceShot) {
            if (groundType == GroundType.Tee) {
                clip = GetRandomClip(niceShotOnTee);
            } else {
                clip = GetRandomClip(niceShot);
            }
        } else {
            clip = GetRandomClip(normalShot);
        }
        // An empty array yields null, and the camera keeps its current clip.
        if (clip == null) {
            return;
        }
        SetAnimationClip(clip);
    }

    void OnImpactBall() {
        if (shotImpactType == ShotImpactType.NiceShot) {
            ShowNiceShotScreenEffect();
        }
    }

    AnimationClip GetRandomClip(AnimationClip[] clips) {
        if (clips.Length == 0) {
            return null;
        }
        // The integer Range excludes its upper bound, so the index always falls inside the array.
        return clips[Random.Range(0, clips.Length)];
    }

    static readonly string niceShotScreenEffectPath = "EF_OT_007_001";
    private void ShowNiceShotScreenEffect() {
        Object obj = Resources.Load(niceShotScreenEffectPath);
        GameObject go = Instantiate(obj) as GameObject;
        go.transform.SetParentInitialize(gameObject.transform);
    }
}

/*
 * Attaches shot trails and particles to the BallBehaviour on this object, reacting to OnShoot,
 * OnShotFinished and OnBallFirstTouchGround. Each effect is parented to the ball so it follows the
 * flight. The end-of-shot handlers either destroy an effect or detach it so it stays where the
 * ball left it.
 */
using UnityEngine;
using System.Collections;

public class GolfBallEffect : MonoBehaviour
{
	[SerializeField] GameObject recoverMpPrefab;

	[SerializeField] GameObject trailCommonPrefab;
	[SerializeField] GameObject trailNiceShotPrefab;
	[SerializeField] GameObject trailPuttingPrefab;

	[SerializeField] GameObject particlePrefab;

	BallBehaviour golfBall;
    GameObject trailCommon;
    GameObject trailNiceShot;
    GameObject trailPutting;
	GameObject particle;

	void Start ()
	{
		// InstantiateEffect parents to this ball, so effects can only be created after Start has
		// run.
		this.golfBall = base.GetComponent<BallBehaviour>();
	}

    public IEnumerator PlayRecoverMpEffect()
	{
		InstantiateEffect (this.recoverMpPrefab);
		// Lets a caller that yields on this coroutine wait 0.6 s; the effect object itself is not
		// destroyed here.
		yield return new WaitForSeconds (0.6f);
	}

	void OnShoot (ShotRecord record)
    {
        // Putter shots get the putting trail, and every other club gets the common trail.
        if (!GolfClub.IsPutter (record.GolfClub)) {
    		this.trailCommon = InstantiateEffect (this.trailCommonPrefab);
        } else {
            this.trailPutting = InstantiateEffect (this.trailPuttingPrefab);
        }

		// A nice shot adds the extra trail for woods and irons, and the particle only for woods
		// and long irons.
		if (record.ShotImpactType == ShotImpactType.NiceShot) {
			if (GolfClub.IsWood (record.GolfClub) || GolfClub.IsIron (record.GolfClub)) {
				this.trailNiceShot = InstantiateEffect (this.trailNiceShotPrefab);
			}

			if (GolfClub.IsWood (record.GolfClub) || GolfClub.IsLongIron (record.GolfClub)) {
				this.particle = InstantiateEffect (this.particlePrefab);
			}
		}
	}

	void OnShotFinished ()
	{
		if (this.trailCommon != null) {
			Destroy (this.trailCommon.gameObject);
		}

		if (this.trailNiceShot != null) {
			Destroy (this.trailNiceShot.gameObject);
		}

        if (trailPutting != null) {
            // Detached rather than destroyed, so the putting trail stops following the ball and
            // stays in the scene.
            trailPutting.transform.parent = null;
        }
	}

	void OnBallFirstTouchGround ()
	{
		if (this.particle != null) {
			Destroy (this.particle.gameObject);
		}

		if (this.trailNiceShot != null) {
			// Like the putting trail, the nice-shot trail is left in place instead of destroyed
			// once the ball lands.
			this.trailNiceShot.transform.parent = null;
		}
	}

	GameObject InstantiateEffect (GameObject effect)
	{
		var instance = Instantiate (effect) as GameObject;
		instance.transform.SetParentInitialize (this.golfBall.transform);
		return instance;
	}
}

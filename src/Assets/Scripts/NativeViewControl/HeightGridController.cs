/*
 * Places a grid object at the player's estimated landing point, rotated to the ball's shot
 * rotation, and drops it onto the Ground or Water surface. It then asks the object to "Deform" and
 * reports the ground type and the height relative to the ball through onUpdatePosition. It follows
 * the player's landing-point updates, camera-mode changes and rotate and move input. Move input
 * shifts the landing point directly for straight shots but changes the assisted shot power for
 * curved ones. Player must be set before the camera and input handlers run.
 */
using UnityEngine;

public class HeightGridController : MonoBehaviour {
    GolfPlayer player;
    Transform target;
    int layerMask;

    public event System.Action onDisable;
    public event System.Action<GroundType,float> onUpdatePosition;

    public GolfPlayer Player {
        get { return player; }
        set {
            // Unsubscribes from the previous player so only the current player's landing-point
            // events arrive.
            if (player != null) {
                player.onUpdateEstimatedLandingPoint -= OnUpdateEstimatedLandingPoint;
            }
            player = value;
            player.onUpdateEstimatedLandingPoint += OnUpdateEstimatedLandingPoint;
        }
    }

    /// <summary>
    /// Set by OnCameraChanged; rotate and move input are ignored while it is false.
    /// </summary>
    public bool IsControllable { get; set; }

    void Awake() {
        // Both layers are hit, so the grid can rest on water as well as ground.
        layerMask = (1 << LayerMask.NameToLayer("Ground")) | (1 << LayerMask.NameToLayer("Water"));
        target = transform;
    }

    void OnEnable() {
        // With no player there is nothing to position.
        if (Player == null) {
            return;
        }

        UpdateGridObjectTransform();
    }

    void OnDisable() {
        if (onDisable != null) {
            onDisable();
        }
    }

    public void OnUpdateEstimatedLandingPoint(GolfPlayer player) {
        UpdateGridObjectTransform();
    }

    public void OnCameraChanged(CameraSelector.CameraMode mode) {
        switch (mode) {
        case CameraSelector.CameraMode.PlayerAddress:
        case CameraSelector.CameraMode.PlayerPutting:
            // In the address and putting cameras the grid shows only when the ball is neither on
            // the green nor in an approach shot, but input stays controllable either way.
            var isActive = !(Player.GolfBall.IsOnGreen() || GolfEngine.IsApproachShot(Player.GolfBall));
            gameObject.SetActive(isActive);
            IsControllable = true;
            break;
        default:
            gameObject.SetActive(false);
            IsControllable = false;
            break;
        }
    }

    public void OnPlayerRotate(float angle) {
        // A zero angle skips both the rotation and the height update.
        if (!IsControllable || angle == 0f) {
            return;
        }

        RotatePlayer (angle);
        this.AdjustHeight ();
    }
    
    public void OnLandingPointMove(float length) {
        if (gameObject.activeInHierarchy && IsControllable) {
            MovePositionObject (length);
        }
    }

    void UpdateGridObjectTransform() {
        // An inactive grid is not moved now; OnEnable positions it when it is shown again.
        if (!target.gameObject.activeInHierarchy) {
            return;
        }

        target.position = Player.EstimatedLandingPoint; 
        target.localRotation = Player.GolfBall.ShotRotation;
        this.AdjustHeight ();
    }

    void AdjustHeight() {
        if (!target.gameObject.activeInHierarchy) {
            return;
        }

        UpdatePosition ();
        // SendMessage reaches any component on the target with a Deform method, such as
        // MeshHeightDeformer, which refits the mesh to the terrain at the new position.
        target.SendMessage ("Deform");
    }

    void UpdatePosition() {
        // Stays OutOfBound when the ray misses. In that case the position is kept and OutOfBound
        // is still reported.
        var groundType = GroundType.OutOfBound;
        var origin = new Vector3(target.position.x, 1000f, target.position.z);
        var ray = new Ray (origin, Vector3.down);
        RaycastHit hit;
        if (Physics.Raycast (ray, out hit, float.MaxValue, layerMask)) {
            groundType = GolfCourse.GetColliderGroundType (hit.collider);
            if (groundType == GroundType.Cup) {
                // On the cup, the height comes from the cup position instead of the surface that
                // was hit.
                hit.point = new Vector3 (hit.point.x, GolfCourse.CupPosition.y, hit.point.z);
            }
            target.position = hit.point;
        }
        if (onUpdatePosition != null) {
            // Positive when the landing point is above the ball.
            var height = target.position.y - player.BallPosition.y;
            onUpdatePosition(groundType, height);
        }
    }
    
    public void MovePositionObject (float move) {
        if (move == 0f) {
            return;
        }

        // Straight shots move the point itself and push it to the player. Curved shots change
        // power and let the player recompute the point.
        if (player.ShotCurveType.IsStraight()) {
            MoveDistance (move);
            Player.EstimatedLandingPoint = target.position;
            Player.UpdateShotAssist ();
        }
        else {
            ChangeAssistedShotPower (move);
            Player.UpdateEstimatedLandingPoint ();
        }

        this.AdjustHeight ();
    }
    
    void RotatePlayer (float angle) {
        var correction = 13f;
        // The input angle is scaled by 13 before it reaches the player.
        angle *= correction;
        player.RotateShotAngle (angle);
    }
    
    void ChangeAssistedShotPower (float degree) {
        var minPower = 0.25f;
        var weight = 0.1f;
        // For example, power 0.5 with input 2 gives 0.5 + 0.2 = 0.7, kept within [0.25, 1].
        var power = player.AssistedShotPower + degree * weight;
        Player.AssistedShotPower = Mathf.Clamp (power, minPower, 1.0f);
    }
    
    void MoveDistance (float move) {
        var maxRange = 10.0f;
        var minRange = 10.0f;
        var max = Player.MaxDistanceGolfClub.Distance;
        var diff = target.position - Player.BallPosition;
        diff.y = 0f;
        var dist = diff.magnitude;
        // Distance is measured on the horizontal plane. Shrinking stops at 10 units from the ball
        // and growing stops at the longest club's distance, but one step that starts inside a
        // limit can still cross it.
        if ((dist <= minRange && move < 0) || (dist >= max && move > 0)) {
            return;
        }
        
        // Each unit of input moves the point 10 units along the grid's forward axis.
        target.position += target.forward * move * maxRange;
    }
}

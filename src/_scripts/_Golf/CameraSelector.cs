/*
 * Chooses which child camera rig is shown and moves and turns this object around it. When Mode
 * changes to a new value, the setter drops onAnimationFinished listeners, zeroes local position
 * and rotation, activates a random child registered for that mode and raises onCameraChanged. The
 * address and shot handlers pick a mode from the club and the lie. The Play methods set a mode
 * first and only then give a clip to the newly active camera and subscribe their finish callback.
 * Each LateUpdate applies the Position target and then eases toward the LookAt target over
 * lookRotationDuration.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Collections.Generic;
using Solleren.Eagle.Network;

public class CameraSelector : MonoBehaviour {
	public enum CameraMode {
		None,
		CoursePath,
		Appearance,
		PlayerAddress,
		PlayerPutting,
		DriverShot,
		LongIronShot,
		ShortIronShot,
		PutterShot,
		BallChase,
		CupToBall,
		ReplayBattleResult,
		SingleResultCupCamera,
		SingleResultEagleCamera,
		SingleResultBirdieCamera,
		SingleResultParCamera,
		SingleResultBogeyCamera,
	}

	public enum PositionType {
		None,
		GolfBall,
		Tee,
		Cup,
		LandingPoint,
		PreviewPath,
		PlayerRoot = 100,
		PlayerChest,
	}

	/// <summary>
	/// Places the preview camera on the line from the ball to the estimated landing point, lifted
	/// by an arc whose height is a fraction of that line's length.
	/// </summary>
	public class CameraPositionCalculator {
		/// <summary>
		/// cameraPos is a percentage of the way from ball to landing point. Example for a
		/// non-putter club: distance 90 and cameraPos 50 give the midpoint plus 30 up, because the
		/// arc peaks at a third of the distance.
		/// </summary>
		public static Vector3 GetCurrentPositionFor(GolfPlayer player, float cameraPos) {
			cameraPos = Mathf.Clamp(cameraPos, 0.0f, 100.0f);

			Vector3 direction = player.EstimatedLandingPoint - player.BallPosition;
			float distance = direction.magnitude;

			float heightPower = GetHeightPower(cameraPos);
			if (player.CurrentClub.IsPutter()) {
				heightPower = GetHeightPowerForPutter(cameraPos);
			}
			Vector3 heightOffset = Vector3.up * distance * heightPower;
			return player.BallPosition + direction * cameraPos / 100.0f + heightOffset;
		}

		/// <summary>
		/// A parabola that is 0 at cameraPos 0 and 100 and reaches 1/3 at cameraPos 50.
		/// </summary>
		private static float GetHeightPower(float cameraPos) {
			return -(Mathf.Pow(2 * cameraPos / 100.0f - 1, 2) - 1) / 3;
		}

		/// <summary>
		/// Rises from 0 at the ball to 1/2 at the landing point, with 0.375 at cameraPos 50, so a
		/// putter preview ends high instead of coming back down.
		/// </summary>
		private static float GetHeightPowerForPutter(float cameraPos) {
			return -(Mathf.Pow(2 * cameraPos / 200.0f - 1, 2) - 1) / 2;
		}
	}

	/// <summary>
	/// Set by PlayResultAnimation, which copies its world pose onto this object when result
	/// playback starts.
	/// </summary>
	public Transform directTransform = null;
    [SerializeField]
    private float lookRotationDuration = 0.5f;

	/// <summary>
	/// Candidate camera objects for each mode. ChangeActiveCamera picks one of them at random, and
	/// Awake registers one child per mode.
	/// </summary>
	private Dictionary<CameraMode, List<GameObject>> cameras;

    public GolfPlayer Player {
        get; set;
	}

    public PositionType Position {
        get; private set;
	}

    public bool IsFollow {
        get; private set;
	}

    public PositionType LookAt {
        get; private set;
	}

    private CameraMode cameraMode;
    public CameraMode Mode {
        get { return cameraMode; }
        // Assigning the current mode does nothing: the camera is not re-rolled and listeners are
        // not cleared. After a real change, earlier subscribers are no longer called when the new
        // camera reports its animation finished.
        set {
            if (cameraMode == value) {
                return;
            }
            cameraMode = value;
            onAnimationFinished = null;
            ResetPosition();
            ResetRotation();
            ChangeActiveCamera();
            if (onCameraChanged != null) {
                onCameraChanged(cameraMode);
            }
        }
    }

    public AnimationClip CoursePathCameraAnimation;

    /// <summary>
    /// Passes the clip to the active camera by message with default options, so that camera needs a
    /// SetAnimationClip receiver.
    /// </summary>
    public AnimationClip CameraAnimation {
        set {
            ActiveCamera.SendMessage("SetAnimationClip", value);
        }
    }

	public GameObject ActiveCamera {
		get;
		private set;
	}

    public bool IsLookToShotAngle {
        get;
        private set;
    }

	void Awake() {
        // The first active child becomes the current camera so that ChangeActiveCamera has an
        // object to deactivate. First throws if no child is active.
        ActiveCamera = transform.Cast<Transform>().Where(tr => tr.gameObject.activeInHierarchy).First().gameObject;
		
        cameras = new Dictionary<CameraMode, List<GameObject>>();
		// Each mode needs a direct child with exactly this name, or AddCamera throws and Awake
		// stops.
		AddCamera(CameraMode.None, "NullCamera");
		AddCamera(CameraMode.CoursePath, "CoursePathCamera");
		AddCamera(CameraMode.Appearance, "Appearance");
		AddCamera(CameraMode.PlayerAddress, "PlayerAddressCamera");
        AddCamera(CameraMode.PlayerPutting, "PlayerPuttingCamera");
        AddCamera(CameraMode.DriverShot, "DriverShotCamera");
        AddCamera(CameraMode.LongIronShot, "LongIronShotCamera");
        AddCamera(CameraMode.ShortIronShot, "ShortIronShotCamera");
        AddCamera(CameraMode.PutterShot, "PutterShotCamera");
        AddCamera(CameraMode.BallChase, "BallChaseCamera");
        AddCamera(CameraMode.CupToBall, "CupToBallCamera");
        AddCamera(CameraMode.ReplayBattleResult, "ReplayBattleResultCamera");
		AddCamera(CameraMode.SingleResultCupCamera, "SingleResultCupCamera");
		AddCamera(CameraMode.SingleResultEagleCamera, "SingleResultEagleCamera");
		AddCamera(CameraMode.SingleResultBirdieCamera, "SingleResultBirdieCamera");
		AddCamera(CameraMode.SingleResultParCamera, "SingleResultParCamera");
		AddCamera(CameraMode.SingleResultBogeyCamera, "SingleResultBogeyCamera");
    }

    void LateUpdate() {
        UpdatePosition();
        // A non-follow Position is applied for one frame only and then cleared, so the camera
        // stays where it was placed.
        if (!IsFollow) {
            Position = PositionType.None;
        }

        UpdateRotation();
        // This runs after the look-at slerp, so the ball's shot rotation overrides it for the
        // frame.
        if (IsLookToShotAngle) {
            transform.rotation = Player.GolfBall.ShotRotation;
        }
	}

    void OnPlayerAddress() {
        // The putting framing is used on the green; any other lie uses the standard address
        // camera.
        if (Player.GolfBall.IsOnGreen()) {
            Mode = CameraMode.PlayerPutting;
        } else {
            Mode = CameraMode.PlayerAddress;
        }
    }

    void OnPlayerShot(ShotImpactType shotImpactType) {
        // Mode is set before ActiveCamera is used, because the setter swaps the active camera and
        // the clip must come from the new rig.
        if (Player.CurrentClub.IsPutter()) {
            Mode = CameraMode.PutterShot;

            // A putt from off the green uses a separate fairway clip on the same camera.
            string animationName = Player.GolfBall.IsOnGreen() ? "PutterShotCamera" : "PutterShotCamera_Fairway";
            CameraAnimation = ActiveCamera.animation.GetClip(animationName);
        } else {
            // Woods, long irons, and short irons or wedges map to three rigs. A club that matches
            // none of them keeps the previous mode and camera.
            if (Player.CurrentClub.IsWood()) {
                Mode = CameraMode.DriverShot;
            } else if (Player.CurrentClub.IsLongIron()) {
                Mode = CameraMode.LongIronShot;
            } else if (Player.CurrentClub.IsShortIron() || Player.CurrentClub.IsWedge()) {
                Mode = CameraMode.ShortIronShot;
            }

            GroundType groundType = Player.GolfBall.GroundType;
            ActiveCamera.GetComponent<ShotCameraParameter>().SetAnimation(groundType, shotImpactType);
        }
    }

    void OnImpactBall() {
        // Cameras without an OnImpactBall handler ignore the message.
        ActiveCamera.SendMessage("OnImpactBall", SendMessageOptions.DontRequireReceiver);
    }

    public event Action<CameraMode> onCameraChanged;
    public event Action onAnimationFinished;
    /// <summary>
    /// Invokes whatever callbacks the Play methods subscribed since the mode last changed.
    /// </summary>
    void OnAnimationFinished() {
        if (onAnimationFinished != null) {
            onAnimationFinished();
        }
    }

    /// <summary>
    /// A one-shot placement: LateUpdate moves to the target once and then clears Position.
    /// </summary>
    void SetPosition(PositionType type) {
        Position = type;
        IsFollow = false;
    }

    /// <summary>
    /// Position stays set, so LateUpdate tracks the target every frame until StopFollow or a mode
    /// change.
    /// </summary>
    void SetFollow(PositionType type) {
        Position = type;
        IsFollow = true;
    }

    public void StopFollow() {
        Position = PositionType.None;
        IsFollow = false;
    }

    void SetShotAngle(bool enable) {
        IsLookToShotAngle = enable;
    }

    private float lookRotationTime;
	private Quaternion lookRotationFrom;
	private Quaternion lookRotationTo;
    /// <summary>
    /// Starts a timed turn from the current local rotation toward the target as seen from the
    /// current world position. The end rotation is computed once here, so a target that moves later
    /// is not followed.
    /// </summary>
    void SetLookAt(PositionType type) {
        LookAt = type;
        // Turning toward a target cancels the shot-angle override.
        IsLookToShotAngle = false;
        lookRotationTime = 0.0f;
        lookRotationFrom = transform.localRotation;
        switch (LookAt) {
            case PositionType.None:
                break;
            case PositionType.GolfBall:
                lookRotationTo = Quaternion.LookRotation(Player.BallPosition - transform.position);
                break;
            case PositionType.Tee:
                // The tee is treated as the world origin, both here and in UpdatePosition.
                lookRotationTo = Quaternion.LookRotation(Vector3.zero - transform.position);
                break;
            case PositionType.Cup:
                lookRotationTo = Quaternion.LookRotation(Player.GolfBall.CupPosition - transform.position);
                break;
			case PositionType.PlayerRoot:
				lookRotationTo = Quaternion.LookRotation(Player.Model.RootNode.position - transform.position);
				break;
			case PositionType.PlayerChest:
				lookRotationTo = Quaternion.LookRotation(Player.Model.ChestNode.position - transform.position);
				break;
			case PositionType.LandingPoint:
                lookRotationTo = Quaternion.LookRotation(Player.EstimatedLandingPoint - transform.position);
                break;
            // PreviewPath and None leave lookRotationTo at its previous value.
            case PositionType.PreviewPath:
                break;
            default:
                throw new ArgumentException("Camera LookAt Type:" + LookAt + " is not implemented.");
        }
    }

    public float cameraPos;
    public bool IsShottableCamera() {
        // True only in the address or putting modes when cameraPos is at most 1, meaning the
        // preview sits at the ball end of its 0 to 100 range.
        return (Mode == CameraMode.PlayerAddress || Mode == CameraMode.PlayerPutting) && cameraPos <= 1.0f;
    }

    public void OnBallTouchGround(BallBehaviour ball, Collision coll, bool firstTouch) {
        ActiveCamera.GetComponent<CameraParameter>().OnBallTouchGround(ball, coll, firstTouch);
    }

    public void OnBallEnterHazard() {
        // Following stops, so the camera holds its place instead of tracking the ball.
        StopFollow();
    }

    public void OnPinch(float dist, float increase) {
        ActiveCamera.GetComponent<CameraParameter>().OnPinch(dist, increase);
    }

	private void AddCamera( CameraMode mode, string cameraObjectName ) {
		// FindChild searches direct children only, by exact name.
		Transform camerasTransform = transform.FindChild( cameraObjectName );
		if( !camerasTransform ) {
			throw new ArgumentException( "Camera not found [" + cameraObjectName + "]" );
		}
		// Registering a mode again adds another candidate instead of replacing the existing one.
		if( !cameras.ContainsKey( mode ) ) {
			cameras[mode] = new List<GameObject>();
		}
		cameras[mode].Add( camerasTransform.gameObject );
	}

	private void ChangeActiveCamera() {
		// The integer Range excludes its upper bound, so idx runs from 0 to Count-1, and a single
		// candidate always gives 0.
		int idx = UnityEngine.Random.Range( 0, cameras[cameraMode].Count );
		GameObject activeCamera = cameras[cameraMode][idx];
		// The old camera is hidden before the new one is shown, so if both are the same object it
		// ends up active.
		ActiveCamera.SetActive( false );
		ActiveCamera = activeCamera;
		ActiveCamera.SetActive( true );
		// The rig receives the current Player; rigs without a handler ignore the message.
		ActiveCamera.SendMessage( "OnChangeActiveCamera", Player, SendMessageOptions.DontRequireReceiver );
	}

    private void UpdatePosition() {
        // Position values not listed in this switch throw. None leaves the transform where it is.
        switch (Position) {
            case PositionType.None:
                break;
            case PositionType.GolfBall:
                transform.position = Player.BallPosition;
                break;
            case PositionType.Tee:
                transform.position = Vector3.zero;
                break;
            case PositionType.Cup:
                transform.position = Player.GolfBall.CupPosition;
                break;
			case PositionType.PlayerRoot:
				transform.position = Player.Model.RootNode.position;
				break;
			case PositionType.PlayerChest:
				transform.position = Player.Model.ChestNode.position;
				break;
			case PositionType.LandingPoint:
                transform.position = Player.EstimatedLandingPoint;
                break;
            case PositionType.PreviewPath:
                transform.position = CameraPositionCalculator.GetCurrentPositionFor(Player, cameraPos);
                break;
            default:
                throw new ArgumentException("Camera Position Type:" + Position + " is not implemented.");
        }
    }

    private void UpdateRotation() {
        // No turn is in progress.
        if (LookAt == PositionType.None) {
            return;
        }
        
        lookRotationTime += Time.deltaTime;
        // On the last step the time is clamped and LookAt is cleared, so that frame lands exactly
        // on the target and later frames skip the turn. Example: a duration of 0.5 with 0.1-second
        // frames gives ratios 0.2, 0.4 and so on up to 1.0 over five frames.
        if (lookRotationTime >= lookRotationDuration) {
            lookRotationTime = lookRotationDuration;
            LookAt = PositionType.None;
        }

        // A zero duration goes straight to the target instead of dividing by zero.
        float ratio = (lookRotationDuration > 0.0f) ? lookRotationTime / lookRotationDuration : 1.0f;

        transform.localRotation = Quaternion.Slerp(lookRotationFrom, lookRotationTo, ratio);
    }

    private void ResetPosition() {
        Position = PositionType.None;
        transform.localPosition = Vector3.zero;
        IsFollow = false;
    }

    private void ResetRotation() {
        LookAt = PositionType.None;
        transform.localRotation = Quaternion.identity;
        IsLookToShotAngle = false;
        lookRotationFrom = lookRotationTo = Quaternion.identity;
    }

    public void PlayAppearanceAnimation(Action onFinish) {
        Mode = CameraMode.Appearance;

        // Clip names run from StartCamera01 upward. With 3 clips, idx is 1 to 3, giving
        // StartCamera01 to StartCamera03.
        int total = ActiveCamera.animation.GetClipCount() + 1;
        int idx = UnityEngine.Random.Range(1, total);
        string animationName = string.Format("StartCamera{0:D2}", idx);
        CameraAnimation = ActiveCamera.animation.GetClip(animationName);

        // The callback is subscribed after Mode is set, because changing Mode clears
        // onAnimationFinished.
        onAnimationFinished += onFinish;
    }

    public void PlayCupInAnimation(Action onFinish) {
        Mode = CameraMode.SingleResultCupCamera;
		CameraAnimation = ActiveCamera.animation.GetClip("SR_CupCamera");
        onAnimationFinished += onFinish;
    }

    /// <summary>
    /// score is strokes relative to par: -2 or lower picks eagle, -1 birdie, 0 par, and anything
    /// above 0 bogey.
    /// </summary>
    public void PlayResultAnimation(int score, Transform target, Action onFinish, Action playResultPlayerAnimation) {
        // target に入るのは ResultDirect のみだが、Result アニメーション再生が終了すると、 CameraSelector は
        // 非アクティブになり、マジック値が入らなくなる。その対策のためマジック値を保持しておく。

        directTransform = target.transform;

        string animationName = string.Empty;
        if (score <= -2) {
            Mode = CameraMode.SingleResultEagleCamera;
            animationName = GetRandomAnimationName("SR_EagleCamera", (GENDER)Player.CharacterInfo.Gender);
        } else if (score == -1) {
            Mode = CameraMode.SingleResultBirdieCamera;
            animationName = GetRandomAnimationName("SR_BirdieCamera", (GENDER)Player.CharacterInfo.Gender);
        } else if (score == 0) {
            Mode = CameraMode.SingleResultParCamera;
            animationName = GetRandomAnimationName("SR_ParCamera", (GENDER)Player.CharacterInfo.Gender);
        } else {
            Mode = CameraMode.SingleResultBogeyCamera;
            animationName = GetRandomAnimationName("SR_BogeyCamera", (GENDER)Player.CharacterInfo.Gender);
        }

        // This is placed after the Mode change, because the setter zeroes local position and
        // rotation.
        transform.position = directTransform.position;
        transform.rotation = directTransform.rotation;

        onAnimationFinished += onFinish;
        // The player animation starts before the camera clip is handed over.
        playResultPlayerAnimation.Invoke();

        CameraAnimation = ActiveCamera.animation.GetClip(animationName);
    }

    /// <summary>
    /// Picks an index from the first half of the clip count and builds a name of the form
    /// prefix_NN_M or prefix_NN_F. With 6 clips, idx is 1 to 3, for example SR_BirdieCamera_02_F.
    /// </summary>
    private string GetRandomAnimationName(string animationName, GENDER gender) {
        int total = ActiveCamera.animation.GetClipCount();
        int idx = UnityEngine.Random.Range(1, total / 2 + 1);
        // Any gender other than MALE uses the F suffix.
        string genderLabel = (gender == GENDER.MALE) ? "M" : "F";
        string randomAnimationName = string.Format("{0}_{1:D2}_{2}", animationName, idx, genderLabel);
        return randomAnimationName;
    }

    public void SetReplayBattleResultMode(bool isDraw, Vector3 pos) {
        Mode = CameraMode.ReplayBattleResult;
        transform.position = pos;

        // A draw plays ResultCamera02 and any other result plays ResultCamera01. Both are played
        // directly by name rather than through SetAnimationClip.
        string key = isDraw ? "ResultCamera02" : "ResultCamera01";
        ActiveCamera.animation.Play(key);
    }

    public bool PlayCoursePathAnimation(Action onFinished) {
        // Without an assigned clip, the mode is left unchanged and the caller's callback is not
        // subscribed.
        if (!CoursePathCameraAnimation) {
            return false;
        }

        Mode = CameraMode.CoursePath;
        CameraAnimation = CoursePathCameraAnimation;
        onAnimationFinished += onFinished;
        return true;
    }
}

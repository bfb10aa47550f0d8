/*
 * Drives a physics golf ball from the shot impulse until it comes to rest, and reports what
 * happens through events. Each FixedUpdate first sweeps a ray from the last position to the
 * current one. The sweep catches triggers the ball passed through and pulls the ball back out of
 * solid geometry it moved into. While a shot is active, the step then applies wind and spin forces
 * in the air, pulls the ball toward the cup, and checks whether the shot has finished. Collision
 * callbacks read GroundType from ground-layer colliders and change Rigidbody drag per surface so
 * the ball slows and sleeps. previousPosition is shared by the sweep, the curve force and the
 * ground-snapping helpers, and is reset whenever the ball is moved directly.
 */
using UnityEngine;
using System;

public class BallBehaviour : MonoBehaviour
{
  /// <summary>
  /// The bool argument is true only on the first ground contact after Shoot, because ResetParam
  /// clears IsTouchGround.
  /// </summary>
  public event Action<BallBehaviour, Collision, bool> onTouchGround;
  public event Action onEnterHazard;
  public event Action onEnterWater;
  public event Action onEnterLeaf;
  public event Action onEnterWaterFall;
  public event Action onEnterWaterSphere;
  public event Action onEffectMizukiriSkill;
  public event Action<BallBehaviour> onShotFinished;

  /// <summary>
  /// Below this height FixedUpdate marks the ball as out of bounds and ends any active shot.
  /// </summary>
  private const float FALLTHROUGH_Y = -300;

  [SerializeField] float defaultDrag;
  [SerializeField] float defaultAngularDrag;
  [SerializeField] float sleepVelocity;
  [SerializeField] float sleepAngularVelocity;

  [SerializeField] float groundDrag;
  [SerializeField] float groundAngularDrag;
  [SerializeField] float groundDragOnGreen;
  [SerializeField] float groundAngularDragOnGreen;

  [SerializeField] float waterDrag;
  [SerializeField] float waterAngularDrag;

  [SerializeField] float enterGreenDrag;
  [SerializeField] float enterGreenAngularDrag;

  /// <summary>
  /// Below this speed, ground contact switches to the force-sleep drag pair so the ball stops
  /// instead of creeping; UpdateGroundDrag compares it squared.
  /// </summary>
  [SerializeField] float forceSleepVelocity;
  [SerializeField] float forceSleepVelocityOnGreen;
  [SerializeField] float forceSleepDrag;
  [SerializeField] float forceSleepAngularDrag;
  [SerializeField] float forceSleepDragOnGreen;
  [SerializeField] float forceSleepAngularDragOnGreen;

  /// <summary>
  /// Extra push along the ground normal on bounce-type ground, scaled by impact speed and applied
  /// only on the first bounceGroundEffectCount bounces of a shot.
  /// </summary>
  [SerializeField] float bounceGroundEffectForce;
  [SerializeField] int bounceGroundEffectCount;

  /// <summary>
  /// Lets UpdateShotExcution react only on the step the rigidbody falls asleep, not on every
  /// sleeping step.
  /// </summary>
  private bool isSleepingInPrevUpdate;
  /// <summary>
  /// Rigidbody position at the end of the last FixedUpdate; the sweep and the in-air curve
  /// direction are measured from it.
  /// </summary>
  private Vector3 previousPosition;
  private float minimumExtent;
  /// <summary>
  /// Ninety percent of the radius. With radius 0.2 this is 0.18, so a tunnelling ball is placed
  /// 0.18 back from the hit point along its path.
  /// </summary>
  private float partialExtent;
  /// <summary>
  /// Ground type captured when the last non-penalty shot finished. ResetParam does not clear it, so
  /// it carries across shots until the next non-penalty finish.
  /// </summary>
  private GroundType fixedGroundType;

  private int groundLayer;
  private int waterLayer;
  private int obstacleLayer;
  private int ghostLayer;

  /// <summary>
  /// Counts ground collisions during the active shot; ResetParam sets it back to zero.
  /// </summary>
  private int bounceCount;

  private readonly float maxAngularVelocity = 10000f;
  private readonly float extentSkinWidth = .1f;
  /// <summary>
  /// Scales spin and CurveParam into lift and sideways acceleration in UpdateInAir.
  /// </summary>
  private readonly float angularVelocityForceRatio = 0.001f;

  /// <summary>
  /// A bunker landing harder than this switches to force-sleep drag at once.
  /// </summary>
  private readonly float bunkerForceSleepImpact = 10f;

  /// <summary>
  /// Each skip already used lowers the vertical speed the water-skip skill gives by this amount.
  /// </summary>
  private readonly float mizukiriEffectAttenuation = 0.5f;

  private void Awake()
  {
    rigidbody.maxAngularVelocity = maxAngularVelocity;
    rigidbody.sleepVelocity = sleepVelocity;
    rigidbody.sleepAngularVelocity = sleepAngularVelocity;
    // The collider must be a SphereCollider. Its radius sets the extents, the ray start height and
    // the offset from the ground.
    BallRadius = (collider as SphereCollider).radius;
    previousPosition = rigidbody.position;
    minimumExtent = BallRadius;
    partialExtent = minimumExtent * (1f - extentSkinWidth);

    groundLayer = LayerMask.NameToLayer("Ground");
    waterLayer = LayerMask.NameToLayer("Water");
    obstacleLayer = LayerMask.NameToLayer("Obstacle");
    ghostLayer = LayerMask.NameToLayer("GolfBallGhost");

    ResetParam();
    AdjustToGround();

    GroundType = GroundType.Tee;
    // Stays kinematic so the ball holds its place on the tee until Shoot enables physics.
    rigidbody.isKinematic = true;
  }

  private void FixedUpdate()
  {
    // The sweep runs before the shot logic, so water or a hazard found this step is acted on in
    // the same step.
    FixCollisionThrough();
    UpdateShotExcution();

    if (rigidbody.transform.position.y < FALLTHROUGH_Y) {
      FellThrough = true;
      GroundType = GroundType.OutOfBound;
      rigidbody.Sleep();
      if (IsShotActive) {
        FinishShot();
        rigidbody.isKinematic = true;
      }
    }

    // Recorded last so the next sweep covers exactly the movement made by the physics step in
    // between.
    previousPosition = rigidbody.position;
    isSleepingInPrevUpdate = rigidbody.IsSleeping();
  }

  private void OnCollisionEnter(Collision coll)
  {
    // 床との接触以外は無視する
    if (!IsGroundCollider(coll.collider)) {
      return;
    }

    // GroundType is updated even when no shot is active, so it follows whatever ground the ball
    // settles on.
    GroundType = GolfCourse.GetColliderGroundType(coll.collider);
    UpdateCollisionEnterImpact(coll);

    if (IsShotActive) {
      bounceCount++;
      EffectBounceGround(coll);
      // Putt sets IsTouchGround before any contact, so putts never report a first contact.
      var firstContact = !IsTouchGround;
      IsTouchGround = true;
      if (onTouchGround != null) {
        onTouchGround(this, coll, firstContact);
      }
    }

    SetDragOnCollisionEnter();
  }

  private void UpdateCollisionEnterImpact(Collision coll)
  {
    CollisionEnterImpact = .0f;

    if (coll.contacts.Length > 0) {
      Vector3 vel = coll.relativeVelocity;
      Vector3 normal = coll.contacts[0].normal;
      // Magnitude times the cosine of the angle equals the dot product of the relative velocity
      // with the first contact normal. For example, speed 10 at cosine 0.8 gives 8. The value
      // stays 0 when no contacts are reported.
      CollisionEnterImpact = vel.magnitude * Vector3.Dot(vel.normalized, normal);
    }
  }

  private void EffectBounceGround(Collision coll)
  {
    // bounceCount is incremented before this call, so a count limit of 2 allows the effect on
    // bounces 1 and 2 only.
    if (!GroundTypeHelper.IsBounceGround(GroundType) || bounceCount > bounceGroundEffectCount) {
      return;
    }

    if (coll.contacts.Length > 0) {
      Vector3 groundNormal = coll.contacts[0].normal;
      float forceMagnitude = coll.relativeVelocity.magnitude * bounceGroundEffectForce;
      // ForceMode.Force is applied once here, so the push lasts a single physics step.
      rigidbody.AddForce(forceMagnitude * groundNormal, ForceMode.Force);
    }
  }

  private void SetDragOnCollisionEnter()
  {
    // A hard bunker landing gets force-sleep drag so the ball stops where it lands. A green or
    // collar landing gets entry drag. Other surfaces keep their current drag until OnCollisionStay
    // sets it.
    if (IsOnBunker() && CollisionEnterImpact > bunkerForceSleepImpact) {
      rigidbody.drag = forceSleepDrag;
      rigidbody.angularDrag = forceSleepAngularDrag;
    } else if (IsOnGreen() || IsOnCollar()) {
      rigidbody.drag = enterGreenDrag;
      rigidbody.angularDrag = enterGreenAngularDrag;
    }
  }

  private void OnCollisionStay(Collision coll)
  {
    // Skips this while kinematic, so a ball resting between shots keeps its GroundType and drag.
    if (rigidbody.isKinematic) {
      return;
    }

    // 床との接触以外は無視する
    if (!IsGroundCollider(coll.collider)) {
      return;
    }

    GroundType = GolfCourse.GetColliderGroundType(coll.collider);

    // In the cup, touching the wall or still being above the cup's height gives a small push
    // toward the centre instead of the usual ground drag.
    if (IsCupIn() && IsCupEdgeCollide(coll)) {
      KickToCupIn();
    } else {
      SetDragOnCollisionStay();
    }
  }

  private void SetDragOnCollisionStay()
  {
    if (IsOnGreen()) {
      UpdateGroundDrag(groundDragOnGreen, groundAngularDragOnGreen, forceSleepDragOnGreen, forceSleepAngularDragOnGreen, forceSleepVelocityOnGreen);
    } else {
      UpdateGroundDrag(groundDrag, groundAngularDrag, forceSleepDrag, forceSleepAngularDrag, forceSleepVelocity);
    }
  }

  private void UpdateGroundDrag(float drag, float angularDrag, float dragSleep, float angularDragSleep, float thresholdVelocity)
  {
    // Compared squared to avoid a square root. For example, a threshold of 0.5 becomes 0.25, and a
    // speed of 0.4 (0.16 squared) selects the sleep drag.
    float thresholdVelocitySqr = thresholdVelocity * thresholdVelocity;

    if (rigidbody.velocity.sqrMagnitude < thresholdVelocitySqr) {
      rigidbody.drag = dragSleep;
      rigidbody.angularDrag = angularDragSleep;
    } else {
      rigidbody.drag = drag;
      rigidbody.angularDrag = angularDrag;
    }
  }

  private void OnCollisionExit(Collision coll)
  {
    // Leaving a green collider leaves the drag as it is. Leaving any other collider, ground or
    // not, restores the default drag.
    if (GolfCourse.IsGreenCollider(coll.collider)) {
      return;
    }

    rigidbody.drag = defaultDrag;
    rigidbody.angularDrag = defaultAngularDrag;
  }

  // ゴルフボールの球体のColliderがTrigger判定になっているのでRaycastで判定する
  // スキル効果で能力が水切りの場合、trueを返す(処理中断の必要があるのでUpdateShotExcutionにてreturnするため)
  private bool TriggerEnterCollider(RaycastHit hitInfo)
  {
    // 床外の幽霊ボールは何にも当たっていない
    if (IsGhost) {
      return false;
    }

    var collider = hitInfo.collider;

    // 共有床の水あるいは水ハザードに入った
    if (GolfCourse.IsWaterCollider(collider) || GolfCourse.IsWaterHazardCollider(collider)) {

      // This fires before the skill check, so it also fires when the ball skips off the water.
      if (onEnterWater != null) {
        onEnterWater();
      }

      // When the ball skips, water drag and the hazard flag are not applied, and the true result
      // stops the sweep from handling more hits this step.
      if (EffectMizukiriSkill(hitInfo)) {
        return true;
      }

      rigidbody.drag = waterDrag;
      rigidbody.angularDrag = waterAngularDrag;

      // 水ハザードは接触時にペナルティを追加する
      if (GolfCourse.IsWaterHazardCollider(collider)) {
        IsWaterHazard = true;
        if (onEnterHazard != null) {
          onEnterHazard();
        }
      }
    } else {
      // Non-water triggers apply their friction first, then raise events that depend on the
      // collider kind.
      AddFrictionForce(hitInfo);

      if (onEnterLeaf != null && GolfCourse.IsLeafCollider(collider)) {
        onEnterLeaf();
      }

      if (onEnterWaterFall != null && GolfCourse.IsWaterFallCollider(collider)) {
        onEnterWaterFall();
      }

      if (onEnterWaterSphere != null && GolfCourse.IsWaterSphereCollider(collider)) {
        onEnterWaterSphere();
      }
    }

    return false;
  }

  private bool EffectMizukiriSkill(RaycastHit hitInfo)
  {
    var player = GolfEngine.Player;
    var skillSet = player.GetSkillSet(SkillKind.MizukiriShot);

    if (skillSet == null) {
      return false;
    }

    var skillCountRemain = player.SkillCountRemain;

    if (skillCountRemain <= 0) {
      return false;
    }

    // Places the ball at the water entry point and matches previousPosition, so the next sweep
    // starts from the surface and does not hit the same water again.
    rigidbody.position = hitInfo.point; // 入った座標へ移動
    previousPosition = rigidbody.position;

    var maxSkillCount = (int) skillSet.parameter1;
    var initForceY = skillSet.GetParam2AsFloat();
    // With parameter1 = 3 and 1 use left, attenuation is (3 - 1) * 0.5 = 1, so the ball leaves
    // upward at initForceY - 1. Horizontal velocity is kept.
    var attenuation = (maxSkillCount - skillCountRemain) * mizukiriEffectAttenuation;

    var velocity = rigidbody.velocity;
    velocity.y = initForceY - attenuation;
    rigidbody.velocity = velocity;

    if (onEffectMizukiriSkill != null) {
      onEffectMizukiriSkill();
    }

    return true;
  }

  // 摩擦力を加える
  private void AddFrictionForce(RaycastHit hitInfo)
  {
    // The first matching component wins, checked in the order obstacle, waterfall, water sphere. A
    // collider with none of these gets no force.
    var obstacleParam = hitInfo.collider.GetComponent<ObstacleParam>();
    if (obstacleParam != null) {
      AddObstacleFrictionForce(hitInfo, obstacleParam);
      return;
    }

    var waterfallParam = hitInfo.collider.GetComponent<WaterfallParam>();
    if (waterfallParam != null) {
      AddWaterFallFrictionForce(hitInfo, waterfallParam);
      return;
    }
    
    var waterSphereParam = hitInfo.collider.GetComponent<WaterSphereParam>();
    if (waterSphereParam != null) {
      AddWaterSphereFrictionForce(hitInfo, waterSphereParam);
      return;
    }
  }

  private void AddObstacleFrictionForce(RaycastHit hitInfo, ObstacleParam param)
  {
    var reverseVelocity = -rigidbody.velocity;
    // The dot product scales the force by how directly the reversed velocity lines up with the
    // surface normal. For example, reverse velocity (0,0,10), normal (0,0,1) and friction 0.5 give
    // a force of (0,0,5).
    var dot = Vector3.Dot(reverseVelocity.normalized, hitInfo.normal);
    var frictionForce = reverseVelocity * dot * param.Friction;
    rigidbody.AddForce(frictionForce);
  }

  private void AddWaterFallFrictionForce(RaycastHit hitInfo, WaterfallParam waterfallParam)
  {
    var reverseVelocity = -rigidbody.velocity;
    var dot = Vector3.Dot(reverseVelocity.normalized, hitInfo.normal);
    var frictionForce = reverseVelocity * dot * waterfallParam.Friction;
    // Adds a constant downward push on top of the friction.
    var downForce = Vector3.down * waterfallParam.DownForce;
    var force = frictionForce + downForce;

    rigidbody.AddForce(force);
  }

  private void AddWaterSphereFrictionForce(RaycastHit hitInfo, WaterSphereParam waterSphereParam)
  {
    var reverseVelocity = -rigidbody.velocity;
    var dot = Vector3.Dot(reverseVelocity.normalized, hitInfo.normal);
    var frictionForce = reverseVelocity * dot * waterSphereParam.Friction;

    rigidbody.AddForce(frictionForce);
  }

  private bool IsGroundCollider(Collider collider)
  {
    return collider.gameObject.layer == groundLayer;
  }

  public bool IsOnBunker()
  {
    return GroundTypeHelper.IsBunkerGround(GroundType);
  }

  public bool IsOnCollar()
  {
    return GroundType == GroundType.Collar;
  }

  public bool IsOnGreen()
  {
    return GroundType == GroundType.Green;
  }

  public bool IsCupIn()
  {
    return GroundType == GroundType.Cup;
  }
  
  public bool IsOnOutOfBound()
  {
    // Falling below the course counts as out of bounds whatever GroundType says.
    return FellThrough || GroundTypeHelper.IsOutObBoundGround(GroundType);
  }
  
  public bool IsOnTee()
  {
    return GroundType == GroundType.Tee;
  }

  public float CurveParam { get; set; }

  public float ShotAngle { get; set; }

  public Quaternion ShotRotation {
    get {
      // Yaw by ShotAngle degrees around world up; UpdateInAir uses it to measure spin in the
      // shot's frame.
      return Quaternion.AngleAxis(ShotAngle, Vector3.up);
    }
  }

  public bool IsShotActive { get; set; }

  public bool IsTouchGround { get; set; }

  public bool IsWaterHazard { get; set; }

  // 床外とOBゾーンへの着弾
  public bool IsPenalty {
    get {
      return IsOnOutOfBound() || IsWaterHazard;
    }
  }

  public bool WindForceEnable { get; set; }

  public Vector3 WindForce { get; set; }

  public Vector3 CupPosition { get; set; }

  public float BallRadius { get; private set; }

  public Vector3 ShotPosition { get; private set; }

  public GroundType GroundType { get; set; }

  public GroundType FixedGroundType {
    get {
      // Falls back to the live GroundType until a non-penalty shot has finished.
      return fixedGroundType != GroundType.None ? fixedGroundType : GroundType;
    }
  }

  public float CollisionEnterImpact { get; private set; }

  public bool IsGhost {
    get {
      return gameObject.layer == ghostLayer;
    }
  }

  public bool ForceCupInMode { get; set; }

  public bool FellThrough { get; set; }

  public BallBehaviour CreateGhost(float renderTime)
  {
    // Builds an invisible copy on the ghost layer. TriggerEnterCollider ignores triggers for it,
    // so its trail shows a flight without water or skill effects.
    var obj = Instantiate(Resources.Load("GolfCourseObjects/GolfBall")) as GameObject;
    obj.name = "GolfBallGhost";
    obj.layer = ghostLayer;
    obj.GetComponent<CircleShadow>().enabled = false;
    obj.GetComponent<MeshRenderer>().enabled = false;
    obj.GetComponent<GolfBallEffect>().enabled = false;
    var trailRenderer = obj.AddComponent<GhostBallTrailRenderer>();

    var b = obj.GetComponent<BallBehaviour>();
    // Instantiate has already run the copy's Awake, so the values copied here replace the tee
    // state that Awake set.
    b.transform.position = transform.position;
    b.ShotAngle = ShotAngle;
    b.CupPosition = CupPosition;
    b.GroundType = GroundType;
    b.onTouchGround += trailRenderer.OnBallTouchGround;

    var tr = b.GetComponent<TrailRenderer>();
    tr.enabled = true;
    tr.time = renderTime;

    return b;
  }

  public float ShotDistance
  {
    get {
      // Horizontal distance only; a start of (0,5,0) and a ball at (3,0,4) give 5.
      return new Vector3(transform.position.x - ShotPosition.x, 0, transform.position.z - ShotPosition.z).magnitude;
    }
  }

  public float RemainDistance
  {
    get {
      return new Vector3(CupPosition.x - transform.position.x, 0f, CupPosition.z - transform.position.z).magnitude;
    }
  }

  public Quaternion GroundTilt
  {
    get {
      // Turns the slope rotation into the shot's frame by undoing the ShotAngle yaw.
      return Quaternion.AngleAxis(-ShotAngle, Vector3.up) * GetGroundTilt();
    }
  }

  public void ResetParam()
  {
    IsShotActive = false;
    IsTouchGround = false;
    IsWaterHazard = false;
    ForceCupInMode = false;
    FellThrough = false;
    bounceCount = 0;

    // Velocities can only be written on a non-kinematic body, which is why Shoot clears
    // isKinematic before calling this.
    if (!rigidbody.isKinematic) {
      rigidbody.drag = defaultDrag;
      rigidbody.angularDrag = defaultAngularDrag;
      rigidbody.velocity = Vector3.zero;
      rigidbody.angularVelocity = Vector3.zero;
    }
  }

  public void RevertShotPosition()
  {
    SetShotPosition(ShotPosition);
  }

  public void SetShotPosition(Vector3 position)
  {
    // Resets flags first, snaps to the ground, records the snapped point as ShotPosition, freezes
    // the ball, then reads the ground. The hazard flag was just cleared, so the result comes from
    // the downward ray.
    ResetParam();
    AdjustToGround(position);
    ShotPosition = transform.position;
    rigidbody.isKinematic = true;

    UpdateGroundType();
  }

  public void StopBallOnGround(Vector3 position)
  {
    AdjustToGround(position);
    rigidbody.velocity = Vector3.zero;
    rigidbody.angularVelocity = Vector3.zero;
    rigidbody.Sleep();
  }

  public void Shoot(Vector3 direction, float magnitude, Vector3 torque)
  {
    rigidbody.isKinematic = false;
    ResetParam();
    AdjustToGround();
    ShotPosition = transform.position;
    IsShotActive = true;

    // Impulse mode makes the force an instant change of momentum, so heavier balls leave slower.
    Vector3 force = direction * magnitude;
    rigidbody.AddForce(force, ForceMode.Impulse);
    rigidbody.AddTorque(torque, ForceMode.Impulse);
  }

  //パットは地面に触れるのを待たずに即転がる
  public void Putt(Vector3 direction, float magnitude, Vector3 torque)
  {
    Shoot(direction, magnitude, torque);
    IsTouchGround = true;
  }

  // ゴルフ球が現在位置している所の地形の傾斜を求める(回転だけ使用可能)
  public Quaternion GetGroundTilt()
  {
    var rot = Quaternion.identity;

    RaycastHit hitInfo;
    if (RaycastDownToGround(out hitInfo, transform.position)) {
      // Tilt that turns world up onto the ground normal below the ball; identity when no ground is
      // found.
      rot = Quaternion.FromToRotation(Vector3.up, hitInfo.normal);
    }

    return rot;
  }

  // X,Z座標から落下地点の着弾予定地を算出する(GroundType.Noneが返る場合あり)
  public GroundType CalcGroundType()
  {
    RaycastHit hitInfo;
    if (RaycastDownToGround(out hitInfo, transform.position)) {
      return GolfCourse.GetColliderGroundType(hitInfo.collider);
    } else {
      // 何故か地面が存在しない
      return GroundType.None;
    }
  }

  private void UpdateGroundType()
  {
    // A water hazard overrides the ray result. A ray result of None keeps the previous type.
    if (IsWaterHazard) {
      GroundType = GroundType.WaterHazard;
      return;
    }

    var groundType = CalcGroundType();
    if (groundType != GroundType.None) {
      GroundType = groundType;
    }
  }

  // raycastHitを一番近い順に並び変える
  private void OrderByDistance(ref RaycastHit[] hits)
  {
    System.Array.Sort(
      hits,
      (r1, r2) => r1.distance.CompareTo(r2.distance)
    );
  }

  private bool RaycastToGround(out RaycastHit hitInfo, Vector3 point, Vector3 dir, float distance)
  {
    // Looks only at ground and obstacle layers. Hits are taken nearest first, and the first
    // non-trigger one wins, so trigger volumes are looked through.
    LayerMask raycastLayerMask = (1 << groundLayer) | (1 << obstacleLayer);
    RaycastHit[] hits = Physics.RaycastAll(point, dir, distance, raycastLayerMask);
    OrderByDistance(ref hits);
    foreach (var hit in hits) {
      if (!hit.collider.isTrigger) {
        hitInfo = hit;
        return true;
      }
    }

    hitInfo = new RaycastHit();
    return false;
  }

  private bool RaycastDownToGround(out RaycastHit hitInfo, Vector3 point)
  {
    {
      // The ray starts one radius above the point so a ball sunk slightly into the ground still
      // finds the surface above its centre.
      point.y += BallRadius;
      return RaycastToGround(out hitInfo, point, Vector3.down, float.MaxValue);
    }
  }

  private void AdjustToGround(Vector3 position)
  {
    RaycastHit hitInfo;
    if (RaycastDownToGround(out hitInfo, position)) {
      position = hitInfo.point;
      // Centres the ball one radius plus 0.001 along the normal so it rests just off the surface.
      // Without a hit the position stays as given.
      position += hitInfo.normal * (BallRadius + 1e-3f);
    }
    transform.position = position;
    previousPosition = transform.position;
  }

  private void AdjustToGround()
  {
    AdjustToGround(transform.position);
  }

  private void UpdateInAir()
  {
    Vector3 force = WindForce;

    // Spin about the shot's sideways axis becomes vertical acceleration. An x spin of -5000 in the
    // shot frame gives +5 upward.
    float y = -(Quaternion.Inverse(ShotRotation) * rigidbody.angularVelocity).x * angularVelocityForceRatio;
    force.y += y;

    Vector3 direction = (rigidbody.position - previousPosition);
    direction.y = 0f;
    if (direction.sqrMagnitude > 0f) {
      direction.Normalize();
      // Cross of up and the horizontal travel direction points to the right of the path. A yaw
      // spin of 2000 plus a CurveParam of 0 pushes 2 to the right.
      Vector3 rightVector = Vector3.Cross(Vector3.up, direction);
      float magnitude = (rigidbody.angularVelocity.y + CurveParam) * angularVelocityForceRatio;
      force += rightVector * magnitude;
    }
    // Acceleration mode ignores mass, so wind and spin bend the path the same for any ball mass.
    rigidbody.AddForce(force, ForceMode.Acceleration);

    Vector3 vel = rigidbody.velocity * Time.deltaTime;
    RaycastHit hit;
    // Looks ahead one step along the velocity; if ground or an obstacle is within reach, spin is
    // cleared before contact.
    if (vel.sqrMagnitude > 0f && RaycastToGround(out hit, rigidbody.position, vel, vel.magnitude)) {
      rigidbody.angularVelocity = Vector3.zero;
    }
  }

  private void FixCollisionThrough()
  {
    Vector3 direction = rigidbody.position - previousPosition;
    float sqrMagnitude = direction.sqrMagnitude;
    float magnitude = Mathf.Sqrt(sqrMagnitude);

    if (magnitude == 0) {
      return;
    }

    // Includes the water layer so water triggers are found here, while a solid ground or obstacle
    // hit stops the ball.
    LayerMask raycastLayerMask = (1 << groundLayer) | (1 << waterLayer) | (1 << obstacleLayer);
    RaycastHit[] hits = Physics.RaycastAll(previousPosition, direction, magnitude, raycastLayerMask);
    OrderByDistance(ref hits);
    foreach (var hit in hits) {
      if (hit.collider.isTrigger) {
        if (TriggerEnterCollider(hit)) {
          break;
        }
      } else {
        // Moves the ball back along its travel from the first solid hit by partialExtent, so the
        // physics contact happens on the near side.
        rigidbody.position = hit.point - direction / magnitude * partialExtent;
        break;
      }
    }
  }

  private void UpdateShotExcution()
  {
    if (!IsShotActive) {
      return;
    }

    // The checks run in order: hazard, forced cup-in, air forces, sleep. A hazard ends the shot at
    // once.
    if (IsWaterHazard) {
      FinishShot();
      return;
    }

    if (ForceCupInMode) {
      if (IsCupIn()) {
        // The flag clears on reaching the cup, but the pull is still applied this step, and the
        // sleep check is skipped.
        ForceCupInMode = false;
      }

      AddCupInForce();

      return;
    }

    if (!IsTouchGround) {
      UpdateInAir();
    }

    // Ends the shot only on the step the body first falls asleep, then freezes it.
    if (!isSleepingInPrevUpdate && rigidbody.IsSleeping()) {
      FinishShot();
      rigidbody.isKinematic = true;
    }
  }

  private void FinishShot()
  {
    // The shot is marked inactive and the ground re-read before listeners run, so they see the
    // final state.
    IsShotActive = false;

    UpdateGroundType();

    if (onShotFinished != null) {
      onShotFinished(this);
    }

    // BunkerミスショットやCupInなどでの外野判定基準GroundTypeは最初のタイミングを確定させる
    if (!IsPenalty) {
      fixedGroundType = GroundType;
    }
  }

  private void AddCupInForce()
  {
    Vector3 cupDirection = (CupPosition - rigidbody.position).normalized;
    // Subtracting the velocity from its part along the cup direction cancels all sideways motion.
    Vector3 centripetalForce = cupDirection * Vector3.Dot(rigidbody.velocity, cupDirection);
    Vector3 force = centripetalForce - rigidbody.velocity;

    // === 重心をカップ中央へ移動し、カップインできるように速度を落とす ===

    // 遅すぎる場合は引き寄せて、速すぎる場合は引き寄せないように調整
    float velocityForce = 1f - rigidbody.velocity.magnitude;
    Vector3 velocityForceDrection = cupDirection * velocityForce;

    Vector3 cupInForce = force + velocityForceDrection;
    cupInForce.y = 0;

    rigidbody.AddForce(cupInForce, ForceMode.Force);
  }

  private bool IsCupEdgeCollide(Collision coll)
  {
    // A ball centre above the cup's height always counts as an edge contact.
    if (rigidbody.position.y > CupPosition.y) {
      return true;
    }

    foreach (var contact in coll.contacts) {
      // A normal within 60 degrees of up is a floor contact, not the cup wall.
      if (Vector3.Dot(contact.normal, Vector3.up) > 0.5f) {
        return false;
      }
    }

    return true;
  }

  private void KickToCupIn()
  {
    var cupDirection = (CupPosition - rigidbody.position).normalized;
    // An impulse of 0.1 times the mass changes the horizontal velocity by 0.1 toward the cup
    // whatever the mass.
    var force = cupDirection * rigidbody.mass * 0.1f;
    force.y = 0f;

    rigidbody.drag = defaultDrag;
    rigidbody.angularDrag = defaultAngularDrag;

    rigidbody.AddForce(force, ForceMode.Impulse);
  }
}

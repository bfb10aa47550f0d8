/*
 * Moves a target transform in a straight line from StartPosition toward EndPosition, at a speed
 * set by the vertical drop between them. Once past the end, the target either restarts at the
 * start or stays at the end. Setting either endpoint recomputes direction and speed through
 * Calculate, and setting the start also moves this object there.
 */
using UnityEngine;
using Eagle;

public class Flow : MonoBehaviour {
    [SerializeField] Transform target;
    [SerializeField, HideInInspector] Vector3 startPosition;
    [SerializeField, HideInInspector] Vector3 endPosition;
    [SerializeField] float forceWeight = 10.0f;
    [SerializeField] float maxForce = 10.0f;

    [ExposeProperty]
    public Vector3 StartPosition {
        get { return startPosition; }
        set {
            // A value approximately equal to the current one returns early, so Calculate does not
            // rerun and the object is not moved back to the start.
            if (startPosition.Approximately(value)) {
                return;
            }
            startPosition = value;
            Calculate();
            transform.position = startPosition;
        }
    }

    [ExposeProperty]
    public Vector3 EndPosition {
        get { return endPosition; }
        set {
            if (endPosition.Approximately(value)) {
                return;
            }

            endPosition = value;
            Calculate();
        }
    }

    /// <summary>
    /// direction is unit length after Calculate, and force is the speed in units per second.
    /// </summary>
    Vector3 direction;
    float force;
    public bool loop = true;

    void Start () {
        if (target == null) target = transform;
        target.position = StartPosition;

        Calculate();
    }
    
    void Update () {
        var move = direction * force;
        target.position += move * Time.deltaTime;

        // A negative dot product means the target has passed EndPosition along direction.
        if (Vector3.Dot((EndPosition-target.position).normalized, direction.normalized) < 0) {
            if(loop) target.position = StartPosition;
            else target.position = EndPosition;
        }

        // Rotation is reset every frame so the target keeps the identity orientation.
        target.rotation = Quaternion.identity;
    }

    void Calculate() {
         // Speed depends only on the height difference. For example, start y 2 and end y 1.5 with
         // forceWeight 10 give |−0.5×10| = 5, clamped to [0, maxForce]. A level segment gives 0,
         // so the target does not move. The vector is normalized only after its raw y is used.
         direction= (EndPosition-StartPosition);
         force =  Mathf.Clamp(Mathf.Abs(direction.y * forceWeight), 0, maxForce);
         direction.Normalize();
    }
}

/*
 * Keeps this object at the offset from target it had at Start, reapplied after each frame's
 * updates.
 */
using UnityEngine;
using Solleren.Eagle.Network;

public class RelativePosition : MonoBehaviour
{
    [SerializeField]
    GameObject target;

    Vector3 deltaPosition;

    void Start()
    {
        deltaPosition = transform.position - target.transform.position;
    }

    void LateUpdate()
    {
        transform.position = target.transform.position + deltaPosition;
    }
}

/*
 * Spins target about Y from drags and decays the speed each physics step.
 */
using UnityEngine;

public class RotateObjectPanel : MonoBehaviour
{
    [SerializeField]
    Transform target;

    const float acceleration = 0.7f;
    const float damping = 0.9f;

    float rotateY;

    bool pressed;

    void OnDrag(Vector2 delta)
    {
        rotateY = -delta.x * acceleration;
    }

    void OnPress(bool isPressed)
    {
        pressed = isPressed;
    }

    void FixedUpdate()
    {
        RotateObject();
    }

    void RotateObject()
    {
        if (target == null || rotateY == 0) return;

        target.Rotate(0, rotateY, 0);
        // A drag with delta.x 10 gives -7 degrees, then -6.3 when released or -3.15 while held;
        // near zero it snaps to 0.
        rotateY *= damping * (pressed ? 0.5f : 1.0f);

        if (Mathf.Approximately(rotateY, 0))
            rotateY = 0;
    }
}

/*
 * Uses a full-screen NGUI collider as a debug input surface. While it is held, every frame sends
 * the controller a −1 or +1 value change depending on which screen half was last touched, then the
 * normalized touch position. Every frame it also moves the active camera with W/A/S/D, Space and
 * LeftControl. Start needs an object named "CameraRoot(Clone)" with a CameraSelector, and the
 * controller must accept both messages.
 */
using UnityEngine;
using Eagle;

[AddComponentMenu("NGUI/Interaction/Button Offset")]
public class DebugSettingButton : MonoBehaviour
{
    /// <summary>
    /// Held state set by OnPress; it makes the messages repeat every frame while pressed rather
    /// than once per press.
    /// </summary>
    bool buttonIsDown = false;

    [SerializeField]
    GameObject controller;

    CameraSelector cameraRoot;

    /// <summary>
    /// Read once when the component is created, not on each frame.
    /// </summary>
    float screenCenterX = Screen.width / 2;

    int cameraSpeed = 50;

    #region accessor method

    public GameObject Controller
    {
        get { return controller; }
        set { controller = value; }
    }

    #endregion

    // Use this for initialization
    void Start()
    {
        cameraRoot = GameObject.Find("CameraRoot(Clone)").GetComponent<CameraSelector>();

        SetButtonPosition();
    }

    /// <summary>
    /// Puts the box center half a screen right of and half a screen below the object's origin, so
    /// the screen-sized box extends one width right and one height down from it.
    /// </summary>
    private void SetButtonPosition()
    {
        float x = Screen.width / 2;
        float y = (Screen.height / 2) * -1;

        BoxCollider boxCol = GetComponent<BoxCollider>();
        boxCol.center = new Vector3(x, y, -0.5f);
        boxCol.size = new Vector3(Screen.width, Screen.height, 1);
    }

    // Update is called once per frame
    void Update()
    {
        MoveCamera();

        if (buttonIsDown)
        {
            // E.g. with a 1080-pixel-wide screen, a touch at x = 300 sends −1 and one at x = 700
            // sends +1.
            if (UICamera.lastTouchPosition.x < screenCenterX)
            {
                controller.SendMessage("OnDebugValueChange", -1);
            }
            else
            {
                controller.SendMessage("OnDebugValueChange", 1);
            }

            // SendMessage with default options needs a receiver with this method on the
            // controller, or Unity reports an error.
            controller.SendMessage("MovePositionObject", Extensions.ScreenNormalize(UICamera.lastTouchPosition));
        }
    }

    void OnPress(bool isPressed)
    {
        buttonIsDown = isPressed;
    }

    void MoveCamera()
    {
        Vector3 vec = Vector3.zero;
        // cameraSpeed is in units per second; at 50 fps each held key moves 50 × 0.02 = 1 unit per
        // frame.
        float speed = cameraSpeed * Time.deltaTime;

        if(Input.GetKey(KeyCode.W))
        {
            vec.z += speed;
        }
        if(Input.GetKey(KeyCode.A))
        {
            vec.x -= speed;
        }
        if (Input.GetKey(KeyCode.S))
        {
            vec.z -= speed;
        }
        if (Input.GetKey(KeyCode.D))
        {
            vec.x += speed;
        }
        if (Input.GetKey(KeyCode.Space))
        {
            vec.y += speed;
        }
        if (Input.GetKey(KeyCode.LeftControl))
        {
            vec.y -= speed;
        }

        // Keys add together and opposite keys cancel; the offset is applied in the camera's parent
        // space.
        cameraRoot.ActiveCamera.transform.localPosition += vec;
    }
}

/*
 * Keeps an on/off flag and writes the matching sprite name into all three button states, so
 * hovering or pressing never changes the look. Until Status is first assigned, the sprites stay as
 * the prefab set them.
 */
using UnityEngine;

/// <summary>
/// UIButtonを使用し、OnPressで押された時のみ切り替えが行われる。
/// ステータスを変更する場合はStatusに直接 True or Falseを代入する。
/// 
/// eg) button.Status = !button.Status;
/// </summary>
public class UIToggleButton : MonoBehaviour
{
    [SerializeField]
    private UIButton button;

    private bool status;
    public bool Status
    {
        get
        {
            return status;
        }
        set
        {
            status = value;
            UpdateSprites();
        }
    }

    readonly string onSpriteName = "MasterWindow on";
    readonly string offSpriteName = "MasterWindow off";

    void OnPress(bool pressed)
    {
        // The release call arrives with false and is ignored, so one press flips the flag once.
        if (pressed)
        {
            Status = !Status;
        }
    }

    private void UpdateSprites()
    {
        button.normalSprite = status ? onSpriteName : offSpriteName;
        button.hoverSprite = status ? onSpriteName : offSpriteName;
        button.pressedSprite = status ? onSpriteName : offSpriteName;
    }
}

/*
 * Shows either the next-hole button or the go-to-result button, depending on whether the hole just
 * shown was the last, and on press-down sends the matching message up the hierarchy.
 */
using UnityEngine;

public class ReplayBattleNextHoleButton : MonoBehaviour
{
    public bool IsLastHole { get; set; }

    GameObject nextHoleButton;
    GameObject gotoResultButton;

    void Awake()
    {
        nextHoleButton = transform.FindChild("Next off").gameObject;
        gotoResultButton = transform.FindChild("Next2 off").gameObject;
    }

    public void SetButton(bool isLastHole)
    {
        IsLastHole = isLastHole;
        nextHoleButton.SetActive(!IsLastHole);
        gotoResultButton.SetActive(IsLastHole);
    }

    /// <summary>
    /// Acts on press-down, not release; IsLastHole, as set by SetButton, decides which message is
    /// sent.
    /// </summary>
    private void OnPress(bool isPressed)
    {
        if (isPressed)
        {
            if (!IsLastHole)
            {
                SendMessageUpwards("ReplayBattleStartNextHole");
            }
            else
            {
                SendMessageUpwards("ShowReplayBattleResultDialog");
            }
        }
    }
}

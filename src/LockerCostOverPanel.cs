using UnityEngine;

/// <summary>
/// 装備コスト超過の表示
/// </summary>
public class LockerCostOverPanel : Eagle.UI.UIBehaviour
{
    [SerializeField] UILabel messageLabel;

    public void Show()
    {
        messageLabel.text = TextManager.GetString("LOCKER_COST_OVER");
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}

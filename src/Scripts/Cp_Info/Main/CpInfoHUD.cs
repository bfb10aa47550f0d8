/*
 * When it wakes, shows the user's paid, free and total CP as label text; closing goes through
 * CpInfoHUDManager.HidePanel so that the manager's reference is cleared.
 */
using UnityEngine;

public class CpInfoHUD : MonoBehaviour
{
    [SerializeField]
    private UILabel payCpLabel;

    [SerializeField]
    private UILabel freeCpLabel;

    [SerializeField]
    private UILabel totalCpLabel;

    void Awake()
    {
        var userInfo = WebAPIManager.GetInstance().UserInfo;

        payCpLabel.text = userInfo.PayCp.ToString();
        freeCpLabel.text = userInfo.FreeCp.ToString();
        totalCpLabel.text = userInfo.Cp.ToString();
    }

    public void OnClickCloseButton()
    {
        CpInfoHUDManager.HidePanel();
    }

}

/*
 * Shows a highlight frame on a ranking category button, lit at start when its rankType matches the
 * tab stored under "RankingDetailsActiveTab".
 */
using UnityEngine;
using Eagle;

public class RankingButton : MonoBehaviour {

    /// <summary>
    /// Medal through PlayPoint take the values 0 to 3, which are the tab indices
    /// RankingDetailsContents uses; None (-1) matches no tab.
    /// </summary>
    public enum RankType
    {
        None = -1,
        Medal,
        ClassPoint,
        WinCount,
        PlayPoint
    }

    [SerializeField]
    private GameObject fraeme;

    public RankType rankType = RankType.None;

	void Awake ()
    {
        int storedTab = (int)SharedObjectManager.Get("RankingDetailsActiveTab");
        RankType activeTabType = (RankType)storedTab;

        bool isAcitve = activeTabType == rankType;
        SetActiveFrame(isAcitve);
    }

	public void SetActiveFrame(bool isActive)
    {
        fraeme.SetActive(isActive);
    }
}

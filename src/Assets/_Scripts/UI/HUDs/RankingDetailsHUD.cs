/*
 * Builds the ranking details screen's 2D UI and turns category button presses into tab switches on
 * RankingDetailsContents. Awake loads the header, chat and background under the 2D camera, then
 * caches the RankingButton components under this object. Each ShowRankingDetails handler passes
 * its RankType value as the tab index, then moves the highlight frame to the pressed button.
 */
using UnityEngine;
using Eagle;
using Eagle.UI;

public class RankingDetailsHUD : UIBehaviour
{
    [SerializeField]
    private UICamera camera2D;
    [SerializeField]
    private GameObject backgroundPrefab;
    [SerializeField]
    private GameObject headerPrefab;
    [SerializeField]
    private RankingDetailsContents rankingDetailsContents;

    private RankingButton[] rankingButtons;

    // Use this for initialization
    void Awake()
    {
        Load2DUIObjects();
    }

    private void Load2DUIObjects()
    {
        LoadChildUIFromPrefab(camera2D.transform, headerPrefab).GetComponent<HeaderUI>();

        LoadChildUI(camera2D.transform, GuildChatUI.chatUIPath);

        LoadChildUIFromPrefab(camera2D.transform, backgroundPrefab);
        // Gathered once, after loading; buttons created later are not in this array.
        rankingButtons = this.GetComponentsInChildren<RankingButton>();
    }

    /// <summary>
    /// Goes back to the ranking top scene.
    /// </summary>
    private void OnPressReturnButton()
    {
        SceneSelector.LoadRanking();
    }

    private void ShowRankingDetailsMedalCount(GameObject sender)
    {
        rankingDetailsContents.SwitchTab((int)RankingButton.RankType.Medal);
        UpdateButtonFrame(sender);
    }

    private void ShowRankingDetailsClassPoint(GameObject sender)
    {
        rankingDetailsContents.SwitchTab((int)RankingButton.RankType.ClassPoint);
        UpdateButtonFrame(sender);
    }

    private void ShowRankingDetailsWinCount(GameObject sender)
    {
        rankingDetailsContents.SwitchTab((int)RankingButton.RankType.WinCount);
        UpdateButtonFrame(sender);
    }

	private void ShowRankingDetailsPlayPoint(GameObject sender)
	{
		rankingDetailsContents.SwitchTab((int)RankingButton.RankType.PlayPoint);
		UpdateButtonFrame(sender);
	}

	private void UpdateButtonFrame(GameObject sender)
    {
        // All frames are cleared first. If the sender has no RankingButton, every frame stays off.
        foreach (var button in rankingButtons)
        {
            button.SetActiveFrame(false);
        }

        var rankingbutton = sender.GetComponent<RankingButton>();
        if (rankingbutton == null) return;
        rankingbutton.SetActiveFrame(true);
    }
}

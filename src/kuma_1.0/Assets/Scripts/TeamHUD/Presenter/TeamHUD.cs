/*
 * Root of the team screen. On Awake it loads the header and guild chat UI under the 2D UI camera,
 * and its handlers forward to TeamMainPanel.SwitchMode. If a shared STATE_OF_START entry exists
 * when Start runs, the entry is unregistered and the other-teams view opens.
 */
using Eagle.UI;
using UnityEngine;

public class TeamHUD : UIBehaviour
{
    [SerializeField]
    private TeamMainPanel teamMainPanel;

    [SerializeField]
    private GameObject editWindow;

    [SerializeField]
    private GameObject newTeamWindow;

    // Use this for initialization
    private void Awake()
    {
        Load2DUIObjects();
    }

    private void Start()
    {
        if (Eagle.SharedObjectManager.Get("STATE_OF_START") != null)
        {
            Eagle.SharedObjectManager.Unregister("STATE_OF_START");
            OnShowOtherTeams();
        }
    }

    void Load2DUIObjects()
    {
        UICamera uiCamera = transform.Find("2D UI Objects").GetComponentInChildren<UICamera>();
        Transform uiParent = uiCamera.transform;

        LoadChildUI(uiParent, "UIs/HeaderUI/Header UI");
        LoadChildUI(uiParent, GuildChatUI.chatUIPath);
    }

    private void OnPressReturnButton()
    {

        // Back button priority: NEW or REQUEST mode returns to INFO; otherwise an open edit window
        // is closed; otherwise an open new-team window returns to INFO. The main menu loads only
        // when TeamMainPanel reports it did not handle the press.
        if (teamMainPanel.uiMode == TeamUIMode.NEW || teamMainPanel.uiMode == TeamUIMode.REQUEST)
        {
            OnShowTeamInfo();
        }else if (editWindow.activeInHierarchy)
        {
            editWindow.SetActive(false);
        }
        else if (newTeamWindow.activeInHierarchy)
        {
            OnShowTeamInfo();
        }
        else if (!teamMainPanel.OnPressReturnButton())
        {
            Eagle.SceneSelector.LoadMainMenu();
        }

    }


    private void OnShowTeamInfo()
    {
        teamMainPanel.SwitchMode(TeamUIMode.INFO);
    }

    private void OnShowOtherTeams()
    {
        teamMainPanel.SwitchMode(TeamUIMode.OTHER);
    }

    private void OnShowNewTeam()
    {
        teamMainPanel.SwitchMode(TeamUIMode.NEW);
    }

    private void OnShowRequestList()
    {
        teamMainPanel.SwitchMode(TeamUIMode.REQUEST);
    }
}

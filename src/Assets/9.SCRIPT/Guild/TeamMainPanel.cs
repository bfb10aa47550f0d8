/*
 * Switches the guild screen between four panels and remembers the current mode in uiMode. Awake
 * starts with only the info panel shown among those it touches.
 */
using UnityEngine;

public class TeamMainPanel : MonoBehaviour {
	[SerializeField]
	private GameObject teamInfoPanel;
	[SerializeField]
	private OtherTeamPanel otherTeamsPanel;
	[SerializeField]
	private GameObject newTeamPanel;
	[SerializeField]
	private GameObject requestListPanel;

	public TeamUIMode uiMode;

	void Awake() {
		teamInfoPanel.SetActive(true);
		requestListPanel.SetActive(false);
		otherTeamsPanel.gameObject.SetActive(false);
	}

	public void Reload(TeamUIMode newUIMode) {
		SwitchMode(newUIMode, true);
	}

	public void SwitchMode(TeamUIMode newUIMode, bool reload = false) {
		// Asking for the current mode again does nothing unless reload is true. Reload relies on
		// this flag to force the panels to be hidden and shown again.
		if (uiMode == newUIMode && reload == false) return;

		teamInfoPanel.SetActive(false);
		otherTeamsPanel.gameObject.SetActive(false);
		newTeamPanel.SetActive(false);
		requestListPanel.SetActive(false);

		// A mode outside the four cases leaves every panel hidden, but it is still stored in
		// uiMode.
		switch (newUIMode) {
		case TeamUIMode.INFO:
			teamInfoPanel.SetActive(true);
			break;
		case TeamUIMode.OTHER:
			otherTeamsPanel.gameObject.SetActive(true);
			// After activating the other-teams panel, OTHER also sends it ShowTop.
			otherTeamsPanel.SendMessage("ShowTop");
			break;
		case TeamUIMode.NEW:
			newTeamPanel.SetActive(true);
			break;
		case TeamUIMode.REQUEST:
			requestListPanel.SetActive(true);
			break;
		}
		uiMode = newUIMode;
	}

	public bool OnPressReturnButton() {
		return false;
	}
}

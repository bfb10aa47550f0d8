/*
 * Handles the event screen's return button by loading the main menu.
 */
using UnityEngine;
using Eagle;

public class EventHUDRoot : MonoBehaviour {
    private void OnPressReturnButton() {
        SceneSelector.LoadMainMenu();
    }
}

/*
 * Builds the ranking top screen's 2D UI by loading the header, chat, background and ranking top
 * prefabs under the 2D camera. The return button goes to the main menu.
 */
using UnityEngine;
using Eagle;
using Eagle.UI;

public class RankingHUD : UIBehaviour
{
    [SerializeField]
    private UICamera camera2D;
    [SerializeField]
    private GameObject backgroundPrefab;
    [SerializeField]
    private GameObject headerPrefab;
    [SerializeField]
    private GameObject rankingTopPrefab;

    // Use this for initialization
    void Awake()
    {
        Load2DUIObjects();
    }

    private void Load2DUIObjects()
    {
        // The HeaderUI component fetched here is not stored.
        LoadChildUIFromPrefab(camera2D.transform, headerPrefab).GetComponent<HeaderUI>();

        LoadChildUI(camera2D.transform, GuildChatUI.chatUIPath);

        LoadChildUIFromPrefab(camera2D.transform, backgroundPrefab);
        LoadChildUIFromPrefab(camera2D.transform, rankingTopPrefab);
    }

    private void OnPressReturnButton()
    {
        SceneSelector.LoadMainMenu();
    }
}

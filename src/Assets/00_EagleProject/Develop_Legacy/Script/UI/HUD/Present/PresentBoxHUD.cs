/*
 * Builds the present box screen at Start by loading a header, the guild chat UI, a button panel
 * and the present table as children of the 2D camera. It then wires them together so a receive
 * button on the panel calls the table's receive request, and each reflected receive refreshes the
 * header's CP and gold. The return button handler loads the main menu.
 */
using Eagle.UI;
using UnityEngine;
using Solleren.Eagle.Network;
using Solleren.IteratorTasks;

public class PresentBoxHUD : Eagle.UI.UIBehaviour
{
    [SerializeField]
    private UICamera camera2D;
    [SerializeField] private GameObject headerPrefab;
    [SerializeField] private GameObject buttonPanelPrefab;
    [SerializeField] private GameObject presentBoxPrefab;

    private PresentBoxButtonPanel buttonPanel;
    private PresentBoxTablePanel tablePanel;

    /// <summary> 2D_UI部分の描画 </summary>
    private void Start()
    {
        Load2DUIObjects();
    }

    /// <summary> 2D_UI部分の表示 </summary>
    private void Load2DUIObjects()
    {
        // ヘッダ
        HeaderUI headerUI = Eagle.UI.UIBehaviour.LoadChildUIFromPrefab(camera2D.transform, headerPrefab).GetComponent<HeaderUI>();
        // チャットUI
        LoadChildUI(camera2D.transform, GuildChatUI.chatUIPath);

        // ボタンパネル
        buttonPanel = Eagle.UI.UIBehaviour.LoadChildUIFromPrefab(camera2D.transform, buttonPanelPrefab).GetComponent<PresentBoxButtonPanel>();
        // プレゼントボックス
        tablePanel = Eagle.UI.UIBehaviour.LoadChildUIFromPrefab(camera2D.transform, presentBoxPrefab).GetComponent<PresentBoxTablePanel>();

        // 画面処理登録
        buttonPanel.onReceiveButton += tablePanel.OnRequestReceivePresen;
        // Both header handlers join the same delegate, so one reflected receive updates CP and
        // then gold.
        tablePanel.onReflectReceivePresent += headerUI.OnUpdateCP;
        tablePanel.onReflectReceivePresent += headerUI.OnUpdateGold;
    }

    private void OnPressReturnButton()
    {
        Eagle.SceneSelector.LoadMainMenu();
    }
}

/*
 * Opens a timeout dialog under the 2D UI camera. The no handler runs the caller's callback, calls
 * SceneSelector.CloseNowLoading and loads the Title scene, while the yes handler only drops the
 * dialog reference.
 */
using UnityEngine;
using Eagle.UI;

public class RetryOrTitleDialog
{
    YesNoDialogPanel dialogPanel;

    public bool IsOpen { get { return dialogPanel != null; } }

    //--------------------------------------------------------------------
    // 開く
    //--------------------------------------------------------------------
    public void Open(System.Action onReturnToTitle)
    {
        Transform uiCamera = UIBehaviour.Find2DUiCamera(true);
        if (uiCamera == null)
            return;

        dialogPanel = YesNoDialogPanel.CreateDialog(uiCamera, TextManager.GetString("ERROR_TIMEOUT"), TextManager.GetString("ERROR_DIALOG_TITLE"), YesNoDialogPanel.DIALOG_TYPE.YES_NO_WIDE);
        dialogPanel.IsDestroyOnButoonClick = true;
        dialogPanel.LeftWideButtonText = TextManager.GetString("ERROR_GIVEUP");
        dialogPanel.RightWideButtonText = TextManager.GetString("ERROR_RETRY");
        dialogPanel.onNoClick += () =>
        {
            if (onReturnToTitle != null)
                onReturnToTitle();
            Eagle.SceneSelector.CloseNowLoading();
            Application.LoadLevel("Title");
        };
        dialogPanel.onYesClick += () =>
        {
            // Clearing the reference is what makes IsOpen report false after the yes button.
            dialogPanel = null;
        };
        // Logs each opening as an analytics event.
        GoogleAnalytics.Instance.TrackEvent("Error", "RetryOrTitleDialog", string.Empty, 0);
    }

}

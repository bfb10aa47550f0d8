/*
 * Asks the user to confirm, then asks the server to reset the box gacha. When the request
 * completes, it resets the detail view, refreshes the gacha status and shows a yes-only notice.
 */
using UnityEngine;
using Eagle;
using Eagle.UI;
using Solleren.Eagle.Network;

public class BoxGachaResetButton : UIBehaviour {
    [SerializeField] Gacha gacha;
    [SerializeField] BoxGachaDetail detail;

    

    public void OnClick() {
        // ResetBoxGacha runs only as the dialog's yes action. No action is passed for no.
        YesNoDialogPanel.Open(TextManager.GetString("BOX_GACHA_RESET_TITLE"), TextManager.GetString("BOX_GACHA_RESET_BEFORE"), ResetBoxGacha, null);
    }

    void ResetBoxGacha() {
        var webapi = WebAPIManager.GetInstance();

        // ResetBoxGacha is also passed as StartTask's second argument. This is the same pattern
        // LoadDetailStatusAsync uses to repeat its request.
        webapi.WebAPI.StartTask(webapi.WebAPI.Interface.BoxGachaResetAsync(webapi.UserInfo.SelectedCharacterId,
                                                                           this.gacha.GachaData.code)
                                .OnComplete(t => {
                                    if(t.IsCompleted) {
                                        detail.OnResetGacha();
                                        gacha.GetBoxGachaStatusAsync();

                                        YesNoDialogPanel.Open(TextManager.GetString("BOX_GACHA_RESET_TITLE"), TextManager.GetString("BOX_GACHA_RESET_AFTER"), null, null, YesNoDialogPanel.DIALOG_TYPE.YES_ONLY);
                                    }
                                }), ResetBoxGacha, true);
    }
}

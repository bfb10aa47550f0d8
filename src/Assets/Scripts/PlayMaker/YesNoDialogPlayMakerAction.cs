/*
 * PlayMaker action that builds a yes/no dialog on the 2D UI camera when its state is entered and
 * finishes at once, leaving the dialog up. The dialog's yes and no clicks become OnYesButtonClick
 * and OnNoButtonClick messages sent to the event receiver. The dialog object is destroyed when the
 * state exits.
 */
using Eagle.UI;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// YESorNOのダイアログを生成するアクション.
    /// </summary>
    [ActionCategory(ActionCategory.GUI)]
    public class YesNoDialogPlayMakerAction : FsmStateAction
    {
        private const string basePath = "UIs/Shareds/" ;

        #region Unity Inspector

        [RequiredField]
        public FsmOwnerDefault eventReceiver;

        /// <summary>NGUIダイアログのタイプ指定.</summary>
        public YesNoDialogPanel.DIALOG_TYPE dialogType;

        /// <summary>NGUIダイアログのタイトル指定.</summary>
        public FsmString title;

        /// <summary>NGUIダイアログのメッセージ指定.</summary>
        public FsmString message;

        /// <summary>NGUIダイアログのポジション.</summary>
        public FsmVector3 position;

        #endregion

        private YesNoDialogPanel yesNoDialog;

        #region Function

        /// <summary>
        /// フィールドのリセット.
        /// </summary>
        public override void Reset()
        {
            this.eventReceiver = null;
            // UseVariable with no variable name makes position read as None, so OpenDialog leaves
            // the dialog where CreateDialog placed it.
            this.position = new FsmVector3 { UseVariable = true };
        }

        /// <summary>
        /// 状態入場時の処理.
        /// </summary>
        public override void OnEnter()
        {
            OpenDialog();
            Finish();
        }

        /// <summary>
        /// 状態退出後の処理.
        /// </summary>
        public override void OnExit()
        {
            // If OpenDialog never ran, there is nothing to destroy.
            if (this.yesNoDialog == null)
                return;

            NGUITools.Destroy(this.yesNoDialog.gameObject);
        }

        /// <summary>
        /// YesNoダイアログ起動.
        /// </summary>
        public void OpenDialog()
        {
            var dialog = YesNoDialogPanel.CreateDialog(UIBehaviour.Find2DUiCamera(false), this.message.Value, this.title.Value, this.dialogType);
            this.yesNoDialog = dialog;

            // The handlers look up the receiver when a button is pressed, not here, so the current
            // owner target at click time gets the message.
            dialog.onYesClick += this.yesAction;
            dialog.onNoClick += this.noAction;

            if (!position.IsNone)
            {
                dialog.transform.localPosition = position.Value;
            }

            return;
        }

        private void yesAction()
        {
            var yesReceiver = Fsm.GetOwnerDefaultTarget(eventReceiver);

            // The receiver object is passed as the message argument, so its handler gets itself as
            // the parameter.
            yesReceiver.SendMessage("OnYesButtonClick", yesReceiver);
        }

        private void noAction()
        {
            var noReceiver = Fsm.GetOwnerDefaultTarget(eventReceiver);

            noReceiver.SendMessage("OnNoButtonClick", noReceiver);
        }

        #endregion

    }
}

/*
 * Shows or hides the tutorial cover through the TutorialManager singleton when the state is
 * entered, using the enable flag.
 */
namespace HutongGames.PlayMaker.Actions
{
    public class SetActiveTutorialCover : FsmStateAction
    {
        public FsmBool enable;

        /// <summary>
        /// フィールドのリセット.
        /// </summary>
        public override void Reset()
        {
            enable = false;
        }

        /// <summary>
        /// 状態入場時の処理.
        /// </summary>
        public override void OnEnter()
        {
			TutorialManager.Instance.SetActiveCover(enable.Value);
        }
    }
}

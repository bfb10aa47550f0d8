/*
 * PlayMaker action that opens a TutorialWindow for a message key when its state is entered and
 * finishes at once, leaving the window up. The window reference is kept until the state exits or
 * the action is reset, and either of those closes it through CloseWindow.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	/// <summary>
	/// チュートリアルウィンドウのアクション.
	/// </summary>
	[ActionCategory(ActionCategory.GUI)]
	public class TutorialWindowPlayMakerAction : FsmStateAction
	{
		#region Unity Inspector

		[RequiredField]
		public FsmString messageKey;

		public FsmVector3 position;

		[RequiredField]
		public FsmBool isButton;

		[RequiredField]
		[Tooltip("The GameObject to receive events")]
		public FsmOwnerDefault eventReceiver;

		#endregion

		private TutorialWindow window;

		#region Function

		/// <summary>
		/// フィールドのリセット.
		/// </summary>
		public override void Reset()
		{
			CloseWindow();
		}

		/// <summary>
		/// 状態入場時の処理.
		/// </summary>
		public override void OnEnter()
		{
			DoAddTutorialWindow();
			Finish();
		}

		/// <summary>
		/// 状態退出後の処理.
		/// </summary>
		public override void OnExit()
		{
			CloseWindow();
		}

		private void CloseWindow()
		{
			// Clearing the field after Close means that Reset and OnExit, called one after the
			// other, close the window only once.
			if (window != null)
			{
				window.Close();
				window = null;
			}
		}

		/// <summary>
		/// チュートリアルウィンドウ起動.
		/// </summary>
		private void DoAddTutorialWindow()
		{
			var thisGameObject = Fsm.GetOwnerDefaultTarget(this.eventReceiver);

			window = TutorialWindow.Open(messageKey.Value, thisGameObject, isButton.Value);

			if (window == null)
			{
				// DEBUG Message
				Debug.Log("Could not add Tutorial Window");
			}

			// A local position is applied only when position holds a value or variable; otherwise
			// the window keeps its placement from Open.
			if (!position.IsNone)
			{
				window.transform.localPosition = position.Value;
			}
		}

		#endregion

	}
}

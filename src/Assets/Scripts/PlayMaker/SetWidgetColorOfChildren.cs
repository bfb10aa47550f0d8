/*
 * PlayMaker action that, on state entry, sets the color of every UIWidget on the owner target and
 * its descendants to gray.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	///<summary>
	/// GameObject・下層オブジェクトにアタッチされているUIWidgetの色を変更する.
	///</summary>
	[ActionCategory(ActionCategory.GUI)]
	public class SetWidgetColorOfChildren : FsmStateAction
	{
		/// <summary>GameObject</summary>
		[RequiredField]
		public FsmOwnerDefault gameObject;

		/// <summary>
		/// フィールドのリセット.
		/// </summary>
		public override void Reset()
		{
			gameObject = null;
		}

		/// <summary>
		/// 状態開始時に呼ばれる.
		/// </summary>
		public override void OnEnter()
		{
			var goTarget = Fsm.GetOwnerDefaultTarget(this.gameObject);

			// With no resolved target, no widget is changed.
			if (goTarget == null)
			{
				return;
			}

			// GetComponentsInChildren also returns widgets on the target itself.
			var childrenWidgets = goTarget.GetComponentsInChildren<UIWidget>();

			foreach (var childWidget in childrenWidgets)
			{
				childWidget.color = Color.gray;
			}
		}
	}
}

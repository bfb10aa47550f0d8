/*
 * Button that sends ShowCurveTypeTable up its parent hierarchy on press-down only.
 */
using UnityEngine;

public class CurveTypeSelectButton : MonoBehaviour {
	
	//------------------------------------------------------------------------------
	private void OnPress(bool isPressed) {
		if (!isPressed) {
			return;
		}
		SendMessageUpwards("ShowCurveTypeTable");
	}
}

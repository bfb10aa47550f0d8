//------------------------------------------------------------------------------
//
//	ClubSelectScreen.cs
//
//------------------------------------------------------------------------------
using UnityEngine;

public class ClubSelectScreen : MonoBehaviour {
	ClubTableUI		table;
	//------------------------------------------------------------------------------
	// Use this for initialization
	void Start() {
		// Searches the subtree under the grandparent, so this screen must sit two levels below an
		// object that contains a ClubTableUI.
		table = this.transform.parent.parent.GetComponentInChildren<ClubTableUI>();
	}

	//------------------------------------------------------------------------------
	// 押されたならテーブルを閉じる
	private void OnPress(bool isPressed) {
		if (!isPressed) {
			return;
		}
		// A press while the table scrolls only stops the scroll; the close message goes up only
		// when it is still.
		if (table.IsScroll()) {
			table.StopScroll();
		}
		else {
			SendMessageUpwards("CloseClubTable");
		}
	}
}

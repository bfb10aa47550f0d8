/*
 * Consumes the Android back key and opens the application quit confirmation dialog.
 */
using UnityEngine;

public class TouchEffect : MonoBehaviour {

	/// Androidのハードウェアパック
	public void OnAndroidBackButton(AndroidBackListener listener)
	{
		//除外アクション
		listener.EventReceived = true;
		//アプリケーション終了確認ダイアログ
		AndroidBackListener.ApplicationQuitDialog();
	}

}

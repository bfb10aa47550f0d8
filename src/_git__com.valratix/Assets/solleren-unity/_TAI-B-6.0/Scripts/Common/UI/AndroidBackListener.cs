using UnityEngine;

/// <summary>
/// Android のバックキーを受ける
/// 受けた画面は OnAndroidBackButton(AndroidBackListener) で処理し、EventReceived を立てる
/// </summary>
public class AndroidBackListener : MonoBehaviour
{
	/// <summary>このバックキーのイベントをどこかが処理したか</summary>
	public bool EventReceived { get; set; }

	private static AndroidBackListener instance;

	/// <summary>なければ作る。シーンをまたいで一つだけ置く</summary>
	public static void Create()
	{
		if (instance != null)
		{
			return;
		}
		var go = new GameObject("AndroidBackListener");
		DontDestroyOnLoad(go);
		instance = go.AddComponent<AndroidBackListener>();
	}

	/// <summary>アプリケーション終了確認ダイアログ</summary>
	public static void ApplicationQuitDialog()
	{
		var camera = NGUITools.FindCameraForLayer(LayerMask.NameToLayer("2D UI"));
		var prefab = Resources.Load("UIs/Shareds/Close Dialog UI") as GameObject;
		if (camera == null || prefab == null)
		{
			return;
		}
		var dialog = NGUITools.AddChild(camera.gameObject, prefab).GetComponentInChildren<CloseDialog>();
		dialog.Title = TextManager.GetString("APPLICATION_QUIT_DIALOG_TITLE");
		dialog.Message = TextManager.GetString("APPLICATION_QUIT_DIALOG_MESSAGE");
	}
}

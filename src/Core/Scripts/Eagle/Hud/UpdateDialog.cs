using UnityEngine;

/// <summary>
/// アプリのバージョンアップを促すダイアログ
/// </summary>
public class UpdateDialog : MonoBehaviour
{
	private static UpdateDialog opened;

	public static void Open()
	{
		if (IsOpened())
		{
			return;
		}
		var camera = NGUITools.FindCameraForLayer(LayerMask.NameToLayer("2D UI"));
		var prefab = Resources.Load("UIs/Shareds/Update Dialog") as GameObject;
		var go = camera != null && prefab != null ? NGUITools.AddChild(camera.gameObject, prefab) : new GameObject("Update Dialog");
		opened = go.GetComponent<UpdateDialog>() ?? go.AddComponent<UpdateDialog>();
	}

	public static bool IsOpened()
	{
		return opened != null;
	}

	private void OnDestroy()
	{
		if (opened == this)
		{
			opened = null;
		}
	}
}

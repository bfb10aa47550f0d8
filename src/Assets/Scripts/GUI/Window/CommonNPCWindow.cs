using UnityEngine;
using System;

/// <summary>
/// 指定した ID の NPC Window を開き、ボタンの結果を受け取る
/// はい（または背景タップ）で OnYes、どちらでも閉じたあと OnClose を呼ぶ
/// </summary>
public class CommonNPCWindow : MonoBehaviour
{
	public event Action OnYes;
	public event Action OnClose;

	NPCWindow window;

	public static CommonNPCWindow Open(int id)
	{
		var common = new GameObject("CommonNPCWindow " + id).AddComponent<CommonNPCWindow>();
		common.window = NPCWindow.Open(id, common.gameObject);
		return common;
	}

	void OnYesButtonClick(GameObject sender)
	{
		if (OnYes != null) {
			OnYes();
		}
		Close();
	}

	void OnNoButtonClick(GameObject sender)
	{
		Close();
	}

	void Close()
	{
		window.Close();
		Destroy(gameObject);
		if (OnClose != null) {
			OnClose();
		}
	}
}

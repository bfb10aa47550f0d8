using UnityEngine;

/// <summary>
/// Android のバックキーを受ける
/// 受けた画面は OnAndroidBackButton(AndroidBackListener) で処理し、EventReceived を立てる
/// </summary>
public class AndroidBackListener : MonoBehaviour
{
	/// <summary>このバックキーのイベントをどこかが処理したか</summary>
	public bool EventReceived { get; set; }
}

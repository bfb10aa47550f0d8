using UnityEngine;

/// <summary>
/// 付いている UIWidget を画面全体の大きさにする
/// </summary>
[RequireComponent(typeof(UIWidget))]
public class FullScreenWidget : MonoBehaviour
{
	protected UIWidget widget;

	protected virtual void Awake()
	{
		this.widget = base.GetComponent<UIWidget>();
		this.widget.width = Screen.width;
		this.widget.height = Screen.height;
	}
}

/*
 * Each time the object is enabled, asks its NGUI widget to resize the attached collider. `Awake`
 * caches the widget first.
 */
using UnityEngine;

[RequireComponent(typeof(UnityEngine.Collider))]
[RequireComponent(typeof(UIWidget))]
public class AutoResizeCollider : MonoBehaviour
{
	private void Awake()
	{
		this.widget = base.GetComponent<UIWidget>();
	}

	private void OnEnable()
	{
		this.widget.ResizeCollider();
	}

	private UIWidget widget;
}

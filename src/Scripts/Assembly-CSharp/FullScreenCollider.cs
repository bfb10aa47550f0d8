/*
 * Makes the full-screen widget resize its box collider along with itself. `SetWidgetDepth` lets
 * callers set its depth among other widgets.
 */
using UnityEngine;

[RequireComponent(typeof(UIWidget))]
[RequireComponent(typeof(BoxCollider))]
public class FullScreenCollider : FullScreenWidget
{
	public void Start()
	{
		this.widget.autoResizeBoxCollider = true;
	}

	public void SetWidgetDepth(int depth)
	{
		this.widget.depth = depth;
	}
}

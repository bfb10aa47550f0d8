/*
 * On `Start`, registers itself as `centerOnChild` of the nearest `UIScrollView` on this object or
 * its parents. If none is found, nothing changes.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Interaction/Center Scroll View on Child")]
public class CustomCenterOnChild : UICenterOnChild
{
	private void Start()
	{
		UIScrollView uiscrollView = NGUITools.FindInParents<UIScrollView>(base.gameObject);
		if (uiscrollView)
		{
			uiscrollView.centerOnChild = this;
		}
	}
}

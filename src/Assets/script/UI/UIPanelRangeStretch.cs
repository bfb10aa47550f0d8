/*
 * At Start, resizes the panel's base clip region once, either to the screen width in UI units or
 * to the target object's scale. It then shifts the region's centre and width left by positionX.
 */
using UnityEngine;

public class UIPanelRangeStretch : MonoBehaviour
{
	[SerializeField]
	GameObject	targetObject;

	[SerializeField]
	int			positionX;

	// Use this for initialization
	void Start ()
	{
        UIPanel uiPanel;
        uiPanel = GetComponent<UIPanel>();

		Vector4 tmpClipRegion = uiPanel.baseClipRegion;

		if( targetObject == null )
		{
			UIRoot uiRoot = transform.root.GetComponentInChildren<UIRoot>();
			// A 1920x1080 screen with manualHeight 720 gives a ratio of 1.5, a width of 1280 and a
			// centre of 640; positionX 40 then gives 600 and 1240.
			float ratio = (float)Screen.height / (float)uiRoot.manualHeight;

			tmpClipRegion.x = Screen.width / ratio / 2;
			tmpClipRegion.z = Screen.width / ratio;
		}
		else
		{
			tmpClipRegion.x = targetObject.transform.localScale.x / 2;
			tmpClipRegion.y = 0;
			tmpClipRegion.z = targetObject.transform.localScale.x;
			tmpClipRegion.w = targetObject.transform.localScale.y;
		}

		tmpClipRegion.x -= positionX;
		tmpClipRegion.z -= positionX;

		uiPanel.baseClipRegion = tmpClipRegion;
	}
}

/*
 * Resizes this object's UISprite to wrap the widgets under target plus a fixed padding, once in
 * Start and again on each Adjust call.
 */
using UnityEngine;
using Eagle;


public class AutoAdjustComponentSize : MonoBehaviour {

	[SerializeField]
	private Transform target;
	[SerializeField]
	private Vector3 baseSize;
	[SerializeField]
	private bool x;
	[SerializeField]
	private bool y;

	private void Start()
	{
		Adjust ();
	}

	public void Adjust()
	{
		UISprite sprite = this.gameObject.GetComponent<UISprite> ();
		Bounds targetBounds = NGUIMath.CalculateRelativeWidgetBounds (target);
		Vector3 targetScale = target.localScale;
		// Bounds come back in target's space, so its localScale is applied; e.g. bounds 100 wide
		// at scale 0.5 with baseSize.x 20 give width 70, truncated to int.
		targetBounds.min = Vector3.Scale (targetBounds.min, targetScale);
		targetBounds.max = Vector3.Scale (targetBounds.max, targetScale);
		if(x)
			sprite.width = (int)(Mathf.Abs(targetBounds.max.x - targetBounds.min.x) + baseSize.x);
		if(y)
			sprite.height = (int)(Mathf.Abs(targetBounds.max.y - targetBounds.min.y) + baseSize.y);
	}
}

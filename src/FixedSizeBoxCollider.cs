/*
 * While a press lasts, keeps the box collider's X and Y the same size in world terms. It scales
 * them inversely to how the local scale has changed since `Awake`. On click, or when the pointer
 * leaves, it restores the original collider size.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class FixedSizeBoxCollider : MonoBehaviour
{
	private void Awake()
	{
		this.boxCollider = base.GetComponent<BoxCollider>();
		this.defalutColliderSize = this.boxCollider.size;
		this.defalutLocalScale = base.transform.localScale;
	}

	private void Update()
	{
		if (this.isPress)
		{
			this.FixBoxColliderSize();
		}
	}

	public void OnPress()
	{
		this.isPress = true;
	}

	public void OnClick()
	{
		this.Reset();
	}

	public void OnHover(bool isOver)
	{
		if (!isOver)
		{
			this.Reset();
		}
	}

	private void Reset()
	{
		this.isPress = false;
		this.boxCollider.size = this.defalutColliderSize;
	}

	private void FixBoxColliderSize()
	{
		// Example: scale 1 shrunk to 0.5 gives factor 2, so a collider 100 wide becomes 200 and
		// covers the same area. Z is left unchanged.
		float d = this.defalutLocalScale.x / base.transform.localScale.x;
		float d2 = this.defalutLocalScale.y / base.transform.localScale.y;
		Vector3 size = this.boxCollider.size;
		size.x = this.defalutColliderSize.x * d;
		size.y = this.defalutColliderSize.y * d2;
		this.boxCollider.size = size;
	}

	private Vector3 defalutColliderSize;

	private Vector3 defalutLocalScale;

	private BoxCollider boxCollider;

	private bool isPress;
}

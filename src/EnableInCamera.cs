/*
 * Turns `target` on only while this object's world X lies strictly between `minX` and `maxX`,
 * checked every frame. `reverseTarget` always gets the opposite state. The first `Update` after
 * `Awake` skips the position test. `ForceActive` turns the target on and freezes it that way.
 */
using UnityEngine;

public class EnableInCamera : MonoBehaviour
{
	private void Awake()
	{
		// With `skipFrame` at 1, the first `Update` calls `Check`, which returns `false`
		// untouched, then counts down to 0. From the second frame on, the position is tested.
		this.skipFrame = 1;
		this.ChangeActive(false);
	}

	private void Update()
	{
		this.Check();
		this.skipFrame--;
	}

	public bool Check()
	{
		if (this.force)
		{
			return true;
		}
		if (this.skipFrame > 0)
		{
			return false;
		}
		if (this.cachedTransform == null)
		{
			this.cachedTransform = base.transform;
		}
		if (this.minX < this.cachedTransform.position.x && this.cachedTransform.position.x < this.maxX)
		{
			this.ChangeActive(true);
			return true;
		}
		this.ChangeActive(false);
		return false;
	}

	private void ChangeActive(bool active)
	{
		if (this.force)
		{
			return;
		}
		// Work happens only when the state actually changes. The message also reaches this
		// component's own `ChangeActive`, which then does nothing because `target` already
		// matches.
		if (this.target.activeSelf != active)
		{
			this.target.SetActive(active);
			if (this.reverseTarget != null)
			{
				this.reverseTarget.SetActive(!active);
			}
			base.gameObject.SendMessage("ChangeActive", active);
		}
	}

	public void ForceActive()
	{
		this.ChangeActive(true);
		// The flag is set after the call because `ChangeActive` returns at once when `force` is
		// already true.
		this.force = true;
	}

	[SerializeField]
	private GameObject target;

	[SerializeField]
	private GameObject reverseTarget;

	private int skipFrame;

	private bool force;

	private Transform cachedTransform;

	public float minX = -1.5f;

	public float maxX = 2f;
}

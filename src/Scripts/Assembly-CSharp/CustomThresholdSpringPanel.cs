/*
 * Springs a panel toward `target`, snapping and stopping once it gets close enough. The stopping
 * distance scales with how far the move started. Each step shifts the panel's clip offset opposite
 * to the movement so the visible content stays aligned, then refreshes the scrollbars. On arrival
 * it disables itself and calls `onFinished` with `SpringPanel.current` set to this panel.
 */
using UnityEngine;

public class CustomThresholdSpringPanel : SpringPanel
{
	protected override void AdvanceTowardsPosition()
	{
		float deltaTime = RealTime.deltaTime;
		if (this.mThreshold == 0f)
		{
			// Computed at the start of each move as squared distance × 0.000025, with a floor of
			// 0.01. Example: 400 units away gives 160000 × 0.000025 = 4, so it snaps within 2
			// units.
			this.mThreshold = (this.target - this.mTrans.localPosition).sqrMagnitude * 0.000025f;
		}
		if (this.mThreshold < 0.01f)
		{
			this.mThreshold = 0.01f;
		}
		bool flag = false;
		Vector3 localPosition = this.mTrans.localPosition;
		Vector3 localPosition2 = NGUIMath.SpringLerp(this.mTrans.localPosition, this.target, this.strength, deltaTime);
		if ((localPosition2 - this.target).sqrMagnitude < this.mThreshold)
		{
			localPosition2 = this.target;
			// Resetting to zero makes the next move compute a fresh threshold.
			this.mThreshold = 0f;
			base.enabled = false;
			flag = true;
		}
		this.mTrans.localPosition = localPosition2;
		Vector3 vector = localPosition2 - localPosition;
		Vector2 clipOffset = this.mPanel.clipOffset;
		clipOffset.x -= vector.x;
		clipOffset.y -= vector.y;
		this.mPanel.clipOffset = clipOffset;
		if (this.mDrag != null)
		{
			this.mDrag.UpdateScrollbars(false);
		}
		if (flag && this.onFinished != null)
		{
			// `current` is set only for the duration of the callback, so listeners can tell which
			// panel finished.
			SpringPanel.current = this;
			this.onFinished();
			SpringPanel.current = null;
		}
	}

	private void Start()
	{
		this.mPanel = base.GetComponent<UIPanel>();
		this.mDrag = base.GetComponent<UIScrollView>();
		this.mTrans = base.transform;
	}

	private void OnEnabled()
	{
		this.mThreshold = 0f;
	}

	private UIPanel mPanel;

	private Transform mTrans;

	private UIScrollView mDrag;

	private float mThreshold;
}

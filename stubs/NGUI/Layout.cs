// Stand-in for NGUI's layout and scrolling (NGUI library): UIGrid and UITable lay out their active children, scroll views move their panel, SpringPanel springs it to a target.
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : UIWidgetContainer
{
	public enum Arrangement { Horizontal, Vertical }

	public Arrangement arrangement = Arrangement.Horizontal;
	public int maxPerLine;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public bool sorted;
	public bool hideInactive = true;
	[System.NonSerialized] bool mReposition;

	public bool repositionNow { set { if (value) { mReposition = true; enabled = true; } } }

	public List<Transform> GetChildList()
	{
		return ChildList(transform, hideInactive, sorted);
	}

	// The children a grid or table lays out: the active ones unless hideInactive is off, by name when sorted.
	internal static List<Transform> ChildList(Transform parent, bool hideInactive, bool sorted)
	{
		var list = new List<Transform>();
		foreach (Transform t in parent)
			if (!hideInactive || t.gameObject.activeSelf) list.Add(t);
		if (sorted) list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
		return list;
	}

	// Cells in rows (or columns), from the grid's origin rightwards and downwards.
	public void Reposition()
	{
		mReposition = false;
		int x = 0, y = 0;
		foreach (Transform t in GetChildList()) {
			float z = t.localPosition.z;
			t.localPosition = arrangement == Arrangement.Horizontal
				? new Vector3(cellWidth * x, 0f - cellHeight * y, z)
				: new Vector3(cellWidth * y, 0f - cellHeight * x, z);
			if (++x >= maxPerLine && maxPerLine > 0) { x = 0; ++y; }
		}
	}

	void Start() { Reposition(); }
	void Update() { if (mReposition) Reposition(); }
}

public class UITable : UIWidgetContainer
{
	public int columns;
	public Vector2 padding = Vector2.zero;
	public bool sorted;
	public bool hideInactive = true;
	[System.NonSerialized] bool mReposition;

	public bool repositionNow { set { if (value) { mReposition = true; enabled = true; } } }

	public List<Transform> GetChildList()
	{
		return UIGrid.ChildList(transform, hideInactive, sorted);
	}

	// Children in rows of `columns` (one row when 0), each cell as wide and high as the largest widget bounds of its column and row.
	public void Reposition()
	{
		mReposition = false;
		List<Transform> list = GetChildList();
		int cols = columns > 0 ? columns : System.Math.Max(1, list.Count);
		var bounds = new Bounds[list.Count];
		var colWidth = new float[cols];
		var rowHeight = new float[(list.Count + cols - 1) / cols];
		for (int i = 0; i < list.Count; i++) {
			bounds[i] = NGUIMath.CalculateRelativeWidgetBounds(list[i]);
			Vector3 s = Vector3.Scale(bounds[i].size, list[i].localScale);
			colWidth[i % cols] = Mathf.Max(colWidth[i % cols], s.x);
			rowHeight[i / cols] = Mathf.Max(rowHeight[i / cols], s.y);
		}
		float y = 0f;
		for (int row = 0; row < rowHeight.Length; row++) {
			float x = 0f;
			for (int col = 0; col < cols && row * cols + col < list.Count; col++) {
				int i = row * cols + col;
				Transform t = list[i];
				Vector3 scale = t.localScale;
				Vector3 min = Vector3.Scale(bounds[i].min, scale), max = Vector3.Scale(bounds[i].max, scale);
				t.localPosition = new Vector3(x + padding.x - min.x, -y - padding.y - max.y, t.localPosition.z);
				x += colWidth[col] + padding.x * 2f;
			}
			y += rowHeight[row] + padding.y * 2f;
		}
	}

	void Start() { Reposition(); }
	void Update() { if (mReposition) Reposition(); }
}

public class UIScrollView : MonoBehaviour
{
	public delegate void OnDragNotification();

	public float dampenStrength = 9f;
	public float momentumAmount = 35f;
	public UIProgressBar horizontalScrollBar;
	public UIProgressBar verticalScrollBar;
	public UICenterOnChild centerOnChild;
	public OnDragNotification onDragStarted;
	public OnDragNotification onDragFinished;
	[System.NonSerialized] bool mStartSet;
	[System.NonSerialized] Vector3 mStartPos;
	[System.NonSerialized] Vector2 mStartOffset;

	public UIPanel panel { get { return GetComponent<UIPanel>(); } }
	public Bounds bounds { get { return NGUIMath.CalculateRelativeWidgetBounds(transform); } }

	void RememberStart()
	{
		if (mStartSet) return;
		mStartSet = true;
		mStartPos = transform.localPosition;
		UIPanel p = panel;
		mStartOffset = p != null ? p.clipOffset : Vector2.zero;
	}

	void Awake() { RememberStart(); }

	// Back to where the content started, its first item in view.
	public void ResetPosition()
	{
		RememberStart();
		SpringPanel sp = GetComponent<SpringPanel>();
		if (sp != null) sp.enabled = false;
		transform.localPosition = mStartPos;
		UIPanel p = panel;
		if (p != null) p.clipOffset = mStartOffset;
		UpdateScrollbars(true);
	}

	// Moves the content by a delta, the clip region following so the view stays where it is.
	public void MoveRelative(Vector3 relative)
	{
		RememberStart();
		transform.localPosition = transform.localPosition + relative;
		UIPanel p = panel;
		if (p != null) {
			Vector2 co = p.clipOffset;
			co.x -= relative.x;
			co.y -= relative.y;
			p.clipOffset = co;
		}
		UpdateScrollbars(false);
	}

	// Scroll position as fractions of the content's extent beyond the view (0: start, 1: end).
	public void SetDragAmount(float x, float y, bool updateScrollbars)
	{
		RememberStart();
		Bounds b = bounds;
		UIPanel p = panel;
		Vector4 clip = p != null ? p.baseClipRegion : Vector4.zero;
		float spanX = Mathf.Max(0f, b.size.x - clip.z), spanY = Mathf.Max(0f, b.size.y - clip.w);
		Vector3 target = mStartPos + new Vector3(-spanX * x, spanY * y, 0f);
		MoveRelative(target - transform.localPosition);
		if (updateScrollbars) UpdateScrollbars(false);
	}

	// Nothing lies outside the view here to pull back: the content stays.
	public bool RestrictWithinBounds(bool instant) { return false; }

	public void UpdatePosition() { }

	public void UpdateScrollbars(bool recalculateBounds) { }

	public void Press(bool pressed)
	{
		if (pressed) {
			if (onDragStarted != null) onDragStarted();
			return;
		}
		if (onDragFinished != null) onDragFinished();
		if (centerOnChild != null) centerOnChild.Recenter();
	}

	public void Drag(Vector2 delta) { MoveRelative(new Vector3(delta.x, delta.y, 0f)); }
}

// Passes presses and drags on a widget to its scroll view.
public class UIDragScrollView : MonoBehaviour
{
	public UIScrollView scrollView;

	UIScrollView View { get { if (scrollView == null) scrollView = NGUITools.FindInParents<UIScrollView>(gameObject); return scrollView; } }

	void OnPress(bool pressed) { if (enabled && View != null) View.Press(pressed); }
	void OnDrag(Vector2 delta) { if (enabled && View != null) View.Drag(delta); }
	void OnDisable() { }
}

// Springs the scroll view so that the child nearest the view's centre comes to the centre.
public class UICenterOnChild : MonoBehaviour
{
	public float springStrength = 8f;
	public SpringPanel.OnFinished onFinished;
	[System.NonSerialized] GameObject mCenteredObject;

	public GameObject centeredObject { get { return mCenteredObject; } }

	void Start() { Recenter(); }

	public void Recenter()
	{
		UIScrollView view = NGUITools.FindInParents<UIScrollView>(gameObject);
		UIPanel panel = view != null ? view.panel : NGUITools.FindInParents<UIPanel>(gameObject);
		if (panel == null) return;
		Transform pt = panel.transform;
		Vector4 clip = panel.clipRange;
		Vector3 center = new Vector3(clip.x, clip.y, 0f);
		Transform best = null;
		float bestDist = float.MaxValue;
		foreach (Transform t in transform) {
			if (!t.gameObject.activeInHierarchy) continue;
			Vector3 p = pt.InverseTransformPoint(t.position);
			float d = (new Vector2(p.x, p.y) - new Vector2(center.x, center.y)).sqrMagnitude;
			if (d < bestDist) { bestDist = d; best = t; }
		}
		if (best == null) return;
		mCenteredObject = best.gameObject;
		Vector3 offset = pt.InverseTransformPoint(best.position) - center;
		offset.z = 0f;
		SpringPanel.Begin(panel.gameObject, pt.localPosition - offset, springStrength).onFinished = onFinished;
	}
}

public class UIWrapContent : MonoBehaviour
{
	public int itemSize = 100;
	public bool cullContent = true;
}

// Moves a panel's content to a target position, keeping the clip region in place, then calls onFinished.
public class SpringPanel : MonoBehaviour
{
	public delegate void OnFinished();

	public static SpringPanel current;
	public Vector3 target = Vector3.zero;
	public float strength = 10f;
	public OnFinished onFinished;

	UIPanel mPanel;
	Transform mTrans;
	UIScrollView mDrag;

	public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPanel sp = go.GetComponent<SpringPanel>();
		if (sp == null) sp = go.AddComponent<SpringPanel>();
		sp.target = pos;
		sp.strength = strength;
		sp.onFinished = null;
		sp.enabled = true;
		return sp;
	}

	void Start()
	{
		mPanel = GetComponent<UIPanel>();
		mDrag = GetComponent<UIScrollView>();
		mTrans = transform;
	}

	void Update() { AdvanceTowardsPosition(); }

	protected virtual void AdvanceTowardsPosition()
	{
		if (mTrans == null) Start();
		Vector3 before = mTrans.localPosition;
		Vector3 after = NGUIMath.SpringLerp(before, target, strength, Time.deltaTime);
		bool done = (after - target).sqrMagnitude < 0.01f;
		if (done) {
			after = target;
			enabled = false;
		}
		mTrans.localPosition = after;
		if (mPanel != null) {
			Vector3 moved = after - before;
			Vector2 co = mPanel.clipOffset;
			co.x -= moved.x;
			co.y -= moved.y;
			mPanel.clipOffset = co;
		}
		if (mDrag != null) mDrag.UpdateScrollbars(false);
		if (done && onFinished != null) {
			current = this;
			onFinished();
			current = null;
		}
	}
}

/*
 * Keeps a horizontally scrolled area panel in step with the hole select HUD. Start sizes the
 * panel's clip region to the screen width in UI units. It derives left and right scroll limits
 * from the background width and scrolls to the last selected course button. Each frame the view's
 * center (clip offset plus clip region x) is compared with those limits to switch the HUD's guide
 * icons and to flag overscroll. A drag that ends while that flag is set makes the HUD load the
 * neighbouring area.
 */
using UnityEngine;
using System.Linq;
using Eagle;

/// <summary>
/// ステージ選択のスクロールエリアの境界判断等を行うスクリプト.
/// </summary>
public class HoleSelectAreaPanel : MonoBehaviour {
	[SerializeField]
	private UISprite areaBackground;
	/// <summary>
	/// Smallest and largest view-center x the panel can show without overscroll: half the view
	/// width, and background width minus that half.
	/// </summary>
	private float limitLeftPosition;
	private float limitRightPosition;
	/// <summary>
	/// オブジェクトの余裕部分.
	/// </summary>
	private float margin = 50.0f;
	/// <summary>
	/// ゾーン選択シーンへワープする為の外の余裕部分.
	/// </summary>
	private float outsideMargin = 150.0f;

	private UIPanel panel;
	private HoleSelectHUD hud;

	private bool isEdge = false;

	private CourseButton[] courseButtons;
	// 描画範囲.
	private float draggableSize;

	private UIPanel uiPanel;
	
	void Update()
	{
		// ガイドアイコンを更新
		UpdateGuideIcon();
		// 境界の外に出ているか.
		CheckEdge();
	}

	void Start()
	{
		hud = gameObject.transform.root.GetComponent<HoleSelectHUD>() as HoleSelectHUD;
		courseButtons = gameObject.GetComponentsInChildren<CourseButton>();
		UISprite background = gameObject.GetComponent<HoleSelectAreaPanel>().areaBackground;
		uiPanel = gameObject.GetComponent<UIPanel>();

		if (background != null) {
			// 描画範囲とする.
			draggableSize = background.width;
		}

		// Init must run before the centering step, because it resets the panel to the origin and
		// sets the clip region whose width the centering reads.
		Init();
		// ガイドアイコンを更新
		this.UpdateGuideIcon();

		AdjustLastSelectAreaCentering();
	}

	/// <summary>
	/// 最後に選択した区域の中央へパネルを移動.
	/// </summary>
	void AdjustLastSelectAreaCentering()
	{
		// 最後に選択したコースボタン（区域）が可視範囲内かチェック.
		object lastCourseNumObject = SharedObjectManager.Get(CourseButton.sharedKeySelectCourse);

		// 区域を選択するコースボタンがあり区域で選択した場合.
		if (lastCourseNumObject != null && this.courseButtons.Length > 0) {
			CourseButton courseButton
				= this.courseButtons.Where(button => button.CourseNum == (int)lastCourseNumObject).FirstOrDefault();
			if (courseButton == null) {
				return;
			}

			// 一番左の座標
			float leftPosition = uiPanel.clipRange.z / 2f;
			// 区域が左にいるなら何もしない.
			if (courseButton.transform.localPosition.x <= leftPosition) {
				return;
			}

			// 位置補正.
			float centerX = courseButton.transform.localPosition.x > draggableSize - leftPosition
				? draggableSize - leftPosition
				: courseButton.transform.localPosition.x;
			// Example: half view width 569, background 3000 and a button at x 1500 give centerX
			// 1500, panel x -931 and clip center 1500. A button at 2800 is clamped to 2431, so the
			// view never passes the right end.
			transform.localPosition = new Vector3(-(centerX - leftPosition),
			                                      transform.localPosition.y,
			                                      transform.localPosition.z);
			uiPanel.clipRange = new Vector4(centerX, uiPanel.clipRange.y, uiPanel.clipRange.z, uiPanel.clipRange.w);
		}
	}

	private void Init()
	{
		transform.localPosition = Vector3.zero;
		UIRoot root = transform.root.GetComponentInChildren<UIRoot>();
		// Converts screen pixels to UI units: a 1920x1080 screen with manual height 640 gives
		// 1.6875, so the view is about 1138 units wide.
		float scale = (float)Screen.height / (float)root.manualHeight ;
		panel = GetComponent<UIPanel>();
		Vector4 range = panel.baseClipRegion;
		range.x = Screen.width / scale / 2;
		range.z = Screen.width / scale;
		range.w = areaBackground.localSize.y;
		panel.baseClipRegion = range;
		
		limitLeftPosition = Screen.width / scale / 2;
		limitRightPosition = areaBackground.localSize.x - limitLeftPosition;

		// areaBackgroundのサイズに伴ってcolliderをリサイズする.
		Transform contents = transform.FindChild("Area Drag Panel Contents");
		// Without this child the drag-finished handler below is never registered, so drag warps to
		// other areas do not happen.
		if (contents == null) return;
		// 背景が中央なので、コンテンツは左半分に配置.
		contents.localPosition = new Vector3(areaBackground.localSize.x / 2, 0, 0);
		contents.GetComponent<BoxCollider>().size = areaBackground.localSize;

		// スクロールを監視したい.
		GetComponent<UIScrollView>().onDragFinished += OnDragFinished;
	}
	
	private void OnDragFinished()
	{
		if (hud == null) return;
		if (panel.clipOffset.x + panel.baseClipRegion.x < limitLeftPosition + margin && isEdge)
		{
			hud.LoadPrevHoleSelectScene();
			return;
		}
		if (panel.clipOffset.x + panel.baseClipRegion.x > limitRightPosition - margin && isEdge)
		{
			hud.LoadNextHoleSelectScene();
			return;
		}
	}
	
	private void UpdateGuideIcon()
	{
		if (hud == null) return;
		var leftActive = panel.clipOffset.x + panel.baseClipRegion.x < limitLeftPosition + margin;
		var rightActive = panel.clipOffset.x + panel.baseClipRegion.x > limitRightPosition - margin;
		hud.SetActiveGuideIcon(leftActive, rightActive);
	}
	
	private void CheckEdge()
	{
		// True when the view center lies more than 150 units beyond either limit. OnDragFinished
		// reads the value left by the last Update.
		isEdge = panel.clipOffset.x + panel.baseClipRegion.x < limitLeftPosition - outsideMargin || panel.clipOffset.x + panel.baseClipRegion.x > limitRightPosition + outsideMargin;
	}
}

//------------------------------------------------------------------------------
//
//	CurveTypeSelectReceiver.cs
//
//------------------------------------------------------------------------------
using UnityEngine;

public class CurveTypeSelectReceiver : MonoBehaviour {
	private SHOT_CURVE_DATA		shotCurveType;

	/// <summary>
	/// Index sent with OnClickTableButton when this entry is tapped; this class does not assign it.
	/// </summary>
	public int					selectIndex;
	private bool				isDrag;
	
	private UISlicedSprite		iconSprite;

	public SHOT_CURVE_DATA ShotCurveType {
		get { return this.shotCurveType; }
		// Assigning before Awake finds iconSprite still null, so the icon update fails.
		set {
			this.shotCurveType = value;
			this.SetIcon();
		}
	}

	//------------------------------------------------------------------------------
	void Awake () {
		this.iconSprite = transform.FindChild("icon").GetComponent<UISlicedSprite>();
	}

	void SetIcon() {

		UISpriteData spriteData = this.iconSprite.atlas.GetSprite(this.ShotCurveType.icon);
		this.iconSprite.spriteName = this.ShotCurveType.icon;
	}

	/// <summary>
	/// A release counts as a click only if no drag happened since the press; a press-down or a
	/// dragged release clears isDrag, so the next press starts fresh.
	/// </summary>
	private void OnPress(bool isPressed) {
		// ドラッグしてなければ
		if (!isPressed && !this.isDrag) {
			// ボタン押下処理
			SendMessageUpwards("OnClickTableButton", this.selectIndex);
		}else {
			this.isDrag = false;
		}
	}

	private void OnDrag(Vector2 delta) {
		this.isDrag = true;
	}
}

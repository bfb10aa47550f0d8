// Stand-in for NGUI's widgets (NGUI library): UIRect, UIWidget, sprites, labels, textures, atlases, panels, root and anchor hold their state; nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class UIRect : MonoBehaviour
{
	public GameObject cachedGameObject { get { return gameObject; } }
	public Transform cachedTransform { get { return transform; } }
}

public class UIWidget : UIRect
{
	public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

	[SerializeField] protected Color mColor = Color.white;
	[SerializeField] protected Pivot mPivot = Pivot.Center;
	[SerializeField] protected int mWidth = 100;
	[SerializeField] protected int mHeight = 100;
	[SerializeField] protected int mDepth;
	public bool autoResizeBoxCollider;

	public Color color { get { return mColor; } set { mColor = value; } }
	public float alpha { get { return mColor.a; } set { mColor.a = value; } }
	public int width { get { return mWidth; } set { mWidth = value; if (autoResizeBoxCollider) ResizeCollider(); } }
	public int height { get { return mHeight; } set { mHeight = value; if (autoResizeBoxCollider) ResizeCollider(); } }
	public int depth { get { return mDepth; } set { mDepth = value; } }
	public Pivot pivot { get { return mPivot; } set { mPivot = value; } }
	public Vector2 localSize { get { return new Vector2(mWidth, mHeight); } }
	// The legacy (2.x) size relative to the transform's scale.
	public virtual Vector2 relativeSize { get { return Vector2.one; } }

	// Fraction of the size that lies left of and below the pivot.
	public Vector2 pivotOffset
	{
		get {
			int p = (int)mPivot;
			return new Vector2((p % 3) * 0.5f, 1f - (p / 3) * 0.5f);
		}
	}

	// The widget's rectangle in its own transform's space, as min and max corners.
	internal void LocalRect(out Vector2 min, out Vector2 max)
	{
		Vector2 o = pivotOffset;
		min = new Vector2(-o.x * mWidth, -o.y * mHeight);
		max = new Vector2(min.x + mWidth, min.y + mHeight);
	}

	public void ResizeCollider()
	{
		BoxCollider box = GetComponent<BoxCollider>();
		if (box == null) return;
		Vector2 min, max;
		LocalRect(out min, out max);
		box.center = new Vector3((min.x + max.x) * 0.5f, (min.y + max.y) * 0.5f, box.center.z);
		box.size = new Vector3(mWidth, mHeight, box.size.z);
	}

	// Without art there is no pixel size to take: the widget keeps its size.
	public virtual void MakePixelPerfect() { }
}

public class UIBasicSprite : UIWidget
{
	[SerializeField] protected float mFillAmount = 1f;
	public float fillAmount { get { return mFillAmount; } set { mFillAmount = Mathf.Clamp01(value); } }
}

public class UISprite : UIBasicSprite
{
	[SerializeField] UIAtlas mAtlas;
	[SerializeField] string mSpriteName;
	public UIAtlas atlas { get { return mAtlas; } set { mAtlas = value; } }
	public string spriteName { get { return mSpriteName; } set { mSpriteName = value; } }
}

// NGUI 2.x sprite kinds, kept by the game's older prefabs: sprites with a different fill.
public class UISlicedSprite : UISprite { }
public class UIFilledSprite : UISprite { }
public class UITiledSprite : UISprite { }

public class UILabel : UIWidget
{
	[SerializeField] string mText = "";
	[SerializeField] int mFontSize = 16;
	public string text { get { return mText; } set { mText = value ?? ""; } }
	public int fontSize { get { return mFontSize; } set { mFontSize = value; } }
}

public class UITexture : UIBasicSprite
{
	public Texture mainTexture { get; set; }
	public Shader shader { get; set; }
	public Material material { get; set; }
}

public class UISpriteData
{
	public string name = "Sprite";
	public int x, y, width, height;
}

public class UIAtlas : MonoBehaviour
{
	[SerializeField] List<UISpriteData> mSprites = new List<UISpriteData>();
	[SerializeField] UIAtlas mReplacement;
	[SerializeField] Material material;

	public UIAtlas replacement { get { return mReplacement; } set { mReplacement = value == this ? null : value; } }
	public Material spriteMaterial { get { return mReplacement != null ? mReplacement.spriteMaterial : material; } set { if (mReplacement != null) mReplacement.spriteMaterial = value; else material = value; } }
	public List<UISpriteData> spriteList { get { return mReplacement != null ? mReplacement.spriteList : mSprites; } }

	public UISpriteData GetSprite(string name)
	{
		foreach (UISpriteData s in spriteList)
			if (s.name == name) return s;
		return null;
	}
}

public class UIPanel : UIRect
{
	[SerializeField] float mAlpha = 1f;
	[SerializeField] int mDepth;
	[SerializeField] Vector4 mClipRange;
	[SerializeField] Vector2 mClipOffset;
	public string sortingLayerName { get; set; }

	public float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01(value); } }
	public int depth { get { return mDepth; } set { mDepth = value; } }
	public Vector4 baseClipRegion { get { return mClipRange; } set { mClipRange = value; } }
	public Vector2 clipOffset { get { return mClipOffset; } set { mClipOffset = value; } }
	// The clip rectangle (center x, y, width, height) moved by the clip offset.
	public Vector4 clipRange
	{
		get { return new Vector4(mClipRange.x + mClipOffset.x, mClipRange.y + mClipOffset.y, mClipRange.z, mClipRange.w); }
		set { mClipRange = new Vector4(value.x - mClipOffset.x, value.y - mClipOffset.y, value.z, value.w); }
	}
	public Vector4 finalClipRegion
	{
		get {
			Vector4 r = clipRange;
			if (r.z <= 0f || r.w <= 0f) return new Vector4(r.x, r.y, Screen.width, Screen.height);
			return r;
		}
	}
}

public class UIRoot : MonoBehaviour
{
	public int manualHeight = 720;

	// Virtual pixels per screen pixel: the UI is laid out for manualHeight rows.
	public float pixelSizeAdjustment { get { return Screen.height > 0 ? (float)manualHeight / Screen.height : 1f; } }

	public static float GetPixelSizeAdjustment(GameObject go)
	{
		UIRoot root = go == null ? null : NGUITools.FindInParents<UIRoot>(go);
		return root != null ? root.pixelSizeAdjustment : 1f;
	}
}

public class UIAnchor : MonoBehaviour
{
	public Camera uiCamera;

	// An anchor given no camera uses the one that draws its layer.
	void Awake() { if (uiCamera == null) uiCamera = NGUITools.FindCameraForLayer(gameObject.layer); }
}

/*
 * Floating panel that marks a point on screen with its height difference and ground type. The
 * height grid drives it through two events hooked in SetHeightGridController: a position update
 * shows the object and refreshes both readouts, and disabling the grid hides it. Each frame,
 * Update projects a world position onto the screen and moves the inner panel there. That position
 * is the grid's, or the cup's in approach mode. SetHeightGridController must be called before the
 * first Update, since Update and OnDestroy use the grid without a null check.
 */
using UnityEngine;
using GolfUI;
using System.Collections.Generic;
using Eagle;

public class LandInfoUI : MonoBehaviour {
	[SerializeField]
	private UISprite[] normalSprites;

	[SerializeField]
	private UISprite[] hazardSprites;

	[SerializeField]
	private UILabel heightLabel;

	[SerializeField]
	private UISprite landSprite;

	// 状態に応じ色変化
	private static readonly Color32 upColor = new Color32(255, 73, 73, 255);
	private static readonly Color32 downColor = new Color32(200, 255, 255, 255);
	private static readonly Color32 flatColor = new Color32(255, 255, 255, 255);

	private Transform panelTransform;
	private Transform heightGridTransform;
	private float pixelSizeAdjustment;

	private int currentHeight;
	private GroundType currentGroundType;

	// ヨミ表示更新用HeightGrid
	private HeightGridController heightGrid;

	private bool isApproachMode;
	private Vector3 cupPosition;

	/// <summary>
	/// Types absent here, such as None, make UpdateGroundTypeSprite hide the land sprite instead of
	/// throwing.
	/// </summary>
	private static readonly Dictionary<GroundType, string> groundTypeSpriteName = new Dictionary<GroundType, string>() {
		{ GroundType.Bunker,     "Land bunker" },
		{ GroundType.Collar,     "Land collar" },
		{ GroundType.Fairway,    "Land fairway" },
		{ GroundType.Green,      "Land green" },
		{ GroundType.OutOfBound, "Land ob" },
		{ GroundType.Stone,      "Land stone" },
		{ GroundType.Rough,      "Land rough" },
		{ GroundType.SemiRough,  "Land semirough" },
		{ GroundType.HeavyRough, "Land heavyrough" },
		{ GroundType.WaterHazard,"Land waterhazard" },
		{ GroundType.Cup,        "Land cup" },
		{ GroundType.Tee,        "Land fairway" },
		{ GroundType.Water,      "Land waterbunker" },
		{ GroundType.WaterBunker,"Land waterbunker" },
		{ GroundType.BareGround, "Land Baregound" },
		{ GroundType.Ice,        "Land ice" },
		{ GroundType.Wood,       "Land wood" },
		{ GroundType.Iron,       "Land iron" },
		{ GroundType.Bounce,     "Land bounce" },
		{ GroundType.Stone_OB,   "Land ob" },
		{ GroundType.Wood_OB,    "Land ob" },
		{ GroundType.Iron_OB,    "Land ob" },
		{ GroundType.Bunker_OB,  "Land ob" },
	};

	public void SetHeightGridController(HeightGridController heightGrid) {
		this.heightGrid = heightGrid;
		// Both subscriptions are removed again in OnDestroy.
		heightGrid.onDisable += OnHeightGridDisable;
		heightGrid.onUpdatePosition += OnHeightGridUpdatePositioin;
		heightGridTransform = heightGrid.transform;
	}

	void Awake() {
		panelTransform = GetComponentInChildren<UIPanel>().transform;
		currentHeight = int.MaxValue; // 現在値が未設定の時用
		// None is the start value, so a first call with None is treated as no change.
		currentGroundType = GroundType.None;
		gameObject.SetActive(false);
	}

	void Start() {
		// Scales screen pixels into UI root units for the panel position.
		pixelSizeAdjustment = transform.root.GetComponentInChildren<UIRoot>().pixelSizeAdjustment;
	}
	
	void Update() {
		// Approach mode takes precedence and follows the cup even while the grid is inactive.
		if (isApproachMode) {
			UpdatePosition(cupPosition);
		} else if (heightGrid.gameObject.activeInHierarchy) {
			UpdatePosition(heightGridTransform.position);
		}
	}

	void OnDestroy() {
		heightGrid.onDisable -= OnHeightGridDisable;
		heightGrid.onUpdatePosition -= OnHeightGridUpdatePositioin;
	}

	private void OnHeightGridDisable() {
		gameObject.SetActive(false);
	}

	private void OnHeightGridUpdatePositioin(GroundType type, float height) {
		gameObject.SetActive(true);
		UpdateHeightLabel(height);
		UpdateGroundTypeSprite(type);
	}

	public void SetApproachMode(GolfPlayer player) {
		bool isOnEdge = GolfEngine.IsApproachShot(player.GolfBall);
		// On when GolfEngine reports an approach shot or the ball is on the green. Otherwise the
		// method returns and leaves the panel to the grid events.
		isApproachMode = isOnEdge || player.GolfBall.IsOnGreen();
		if (!isApproachMode) return;

		gameObject.SetActive(true);

		cupPosition = player.GolfBall.CupPosition;
		// Positive when the cup sits above the ball, which gives the label the up color.
		float height = cupPosition.y - player.BallPosition.y;
		UpdateHeightLabel(height);
		UpdateGroundTypeSprite(GroundType.Cup);
	}

	private void UpdatePosition(Vector3 worldPosition) {
		// 位置表示更新
		Vector3 pos = Camera.main.WorldToScreenPoint(worldPosition) * pixelSizeAdjustment;

		// worldPosition がカメラより後ろに行くとカメラの前に現れてしまうので
		// その場合は表示を移動しない
		if (pos.z > 0) {
			// Only x and y are used; z is zeroed so the panel stays on the UI plane.
			panelTransform.localPosition = new Vector3(pos.x, pos.y, 0);
		}
	}

	private void UpdateHeightLabel(float height) {
		// Rounded with Mathf.RoundToInt, which rounds halves to even, so 2.5 yards shows as 2.
		int newHeight = Mathf.RoundToInt(height.MeterToYard());

		// 変わっていなかったら何もしない
		if (newHeight == currentHeight) return;

		if (newHeight == 0) {
			heightLabel.text = "±0y";
			heightLabel.color = flatColor;
		} else {
			// Section format: 3 becomes "+3y" and -2 becomes "-2y"; zero is handled above as
			// "±0y".
			heightLabel.text = newHeight.ToString("+#y;-#y;");
			heightLabel.color = (newHeight > 0 ? upColor : downColor);
		}
	}

	private void UpdateGroundTypeSprite(GroundType type) {
		// 変わっていなかったら何もしない
		if (currentGroundType == type) return;

		// 地形表示更新
		if (groundTypeSpriteName.ContainsKey(type)) {
			landSprite.enabled = true;
			landSprite.spriteName = groundTypeSpriteName[type];
			landSprite.MakePixelPerfect();
		} else {
			landSprite.enabled = false;
		}

		// ペナルティ地面かどうか
		bool isPenalty = GroundTypeHelper.IsPenaltyGround(type);

		// ハザードサインの表示を切り替え
		foreach (var sprite in normalSprites) {
			sprite.enabled = !isPenalty;
		}

		foreach (var sprite in hazardSprites) {
			sprite.enabled = isPenalty;
		}
	}
}

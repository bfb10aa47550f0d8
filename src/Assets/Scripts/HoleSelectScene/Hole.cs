/*
 * Drives one hole icon on the hole-select screen. Awake caches child widgets from fixed child
 * paths, hides the medal and hole-in-one markers, and swaps in the board atlas for the selected
 * course. SetHoleInfo then takes the player's record for this hole, where null means locked. From
 * that record it refreshes the board sprites, label position, medals, colours and lock button.
 * Unlock state and stroke record both come from the stored holeInfo, so every Update method reads
 * the same value. Clicks are passed upward with the record only when the hole is unlocked.
 */
using UnityEngine;
using System.Collections;
using Solleren.Eagle.Network;
using System.Collections.Generic;
using System.Linq;
using Eagle;

public class Hole : MonoBehaviour
{
	public int holeNum;
	public HOLE_CATEGORY holeCategory;

	public static readonly string sharedKeySelectHole = "SelectCourse";
	public static readonly string sharedKeyUnlockHoleList = "UnlockHoleList";

	/// <summary>
	/// Locked icons are tinted dark grey and unlocked ones are drawn at full white; the font colour
	/// pairs below use the same locked/unlocked split.
	/// </summary>
	private static readonly Color32 iconColorLocked = new Color32(50, 50, 50, 255);
	private static readonly Color32 iconColorUnlocked = new Color32(255, 255, 255, 255);

	private static readonly Color32 fontColorLocked = new Color32(29, 22, 15, 255);
	private static readonly Color32 fontColorUnlocked = new Color32(66, 52, 35, 255);

	private static readonly Color32 fontWhiteColorLockedArea = new Color32(100, 100, 100, 255);
	private static readonly Color32 fontWhiteColorUnlockedArea = new Color32(255, 255, 255, 255);

	private int courseId;
	private COURSE_DATA courseData;

	private CharacterHoleInfo holeInfo;

	public int StrokeRecord
	{
		// Reads 0 both when the hole is locked and when it is unlocked but has no stroke record
		// yet. UpdateMedal and the hole-in-one checks treat 0 as nothing to show.
		get { return holeInfo != null && holeInfo.StrokeRecord.HasValue ? holeInfo.StrokeRecord.Value : 0; }
		private set { if (holeInfo != null) holeInfo.StrokeRecord = value; }
	}

	public int PlayPointsRecord
	{
		get { return holeInfo != null && holeInfo.PlayPointsRecord.HasValue ? holeInfo.PlayPointsRecord.Value : 0; }
		private set { if (holeInfo != null) holeInfo.PlayPointsRecord = value; }
	}

	private UIButton imageButton;

	private UISprite board;
	private UILabel holeLabel;

	private GameObject holeInOneObject;
	private GameObject medal1;
	private GameObject medal2;
	private GameObject medal3;

	/// <summary>
	/// A hole counts as unlocked exactly when SetHoleInfo received a non-null record. HoleIconRoot
	/// passes null for holes with no matching unlocked entry.
	/// </summary>
	private bool IsUnlocked()
	{
		return holeInfo != null;
	}

	private void Awake()
	{
		// The shared object under the course key must be a boxed int, or the cast throws. courseId
		// also picks the atlas here and the course's hole list in UpdateLockButton.
		courseId = (int)SharedObjectManager.Get(CourseButton.sharedKeySelectCourse); // 全体共通にしたので、共通オブジェクトから呼ぶ
		courseData = MasterDataManager.Instance.Get<CourseTable>().Get(courseId);

		imageButton = GetComponent<UIButton>();

		board  = transform.FindChild("Board Root/Board").GetComponent<UISprite>();
		holeLabel = transform.FindChild("Hole Label").GetComponent<UILabel>();

		medal1 = transform.FindChild("Medals/Medal1").gameObject;
		medal2 = transform.FindChild("Medals/Medal2").gameObject;
		medal3 = transform.FindChild("Medals/Medal3").gameObject;
		holeInOneObject = transform.FindChild("HoleIn1").gameObject;

		// Start with every marker hidden; UpdateBoard and UpdateMedal switch them on only once a
		// record arrives.
		holeInOneObject.SetActive(false);
		medal1.SetActive(false);
		medal2.SetActive(false);
		medal3.SetActive(false);

		// Runs before any SetHoleInfo call, so StrokeRecord is 0 here and the board gets its
		// sprites without a hole-in-one.
		SetAtlas(courseId);
	}

	private void SetAtlas(int courseId)
	{
		// D2 pads to two digits, so course 3 loads the resource "HoleChoiceIcon03". If no such
		// prefab exists, the board keeps its current atlas and sprites.
		string holeChoiceIconName = string.Format("HoleChoiceIcon{0:D2}", courseId);
		var prefab = Resources.Load(holeChoiceIconName, typeof(GameObject)) as GameObject;
		if (prefab == null)
		{
			return;
		}
		// Setting replacement on the board's existing atlas redirects that atlas reference to the
		// course atlas; the sprite names are then picked again from it.
		var prefabAtlas = prefab.GetComponent<UIAtlas>();

		//アトラスの差し替え
		board.atlas.replacement = prefabAtlas;

		UpdateBoard();
	}

	public void SetHoleInfo(CharacterHoleInfo holeInfo)
	{
		// Every Update method reads holeInfo, so it must be stored before any of them run.
		this.holeInfo = holeInfo;
		UpdateBoard();
		UpdateLabel();
		UpdateMedal();
		UpdateColor();
		UpdateLockButton();
	}

	private void UpdateColor()
	{
		board.color = (Color)GetHoleIconColor();
		holeLabel.color = (Color)GetFontColor();
	}

	private Color32 GetHoleIconColor()
	{
		return IsUnlocked() ? iconColorUnlocked : iconColorLocked;
	}
	private Color32 GetFontColor()
	{
		if (courseData.holeLabelFontWhite)
		{
			return IsUnlocked() ? fontWhiteColorUnlockedArea: fontWhiteColorLockedArea;
		}
		
		return  IsUnlocked() ? fontColorUnlocked : fontColorLocked;
	}

	private void UpdateBoard()
	{
		// A stroke record of exactly 1 is a hole-in-one.
		holeInOneObject.SetActive(StrokeRecord == 1);
		
			//ボードの切り替え
			board.spriteName = imageButton.normalSprite = GetBoardSpriteName(HOLE_CATEGORY.NORMAL, false);
			// The normal sprite is the "off" variant and the pressed sprite the "on" one.
			imageButton.pressedSprite = GetBoardSpriteName(HOLE_CATEGORY.HARD, true);
	}

	private string GetBoardSpriteName(HOLE_CATEGORY category, bool isActive)
	{
		// The name is built from the holeCategory field and StrokeRecord. For example, a HARD hole
		// with StrokeRecord 1 and isActive true gives "Hard_HIO_on", and a NORMAL hole with no
		// hole-in-one and isActive false gives "Nomal_off".
		string categoryName = (holeCategory == HOLE_CATEGORY.NORMAL) ? "Nomal" : "Hard";
		string holeInOneName = (StrokeRecord == 1) ? "_HIO" : string.Empty;
		string pressedName = isActive ? "on" : "off";

		return string.Format("{0}{1}_{2}", categoryName, holeInOneName, pressedName);
	}

	private void UpdateLabel()
	{
		Vector3 holeLabelPosition = holeLabel.transform.localPosition;
		// The course's offsets are added to the label's current local position rather than
		// assigned.
		holeLabelPosition.x += courseData.holeLabelOffsetX;
		holeLabelPosition.y += courseData.holeLabelOffsetY;
		holeLabel.transform.localPosition = holeLabelPosition;
	}

	private void UpdateMedal()
	{
		// Locked holes and holes with no record show no medals, and the medal offset below is then
		// not applied either.
		if (StrokeRecord == 0) return;

		HOLE_DATA holeData = holeInfo.GetHoleData();

		// Thresholds are par-1, par-2 and par-3, each floored at 1. For par 4, 3 strokes shows
		// medal1, 2 strokes shows medal1 and medal2, and 1 stroke shows all three. For par 3, the
		// last two thresholds both become 1.
		medal1.SetActive(StrokeRecord <= Mathf.Max(1, holeData.par - 1));
		medal2.SetActive(StrokeRecord <= Mathf.Max(1, holeData.par - 2));
		medal3.SetActive(StrokeRecord <= Mathf.Max(1, holeData.par - 3));

		// 基準位置を決める
		GameObject[] medalObjects = { medal1, medal2, medal3, holeInOneObject };
		// Shifts all three medals and the hole-in-one marker by the course's medal offset, added
		// to their current positions.
		foreach (GameObject medalObject in medalObjects)
		{
			Vector3 medalPosition = medalObject.transform.localPosition;
			medalPosition.x += courseData.holeMedalOffsetX;
			medalPosition.y += courseData.holeMedalOffsetY;
			medalObject.transform.localPosition = medalPosition;
		}
	}

	private void UpdateLockButton()
	{
		HoleLockButton lockButton = GetComponentInChildren<HoleLockButton>();
		// Holes with no HoleLockButton child skip this entirely.
		if (lockButton == null) return;

		if (IsUnlocked())
		{
			lockButton.gameObject.SetActive(false);
			return;
		}
		// A locked hole shows its lock button. The button gets the master code of the course hole
		// whose hole_num and category match this icon.
		lockButton.gameObject.SetActive(true);

		// ホールデータを取得する
		SortedList<int, HOLE_DATA> holes = MasterDataManager.Instance.Get<HoleTable>().GetHolesInCourse(courseId);

		// 自分自身のホールを LINQ で探す
		lockButton.HoleId = holes.Values.FirstOrDefault(h => h.hole_num == holeNum && h.category == holeCategory).code;
	}

	private void OnClick()
	{
		// Locked holes ignore clicks. Unlocked ones send OnHoleButtonClick with their record to
		// components on this object and its ancestors.
		if (IsUnlocked()) SendMessageUpwards("OnHoleButtonClick", holeInfo);
	}

	public void SetAtlas(UIAtlas atlas)
	{
		// Assigns the atlas directly, unlike SetAtlas(int), which sets a replacement, and then
		// picks the board sprites again.
		board.atlas = atlas;
		UpdateBoard();
	}
}

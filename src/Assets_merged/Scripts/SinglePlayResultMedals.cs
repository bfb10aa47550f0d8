/*
 * Shows up to three medals for a hole: their caption sprites depend on par, and their state
 * compares the medals held before this play with those held now. The medal count is par minus
 * strokes, clamped to 0..3, and a hole in one is always worth 3. SetHoleRecordAndReposition takes
 * the current stroke count from CharacterHoleInfo, not from the record.
 */
using UnityEngine;
using Solleren.Eagle.Network;

public class SinglePlayResultMedals : MonoBehaviour
{
	/// <summary>
	/// インスペクタでアタッチしていく
/// </summary>
	[SerializeField]
	private	GameObject[]	getEffects;
	/// <summary>
	/// いずれも現在この総ショットのホールで得ているメダルの枚数を基準に判定する
/// 現在枚数に満たない獲得枚数や、既に獲得した状態が表示されているオブジェクトは、スイッチを入れない
/// </summary>
	[SerializeField]
	private	GameObject[]	gotMedals;
	
	[SerializeField]
	UISprite[]		medalWords;
	
	string[] medalWordLabelNames
		= new string[] {
			"text_birdie",
			"text_eagle",
			"text_albatross",
			"text_hio"
		};
	
	public void SetHoleRecordAndReposition(HoleRecord record, int? beforeStrokeCount)
	{
		var holeInfo = CharacterHoleInfo.GetUnlockedHoleInfo(record.GetHoleId());
		int holeId = record.GetHoleId();
		int strokeCount = holeInfo.StrokeRecord.Value;
		SetMedalBgWords(record.GetPar());
		UpdateMedalGetInfo(holeId, strokeCount, beforeStrokeCount);
	}

	/// <summary>
	/// 獲得メダル枚数を算出する。引数はホールIDとストローク数。
/// </summary>
	public static int CalcMedalNum(int holeId, int? nullableStrokeCount)
	{
		if (!nullableStrokeCount.HasValue) { // nullの場合はアルゴリズムが破綻するので、それを回避とする
			return 0;
		}

		int strokeCount = nullableStrokeCount.Value;
		CharacterHoleInfo holeInfo = CharacterHoleInfo.GetUnlockedHoleInfo(holeId);
		int par = holeInfo.GetHoleData().par;
		int num = 0;

		// Example: par 4 with 2 strokes gives 2; par 4 with 5 strokes gives -1, clamped to 0; any
		// par with 1 stroke gives 3.
		if (strokeCount == 1) {
			num = 3;  // HIOは絶対値3のためのmagic number
		}
		else {
			int t = par - strokeCount;
			num = Mathf.Clamp(t, 0, 3);  // HIOから0の間でクランプする
		}
		return num;
	}

	void SetMedalBgWords(int parNum)
	{
		int[] ranking = null;
		// Each entry picks a caption from medalWordLabelNames for medal slots 0, 1 and 2; for par
		// 3 the second and third slots both use the last caption.
		switch (parNum) {
		case 3:
			ranking = new int[] { 0, 3, 3 };
			break;
		case 4:
			ranking = new int[] { 0, 1, 3 };
			break;
		case 5:
		case 6:
		case 7:
			ranking = new int[] { 0, 1, 2 };
			break;
		}

		int index = 0;
		foreach(int i in ranking) {
			var sprite = medalWords[index];
			sprite.spriteName = medalWordLabelNames[i];
			sprite.MakePixelPerfect();
			index++;
		}
	}

	void UpdateMedalGetInfo(int holeId, int strokeCount, int? beforeStrokeCount) {
		int beforeMedalNum = CalcMedalNum(holeId, beforeStrokeCount);
		// The after count never drops below the before count. Example: before 1 and after 3 play
		// the get effect on slots 1 and 2 and show slot 0 as already got.
		int afterMedalNum = Mathf.Max(CalcMedalNum(holeId, strokeCount), beforeMedalNum);

		for (int index = 0; index <= 2; index++) {
			getEffects[index].SetActive (index >= beforeMedalNum && index < afterMedalNum);
			gotMedals[index].SetActive (index < beforeMedalNum);
		}
	}
}

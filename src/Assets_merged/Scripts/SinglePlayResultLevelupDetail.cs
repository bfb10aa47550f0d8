/*
 * Shows what a level-up changed: max stamina before and after, and one row per sub-slot whose
 * count grew. SetBeforeAndCurrentLevels is the entry point, and both levels must be set before the
 * update methods read their data. Rows are taken from subslotRoots in order, and the unused
 * remainder is hidden.
 */
using UnityEngine;

public class SinglePlayResultLevelupDetail : MonoBehaviour
{
	// staminaは直接上書きする。
	[SerializeField] public GameObject staminaRoot;

	// subslotは追加可能性があるので余分に用意しておきます。配列が長くなっても構わないので、払い出す側で制御する。
	[SerializeField] public GameObject	subslotBanner;
	[SerializeField] public GameObject[]	subslotRoots;

	int beforeLevel;
	int currentLevel;
	LEVEL_DATA	beforeLevelData;
	LEVEL_DATA	currentLevelData;
	
	/// <summary>
	/// Indexed by slot position, so its order must match GetSlotCounts; the last two entries use
	/// the same sprite.
	/// </summary>
	string[] spriteNames = new string[] { "text head", "text tops", "text bottom", "text hands", "text shoes", "text club", "text Accesory", "text Accesory" };
	/// <summary>
	/// Setting a level also caches its LevelTable row, which the update methods read instead of
	/// looking it up again.
	/// </summary>
	public int BeforeLevel { 
		get { return beforeLevel; }
		set {
			beforeLevelData = MasterDataManager.Instance.Get<LevelTable>().Get(value);
			beforeLevel = value;
		}
	}
	public int CurrentLevel {
		get { return currentLevel; }
		set {
			currentLevelData = MasterDataManager.Instance.Get<LevelTable>().Get(value);
			currentLevel = value;
		}
	}
	
	public void SetBeforeAndCurrentLevels(int before, int current) {
		BeforeLevel = before;
		CurrentLevel = current;

		UpdateStaminaDetail();
		UpdateSubslotDetail();
	}
	void UpdateStaminaDetail() {
		GameObject beforeObj = staminaRoot.transform.Find ("before Label").gameObject;
		GameObject afterObj = staminaRoot.transform.Find("after Label").gameObject;

		var beforeLabel = beforeObj.GetComponent<UILabel>();
		var afterLabel = afterObj.GetComponent<UILabel>();

		beforeLabel.text = beforeLevelData.max_stamina.ToString ();
		afterLabel.text = currentLevelData.max_stamina.ToString ();
	}
	void UpdateSubslotDetail() {
		int count = 0;
		var beforeSlots = beforeLevelData.GetSlotCounts();
		var afterSlots = currentLevelData.GetSlotCounts();
		
		// 各サブスロット数を一つずつ確認して、差があれば表示用ゲームオブジェクトを初期化して出力し、数を増やす。
		for (int slotIndex = 0; slotIndex < beforeSlots.Count; slotIndex++) {
			// Only an increase produces a row. The loop bound comes from the before list, so the
			// after list must be at least as long, and subslotRoots needs one entry for every
			// increase. Example: before {1,1,0} and after {1,2,1} fill rows 0 and 1 for slot
			// indices 1 and 2.
			if (beforeSlots [slotIndex] < afterSlots [slotIndex]) {
				GameObject root = subslotRoots[count];
				root.SetActive(true);
				
				var beforeObj = root.transform.Find("before Label").gameObject;
				var afterObj = root.transform.Find("after Label").gameObject;
				
				var beforeLabel = beforeObj.GetComponent<UILabel>();
				var afterLabel = afterObj.GetComponent<UILabel>();
				
				beforeLabel.text = beforeSlots[slotIndex].ToString ();
				afterLabel.text = afterSlots[slotIndex].ToString();
				
				UISprite sprite = root.transform.Find ("text slot").GetComponent<UISprite>();
				
				sprite.spriteName = spriteNames[slotIndex];
				sprite.MakePixelPerfect();
				
				count++;
			}
		}
		
		// count: 変更のあったスロットの総数
		subslotBanner.SetActive(count > 0);
		for (; count < subslotRoots.Length; count++) {
			subslotRoots[count].SetActive(false);
		}
	}
}

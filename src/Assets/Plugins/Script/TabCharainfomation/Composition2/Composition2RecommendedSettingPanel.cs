/*
 * Ties the rarity checkboxes to a bitmask kept in the user info, where checkbox i stands for
 * rarity i+1. Unchecking every box restores the previously saved mask.
 */
using UnityEngine;

public class Composition2RecommendedSettingPanel : MonoBehaviour {

	public UIToggle[] checkBoxes;

	void Awake () {
		SetSetting(WebAPIManager.GetInstance().UserInfo.CompositionRaritySetting);
	}
	
	void SetSetting(int setting) {
		// 一つも指定されていないときは 1* のみ有効に
		if(setting == 0){
			// This changes only the display; the stored value stays 0 until a checkbox changes.
			setting |= GetRarityBitFlag(1);
		}
		for(int i=0; i < checkBoxes.Length; i ++) {
			int rarity = i + 1;
			checkBoxes[i].isChecked = ContainsRaritySetting(setting, rarity);
		}
	}

	// Unity Objectから呼ばれるのでprivate
	void OnCheckBoxActivate(bool isActive) {
		int newSetting = 0;
		for(int i=0; i < checkBoxes.Length; i ++) {
			if(checkBoxes[i].isChecked) {
				newSetting |= GetRarityBitFlag(i + 1);
			}
		}
		
		// 0 の場合は前回の値が保存されるようにしたかったので空の数字を入れないで置く
		int saveNumber = newSetting == 0 ? WebAPIManager.GetInstance().UserInfo.CompositionRaritySetting : newSetting;
		SetSetting(saveNumber);
		WebAPIManager.GetInstance().UserInfo.CompositionRaritySetting = saveNumber;
	}

	public static int GetRarityBitFlag(int rarity) {
		// Rarity 3 gives 1 << 2 = 4; a mask of 5 therefore holds rarities 1 and 3.
		return (1 << (rarity -1));
	}
	public static bool ContainsRaritySetting(int settung, int rarity) {
		return (settung & GetRarityBitFlag(rarity)) != 0;
	}
}

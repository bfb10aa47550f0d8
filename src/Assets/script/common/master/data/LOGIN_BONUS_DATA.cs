/*
 * Login bonus row that holds separate male and female item codes. GetItemData picks one based on
 * the current character's gender.
 */
using System;
using Solleren.Eagle.Network;

[System.Serializable]
public class LOGIN_BONUS_DATA : DATA
{
	public int level;
	public PRESENT_TYPE present_type;
	public int male_master_item_code;
	public int female_master_item_code;
	public int amount;
	public int initial_skill_level;
	
	public ITEM_DATA GetItemData()
	{
		// MALE takes the male code and any other gender value takes the female code. A zero code
		// returns null without reaching the item table.
		GENDER myGender = (GENDER)WebAPIManager.GetInstance().CharacterInfo.Gender;
		int itemCode = myGender == GENDER.MALE ? male_master_item_code : female_master_item_code;
		if(itemCode == 0)
			return null;
		return MasterDataManager.Instance.Get<ItemTable>().Get(itemCode);
	}
}

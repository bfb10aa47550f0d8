/*
 * Shop lineup row that points at an item by master_item_code. IsStoreSet reads any non-zero
 * store_set_flag as true, and ItemData looks the item up through MasterDataManager on each access.
 */
using System;

[System.Serializable]
public class ITEM_LINEUP_DATA : DATA
{
	public int master_item_code;
	public int shop_type;
	public int initial_skill_level;
	public int amount;
	public int base_cp;
	public int cp;
	public int store_set_flag;
	public string name;
	public string description;
	public int unlocking_item_code;
	public string unlocking_description;
	
	//--------------
	// プロパティ
	//--------------
	public bool IsStoreSet
	{
		get { return store_set_flag != 0; }
	}
	
	public ITEM_DATA ItemData
	{
		get { return MasterDataManager.Instance.GetItemData(this.master_item_code); }
	}
}

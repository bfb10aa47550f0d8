/*
 * Loads reward rows numbered in row order. Each row holds a name, a present type, male and female
 * item codes, an initial skill level and an amount. RewardTable.Get(string) finds a reward by
 * name, and GetItemData resolves the item for the player's gender.
 */
using System;
using Solleren.Eagle.Network;
using System.Linq;

/// <summary>
/// 報酬のデータ
/// </summary>
[Serializable]
public class REWARD_DATA : DATA
{
	public string name;
	public PRESENT_TYPE reward_type;
	public int male_master_item_code;
	public int female_master_item_code;
	public int initial_skill_level;
	public int amount;

	/// <summary>
	/// アイテムデータを取得
	/// </summary>
	public ITEM_DATA GetItemData()
	{
		GENDER gender = (GENDER)WebAPIManager.GetInstance().CharacterInfo.Gender;

		// Any gender other than MALE uses the female code, and a code of 0 means no item, so the
		// method returns null.
		int itemCode = (gender == GENDER.MALE) ? male_master_item_code : female_master_item_code;

		//空ならnull返す
		if (itemCode == 0) return null;

		//あればそのマスタデータ返す。
		return MasterDataManager.Instance.Get<ItemTable>().Get(itemCode);

	}
};

/// <summary>
/// 報酬テーブル
/// </summary>
public class RewardTable : TableBase<RewardTable, REWARD_DATA>
{
	int code = 0;
	protected override void AddData(FieldReader reader)
	{
		REWARD_DATA reward_data = new REWARD_DATA();

		reward_data.code = ++code;
		reward_data.name = reader.Get("name");
		reward_data.reward_type = (PRESENT_TYPE)reader.Read_int("reward_type");
		reward_data.male_master_item_code = reader.Read_int("male_master_item_code");
		reward_data.female_master_item_code = reader.Read_int("female_master_item_code");
		reward_data.initial_skill_level = reader.Read_int("initial_skill_level");
		reward_data.amount = reader.Read_int("amount");

		Add(reward_data);
	}

	public REWARD_DATA Get(string name)
	{
		// Returns the first row with that name in code order, which is file order, or null if none
		// matches; names need not be unique.
		return list.Values.FirstOrDefault(d => d.name == name);
	}
}

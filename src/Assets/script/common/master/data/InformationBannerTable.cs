/*
 * Loads banner rows and returns those of one banner type.
 */
using System.Collections.Generic;

public class InformationBannerTable : TableBase<InformationBannerTable, INFORMATION_BANNER_DATA> {	
	void _unusedAOTHint ()
	{
		var daken = new SortedList<int, INFORMATION_BANNER_DATA>();
		daken.Clear();
	}
	protected override void AddData (FieldReader reader)
	{
		INFORMATION_BANNER_DATA data = new INFORMATION_BANNER_DATA();
		// There is no code check, so every row read is added, including a zero code.
		data.code = reader.Read_int("code");
		// The int follows the enum's declaration order: 0 is Home and 1 is TradeShop.
		data.bannerType = (INFORMATION_BANNER_DATA.BannerType)reader.Read_int("banner_type");
		data.imageName = reader.Get("image_name");
		data.sceneName = reader.Get("scene_name");
        Add(data);
	}
	
	public List<INFORMATION_BANNER_DATA> GetByType(INFORMATION_BANNER_DATA.BannerType type)
	{
		// FindAll builds a new list, which is empty when no banner has the type.
		return this.All().FindAll((INFORMATION_BANNER_DATA data) => { return data.bannerType == type; });
	}
}

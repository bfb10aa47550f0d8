using System.Collections.Generic;
using LitJson;

namespace Solleren.Eagle.Network
{
	/// <summary>
	/// リプレイバトルの報酬
	/// </summary>
	[System.Serializable]
	public class ReplayBattleRewardInfo
	{
		public int PlayerPp { get; set; }
		public int PlayerGold { get; set; }
		public int PlayerGachaPoint { get; set; }
		public int PlayerExperience { get; set; }
		public List<PresentItemInfo> PresentItems { get; set; }

		public static ReplayBattleRewardInfo Create(JsonData jsonData)
		{
			if (jsonData == null) { return null; }
			var d = new ReplayBattleRewardInfo();
			JsonData value;
			if (jsonData.TryGetValue("playerPp", out value)) { d.PlayerPp = (int)value; }
			if (jsonData.TryGetValue("playerGold", out value)) { d.PlayerGold = (int)value; }
			if (jsonData.TryGetValue("playerGachaPoint", out value)) { d.PlayerGachaPoint = (int)value; }
			if (jsonData.TryGetValue("playerExperience", out value)) { d.PlayerExperience = (int)value; }
			d.PresentItems = PresentItemInfo.CreateList(jsonData.GetValueOrDefault("presentItems")) ?? new List<PresentItemInfo>();
			return d;
		}
	}
}

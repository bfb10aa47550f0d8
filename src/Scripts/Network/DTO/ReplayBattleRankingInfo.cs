using System.Collections.Generic;
using LitJson;

namespace Solleren.Eagle.Network
{
	/// <summary>
	/// リプレイバトルのランキングの1行
	/// </summary>
	[System.Serializable]
	public class ReplayBattleRankingInfo
	{
		public int CharacterId { get; set; }
		public string Name { get; set; }
		public int Rank { get; set; }
		public string DisplayRank { get; set; }
		public int Rating { get; set; }

		public static ReplayBattleRankingInfo Create(JsonData jsonData)
		{
			if (jsonData == null) { return null; }
			var d = new ReplayBattleRankingInfo();
			JsonData value;
			if (jsonData.TryGetValue("characterId", out value)) { d.CharacterId = (int)value; }
			if (jsonData.TryGetValue("name", out value)) { d.Name = (string)value; }
			if (jsonData.TryGetValue("rank", out value)) { d.Rank = (int)value; }
			if (jsonData.TryGetValue("displayRank", out value)) { d.DisplayRank = (string)value; }
			if (jsonData.TryGetValue("rating", out value)) { d.Rating = (int)value; }
			return d;
		}

		public static List<ReplayBattleRankingInfo> CreateList(JsonData jsonData)
		{
			if (jsonData == null) { return null; }
			var l = new List<ReplayBattleRankingInfo>();
			for (int i = 0; i < jsonData.Count; ++i)
			{
				l.Add(Create(jsonData[i]));
			}
			return l;
		}
	}
}

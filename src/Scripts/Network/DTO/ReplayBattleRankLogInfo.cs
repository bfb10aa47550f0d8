using System.Collections.Generic;
using LitJson;

namespace Solleren.Eagle.Network
{
	/// <summary>
	/// 過去シーズンのクラス記録
	/// </summary>
	[System.Serializable]
	public class ReplayBattleRankLogInfo
	{
		public int SeasonCode { get; set; }
		public string SeasonName { get; set; }
		public string SeasonTerm { get; set; }
		public int Rank { get; set; }
		public int RankPoints { get; set; }

		public static ReplayBattleRankLogInfo Create(JsonData jsonData)
		{
			if (jsonData == null) { return null; }
			var d = new ReplayBattleRankLogInfo();
			JsonData value;
			if (jsonData.TryGetValue("seasonCode", out value)) { d.SeasonCode = (int)value; }
			if (jsonData.TryGetValue("seasonName", out value)) { d.SeasonName = (string)value; }
			if (jsonData.TryGetValue("seasonTerm", out value)) { d.SeasonTerm = (string)value; }
			if (jsonData.TryGetValue("rank", out value)) { d.Rank = (int)value; }
			if (jsonData.TryGetValue("rankPoints", out value)) { d.RankPoints = (int)value; }
			return d;
		}

		public static List<ReplayBattleRankLogInfo> CreateList(JsonData jsonData)
		{
			if (jsonData == null) { return null; }
			var l = new List<ReplayBattleRankLogInfo>();
			for (int i = 0; i < jsonData.Count; ++i)
			{
				l.Add(Create(jsonData[i]));
			}
			return l;
		}
	}
}

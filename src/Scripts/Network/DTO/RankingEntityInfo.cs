using System.Collections.Generic;
using LitJson;

namespace Solleren.Eagle.Network
{
	/// <summary>
	/// ランキングの1行 (個人またはチーム)
	/// </summary>
	[System.Serializable]
	public class RankingEntityInfo
	{
		public int Rank { get; set; }
		public int EntityId { get; set; }
		public string Name { get; set; }
		public int Value1 { get; set; }
		public int? Value2 { get; set; }

		public static RankingEntityInfo Create(JsonData jsonData)
		{
			if (jsonData == null) { return null; }
			var d = new RankingEntityInfo();
			JsonData value;
			if (jsonData.TryGetValue("rank", out value)) { d.Rank = (int)value; }
			if (jsonData.TryGetValue("entityId", out value)) { d.EntityId = (int)value; }
			if (jsonData.TryGetValue("name", out value)) { d.Name = (string)value; }
			if (jsonData.TryGetValue("value1", out value)) { d.Value1 = (int)value; }
			if (jsonData.TryGetValue("value2", out value)) { d.Value2 = (int?)value; } else { d.Value2 = null; }
			return d;
		}

		public static List<RankingEntityInfo> CreateList(JsonData jsonData)
		{
			if (jsonData == null) { return null; }
			var l = new List<RankingEntityInfo>();
			for (int i = 0; i < jsonData.Count; ++i)
			{
				l.Add(Create(jsonData[i]));
			}
			return l;
		}
	}
}

using System.Collections.Generic;
using LitJson;

namespace Solleren.Eagle.Network
{
	/// <summary>
	/// プレゼントボックスのアイテム
	/// </summary>
	[System.Serializable]
	public class PresentItemInfo
	{
		public int Id { get; set; }
		public int PresentType { get; set; }
		public int? MasterItemCode { get; set; }
		public int Amount { get; set; }
		public string Title { get; set; }
		public string Description { get; set; }
		public string CreatedAt { get; set; }
		public string ExpiredAt { get; set; }

		public static PresentItemInfo Create(JsonData jsonData)
		{
			if (jsonData == null) { return null; }
			var d = new PresentItemInfo();
			JsonData value;
			if (jsonData.TryGetValue("id", out value)) { d.Id = (int)value; }
			if (jsonData.TryGetValue("presentType", out value)) { d.PresentType = (int)value; }
			if (jsonData.TryGetValue("masterItemCode", out value)) { d.MasterItemCode = (int?)value; } else { d.MasterItemCode = null; }
			if (jsonData.TryGetValue("amount", out value)) { d.Amount = (int)value; }
			if (jsonData.TryGetValue("title", out value)) { d.Title = (string)value; }
			if (jsonData.TryGetValue("description", out value)) { d.Description = (string)value; }
			if (jsonData.TryGetValue("createdAt", out value)) { d.CreatedAt = (string)value; }
			if (jsonData.TryGetValue("expiredAt", out value)) { d.ExpiredAt = (string)value; }
			return d;
		}

		public static List<PresentItemInfo> CreateList(JsonData jsonData)
		{
			if (jsonData == null) { return null; }
			var l = new List<PresentItemInfo>();
			for (int i = 0; i < jsonData.Count; ++i)
			{
				l.Add(Create(jsonData[i]));
			}
			return l;
		}
	}
}

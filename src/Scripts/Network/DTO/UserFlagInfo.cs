using System.Collections.Generic;
using LitJson;

namespace Solleren.Eagle.Network
{
	/// <summary>
	/// ユーザフラグ (キーと値)
	/// </summary>
	[System.Serializable]
	public class UserFlagInfo
	{
		public string Key { get; set; }
		public string Value { get; set; }

		public static UserFlagInfo Create(JsonData jsonData)
		{
			if (jsonData == null) { return null; }
			var d = new UserFlagInfo();
			JsonData value;
			if (jsonData.TryGetValue("key", out value)) { d.Key = (string)value; }
			if (jsonData.TryGetValue("value", out value)) { d.Value = (string)value; }
			return d;
		}

		public static List<UserFlagInfo> CreateList(JsonData jsonData)
		{
			if (jsonData == null) { return null; }
			var l = new List<UserFlagInfo>();
			for (int i = 0; i < jsonData.Count; ++i)
			{
				l.Add(Create(jsonData[i]));
			}
			return l;
		}
	}
}

/*
 * Holds one character's record for a numbered trial stage and moves it between LitJson data and a
 * JSON-shaped string. Create fills a new instance key by key. CreateList and ParseList apply
 * Create to each element of an array, and Parse turns raw text into JsonData first. ToString
 * writes the same key names back, so its output has the shape that Parse reads.
 */
using System.Collections.Generic;
using LitJson;

namespace Solleren.Eagle.Network
{
	[System.Serializable]
	public class CharacterTrialStageLogInfo
	{
		public CharacterTrialStageLogInfo() { }
		
		public CharacterTrialStageLogInfo(int characterId, int trialStageNumber, int trophyCount, string state, int? playPointRecord, int? clearTimeRecord)
		{
			CharacterId = characterId;
			TrialStageNumber = trialStageNumber;
			TrophyCount = trophyCount;
			State = state;
			PlayPointRecord = playPointRecord;
			ClearTimeRecord = clearTimeRecord;
		}
		
		/// <summary>
		/// Exact, case-sensitive match on the literal "Cleared"; a null or differently cased State
		/// gives false.
		/// </summary>
		public bool IsStageCleared { get { return State == "Cleared"; } }

		public int CharacterId { get; set; }
		public int TrialStageNumber { get; set; }
		public int TrophyCount { get; set; }
		public string State { get; set; }
		public int? PlayPointRecord { get; set; }
		public int? ClearTimeRecord { get; set; }
		
		/// <summary>
		/// Keys come out in declared order with no spaces. State goes between quotes as it stands,
		/// so a null State prints as "state":"". An unset record prints the bare word null, e.g.
		/// "playPointRecord":null.
		/// </summary>
		public override string ToString()
		{
			var str = new string[]{
				"\"characterId\":" + CharacterId.ToString(),
				"\"trialStageNumber\":" + TrialStageNumber.ToString(),
				"\"trophyCount\":" + TrophyCount.ToString(),
				"\"state\":\"" + State + "\"",
				"\"playPointRecord\":" + (PlayPointRecord != null ? PlayPointRecord.ToString() : "null"),
				"\"clearTimeRecord\":" + (ClearTimeRecord != null ? ClearTimeRecord.ToString() : "null"),
			};
			return "{" + string.Join(",", str) + "}";
		}

		public static CharacterTrialStageLogInfo Create(global::LitJson.JsonData jsonData)
		{
			// Absent keys keep the defaults of a new instance: 0 for the ints and null for State
			// and both records.
			if (jsonData == null) { return null; }
			var d = new CharacterTrialStageLogInfo();
			global::LitJson.JsonData value;
			
			if (jsonData.TryGetValue("characterId", out value))
			{
				d.CharacterId = (int)value;
			}
			
			if (jsonData.TryGetValue("trialStageNumber", out value))
			{
				d.TrialStageNumber = (int)value;
			}
			
			if (jsonData.TryGetValue("trophyCount", out value))
			{
				d.TrophyCount = (int)value;
			}
			
			if (jsonData.TryGetValue("state", out value))
			{
				d.State = (string)value;
			}
			
			if (jsonData.TryGetValue("playPointRecord", out value))
			{
				d.PlayPointRecord = (int?)value;
			}
			else
			{
				d.PlayPointRecord = null;
			}
			
			if (jsonData.TryGetValue("clearTimeRecord", out value))
			{
				d.ClearTimeRecord = (int?)value;
			}
			else
			{
				d.ClearTimeRecord = null;
			}
			
			return d;
		}

		public static List<CharacterTrialStageLogInfo> CreateList(global::LitJson.JsonData jsonData)
		{
			if (jsonData == null) { return null; }
			var l = new List<CharacterTrialStageLogInfo>();
			// Reads by index up to Count, so jsonData is expected to be an array. A null element
			// becomes a null entry because Create returns null for it, and an empty array gives an
			// empty list rather than null.
			for (int i = 0; i < jsonData.Count; ++i)
			{
				l.Add(Create(jsonData[i]));
			}
			
			return l;
		}

		public static CharacterTrialStageLogInfo Parse(string json) { return Create(global::LitJson.JsonMapper.ToObject(json)); }
		public static List<CharacterTrialStageLogInfo> ParseList(string json) { return CreateList(global::LitJson.JsonMapper.ToObject(json)); }
	}
}

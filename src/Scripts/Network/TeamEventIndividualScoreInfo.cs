using System.Collections.Generic;
using LitJson;

namespace Solleren.Eagle.Network
{
	/// <summary>
	/// チームイベント個人スコア情報
	/// </summary>
	[System.Serializable()]
	public class TeamEventIndividualScoreInfo
	{
		// シェアードオブジェクトキー
		public readonly static string SharedObjectKey = "TeamEventIndividualScoreInfo";

		/// <summary>
		/// キャラクターID
		/// </summary>
		public int CharacterId { get; set; }

		/// <summary>
		/// チームイベント参加合計ポイント
		/// </summary>
		public int TotalPp { get; set; }

		/// <summary>
		/// チームへの貢献ポイント
		/// </summary>
		public int TeamPp { get; set; }

		public static TeamEventIndividualScoreInfo Create (JsonData jsonData)
		{
			if (null == jsonData) {
				return null;
			}
			TeamEventIndividualScoreInfo result = new TeamEventIndividualScoreInfo ();
			JsonData temp;
			if (jsonData.TryGetValue ("characterId", out temp)) {
				result.CharacterId = (int)temp;
			}
			if (jsonData.TryGetValue ("totalPp", out temp)) {
				result.TotalPp = (int)temp;
			}
			if (jsonData.TryGetValue ("teamPp", out temp)) {
				result.TeamPp = (int)temp;
			}
			return result;
		}

		public static List<TeamEventIndividualScoreInfo> CreateList (JsonData jsonData)
		{
			if (null == jsonData) {
				return null;
			}
			List<TeamEventIndividualScoreInfo> result = new List<TeamEventIndividualScoreInfo> ();
			for (int i = 0; i < jsonData.Count; i++) {
				result.Add (TeamEventIndividualScoreInfo.Create (jsonData [i]));
			}
			return result;
		}
	}
}

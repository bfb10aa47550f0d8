/*
 * Holds a guild's score state for one team event, including its combo window, and builds it from
 * JSON through Parse, Create and their list forms. TeamEvent looks up the event's master row by
 * MasterTeamEventCode each time it is read. ComboCoefficient uses that row to turn ComboPlayerNum
 * into a capped multiplier. InComboTime compares the stored combo start and end strings with the
 * server clock from WebAPIManager, so both the master data and the web API instance must be
 * available before these properties are read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using LitJson;
namespace Solleren.Eagle.Network
{
	/// <summary>
	/// チームイベントスコア情報
	/// </summary>
	[System.Serializable()]
	public class TeamEventTeamScoreInfo
	{
		// コンストラクタ
		public TeamEventTeamScoreInfo ()
		{
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="guildId">ギルドID</param>
		/// <param name="masterTeamEventCode">チームイベントCODE</param>
		/// <param name="totalTep">チームイベント貢献合計ポイント</param>
		/// <param name="totalPp">チームイベント参加合計ポイント</param>
		/// <param name="comboTep">チームイベント貢献連鎖ポイント</param>
		/// <param name="comboPp">チームイベント参加連鎖ポイント</param>
		/// <param name="comboPlayerNum">コンボ参加人数</param>
		/// <param name="comboStartAt">連鎖開始時間（ISO形式:UTC)</param>
		/// <param name="comboEndAt">連鎖終了時間(ISO形式:UTC)</param>
		/// <param name="history">発生ログ情報</param>
		public TeamEventTeamScoreInfo (int guildId, int masterTeamEventCode, int totalTep, int totalPp, int comboTep, int comboPp, int comboPlayerNum, string comboStartAt, string comboEndAt, string history)
		{
			this.GuildId = guildId;
			this.MasterTeamEventCode = masterTeamEventCode;
			this.TotalTep = totalTep;
			this.TotalPp = totalPp;
			this.ComboTep = comboTep;
			this.ComboPp = comboPp;
			this.ComboPlayerNum = comboPlayerNum;
			this.ComboStartAt = comboStartAt;
			this.ComboEndAt = comboEndAt;
			this.History = history;
		}

		// シェアードオブジェクトキー
		public readonly static string SharedObjectKey = "TeamEventTeamScoreInfo";

		// シェアードオブジェクト時間キー
		public readonly static string SharedObjectTimeKey = "TeamEventTeamScoreInfoTime";

		// チームイベントマスターデータを参照
		public TEAM_EVENT_DATA TeamEvent {
			get {
				// Runs a fresh master-table lookup on every read. Nothing is cached, so a change
				// to MasterTeamEventCode takes effect right away.
				return MasterDataManager.Instance.Get<TeamEventTable>().Get(this.MasterTeamEventCode);
			}
		}

		// COMBO時間中か
		public bool InComboTime {
			get {
				// A missing start or end string means there is no combo window, so the answer is
				// false.
				if (null == this.ComboStartAt || null == this.ComboEndAt) {
					return false;
				} else {
					DateTime now = WebAPIManager.GetInstance().WebAPI.ServerTime;
					// Both strings are parsed on every read, and the window is half-open. With a
					// start of 10:00 and an end of 10:30, a server time of 10:00 is inside and
					// 10:30 is not.
					return DateTime.Parse(this.ComboStartAt) <= now && now < DateTime.Parse(this.ComboEndAt);
				}
			}
		}

		// COMBO係数
		public float ComboCoefficient {
			get {
				// Adds comboPercent for each combo player, capped at comboPercentMax. With 5% per
				// player and a 20% cap, 3 players give 1 + min(0.20, 0.15) = 1.15, and 6 players
				// give 1 + min(0.20, 0.30) = 1.2. Zero players give 1.0.
				return 1.0f + Mathf.Min( this.TeamEvent.comboPercentMax / 100.0f,  this.TeamEvent.comboPercent / 100.0f  * this.ComboPlayerNum);
			}
		}

		/// <summary>
		/// ギルドID
		/// </summary>
		public int GuildId { get; set; }

		/// <summary>
		/// チームイベントCODE
		/// </summary>
		public int MasterTeamEventCode { get; set; }

		/// <summary>
		/// チームイベント貢献合計ポイント
		/// </summary>
		public int TotalTep { get; set; }

		/// <summary>
		/// チームイベント参加合計ポイント
		/// </summary>
		public int TotalPp { get; set; }

		/// <summary>
		/// チームイベント貢献連鎖ポイント
		/// </summary>
		public int ComboTep { get; set; }

		/// <summary>
		/// チームイベント参加連鎖ポイント
		/// </summary>
		public int ComboPp { get; set; }

		/// <summary>
		/// コンボ参加人数
		/// </summary>
		public int ComboPlayerNum { get; set; }

		/// <summary>
		/// 連鎖開始時間（ISO形式:UTC)
		/// </summary>
		public string ComboStartAt { get; set; }

		/// <summary>
		/// 連鎖終了時間(ISO形式:UTC)
		/// </summary>
		public string ComboEndAt { get; set; }

		/// <summary>
		/// 発生ログ情報
		/// </summary>
		public string History { get; set; }

		public override string ToString ()
		{
			// Ints are written bare, and the time and history strings go between quotes exactly as
			// stored, so a null string shows as "".
			string[] items = {
				"\"guildId\":" + this.GuildId ,
				"\"masterTeamEventCode\":" + this.MasterTeamEventCode ,
				"\"totalTep\":" + this.TotalTep ,
				"\"totalPp\":" + this.TotalPp ,
				"\"comboTep\":" + this.ComboTep ,
				"\"comboPp\":" + this.ComboPp ,
				"\"comboPlayerNum\":" + this.ComboPlayerNum ,
				"\"comboStartAt\":\"" + this.ComboStartAt + "\"",
				"\"comboEndAt\":\"" + this.ComboEndAt + "\"",
				"\"history\":\"" + this.History + "\""
			};
			return "{" + string.Join (",", items) + "}";
		}

		public static TeamEventTeamScoreInfo Create (JsonData jsonData)
		{
			// A null tree gives a null result. Any missing key keeps its default of 0 or null.
			if (null == jsonData) {
				return null;
			}
			TeamEventTeamScoreInfo result = new TeamEventTeamScoreInfo ();
			JsonData temp;
			if (jsonData.TryGetValue ("guildId", out temp)) {
				result.GuildId = (int)temp;
			}
			if (jsonData.TryGetValue ("masterTeamEventCode", out temp)) {
				result.MasterTeamEventCode = (int)temp;
			}
			if (jsonData.TryGetValue ("totalTep", out temp)) {
				result.TotalTep = (int)temp;
			}
			if (jsonData.TryGetValue ("totalPp", out temp)) {
				result.TotalPp = (int)temp;
			}
			if (jsonData.TryGetValue ("comboTep", out temp)) {
				result.ComboTep = (int)temp;
			}
			if (jsonData.TryGetValue ("comboPp", out temp)) {
				result.ComboPp = (int)temp;
			}
			if (jsonData.TryGetValue ("comboPlayerNum", out temp)) {
				result.ComboPlayerNum = (int)temp;
			}
			if (jsonData.TryGetValue ("comboStartAt", out temp)) {
				// The combo times stay as raw strings and are only parsed later, when InComboTime
				// is read.
				result.ComboStartAt = (string)temp;
			}
			if (jsonData.TryGetValue ("comboEndAt", out temp)) {
				result.ComboEndAt = (string)temp;
			}
			if (jsonData.TryGetValue ("history", out temp)) {
				result.History = (string)temp;
			}
			return result;
		}

		public static List<TeamEventTeamScoreInfo> CreateList (JsonData jsonData)
		{
			if (null == jsonData) {
				return null;
			}
			List<TeamEventTeamScoreInfo> result = new List<TeamEventTeamScoreInfo> ();
			// Maps each element of a JSON array in order. A null element becomes a null entry,
			// because Create returns null for it.
			for (int i = 0; i < jsonData.Count; i++) {
				result.Add (TeamEventTeamScoreInfo.Create (jsonData [i]));
			}
			return result;
		}

		public static TeamEventTeamScoreInfo Parse (string json)
		{
			// Parses the JSON text with LitJson's JsonMapper, then maps the tree with Create.
			return TeamEventTeamScoreInfo.Create (JsonMapper.ToObject (json));
		}

		public static List<TeamEventTeamScoreInfo> ParseList (string json)
		{
			// Same as Parse, except the top-level value is read as an array of team score objects.
			return TeamEventTeamScoreInfo.CreateList (JsonMapper.ToObject (json));
		}
	}
}

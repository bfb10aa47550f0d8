/*
 * Holds one recorded golf shot: its club, curve, skill, power, impact, spin values and a packed
 * trajectory string, all copied from JSON. Create reads each key, and for the double fields it
 * accepts either a JSON double or a JSON int. GetRecordShot unpacks PathData into a RecordedShot
 * of timed 3D points plus a landing time. GetCurveData looks up the curve definition in the loaded
 * master tables from CurveType and CurveLevel. ToString writes doubles with the invariant culture,
 * so they always use a dot as the decimal point.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using UnityEngine;
using LitJson;
namespace Solleren.Eagle.Network
{
	/// <summary>
	/// ショット記録情報
	/// </summary>
	[System.Serializable()]
	public class ShotRecordInfo
	{
		// コンストラクタ
		public ShotRecordInfo ()
		{
			// Skill and SkillLevel start at null, which Create also stores when their keys are
			// missing.
			this.Skill = null;
			this.SkillLevel = null;
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ShotRecordInfo (int holePlayRecordId, int shotNumber, double shotDirection, int clubType, int curveType, int curveLevel, int? skill, int? skillLevel, double shotPower, double shotImpact, double shotImpactRate, int spinPower, double spinDirectionX, double spinDirectionY, string pathData, int lieType, string playPoint, string windForceVector)
		{
			this.HolePlayRecordId = holePlayRecordId;
			this.ShotNumber = shotNumber;
			this.ShotDirection = shotDirection;
			this.ClubType = clubType;
			this.CurveType = curveType;
			this.CurveLevel = curveLevel;
			this.Skill = skill;
			this.SkillLevel = skillLevel;
			this.ShotPower = shotPower;
			this.ShotImpact = shotImpact;
			this.ShotImpactRate = shotImpactRate;
			this.SpinPower = spinPower;
			this.SpinDirectionX = spinDirectionX;
			this.SpinDirectionY = spinDirectionY;
			this.PathData = pathData;
			this.LieType = lieType;
            this.PlayPoint = playPoint;
            this.WindForceVector = windForceVector;
		}

		/// <summary>
		/// レコードの保存形式から記録ショットのデータを作成
		/// </summary>
		/// <returns></returns>
		public RecordedShot GetRecordShot() {
			// Expects PathData to hold comma-separated numbers: the landing time first, then
			// groups of four values (time, x, y, z) for each point.
			RecordedShot result = new RecordedShot();

			// PathData must be set, because Split is called on it directly.
			string[] source = this.PathData.Split(',');		// カンマで文字列を分割

			// Drops the leading landing time and keeps every later field. For
			// "2.5,0,0,0,0,0.5,1,2,3" this leaves eight fields, or two points.
			string[] tracks = source.Skip(1).Take(source.Length -1).ToArray();		// 先頭をスキップして先頭から全tracks分コピーしてarrayにセット
			// The fields after the first must come in full groups of four. A partial group would
			// make tracks[i+1] to tracks[i+3] go past the end of the array.
			for(int i=0; i<tracks.Length; i+=4) {
				// The invariant culture makes "0.5" read as one half on any device locale. Since
				// the comma is the field separator, values cannot use a comma as the decimal mark.
				float x = float.Parse(tracks[i+1], CultureInfo.InvariantCulture);
				float y = float.Parse(tracks[i+2], CultureInfo.InvariantCulture);
				float z = float.Parse(tracks[i+3], CultureInfo.InvariantCulture);
				float expectedTime = float.Parse(tracks[i], CultureInfo.InvariantCulture);
				// Points are added in the order they appear in PathData. In the example above that
				// gives (0, (0,0,0)) and then (0.5, (1,2,3)).
				result.AddPoint(expectedTime, new Vector3(x, y, z));
			}

			// Reads the first field last. With the example string, TimeToLanding becomes 2.5.
			result.TimeToLanding = float.Parse (source[0], CultureInfo.InvariantCulture);

			return result;
		}

		/// <summary>
		/// カーブ情報
		/// </summary>
		/// <returns></returns>
		public SHOT_CURVE_DATA GetCurveData() {
			// Casts the stored int to ShotCurveTypeEnum and looks up the row for that curve type
			// and level. The master data must already be loaded in MasterDataManager.
			return MasterDataManager.Instance.Get<ShotCurveTable> ().FindByCurveTypeLevel((ShotCurveTypeEnum)this.CurveType, this.CurveLevel);
		}

		/// <summary>
		/// プレイホールID
		/// </summary>
		public int HolePlayRecordId { get; set; }

		/// <summary>
		/// ショット番号
		/// </summary>
		public int ShotNumber { get; set; }

		/// <summary>
		/// 方向
		/// </summary>
		public double ShotDirection { get; set; }

		/// <summary>
		/// クラブ種別
		/// </summary>
		public int ClubType { get; set; }

		/// <summary>
		/// カーブタイプ
		/// </summary>
		public int CurveType { get; set; }

		/// <summary>
		/// カーブレベル
		/// </summary>
		public int CurveLevel { get; set; }

		/// <summary>
		/// スキル
		/// </summary>
		public int? Skill { get; set; }

		/// <summary>
		/// スキルレベル
		/// </summary>
		public int? SkillLevel { get; set; }

		/// <summary>
		/// ショット出力レベル
		/// </summary>
		public double ShotPower { get; set; }

		/// <summary>
		/// ショットインパクト
		/// </summary>
		public double ShotImpact { get; set; }

		/// <summary>
		/// ショットインパクト割合
		/// </summary>
		public double ShotImpactRate { get; set; }

		/// <summary>
		/// スピンパワー
		/// </summary>
		public int SpinPower { get; set; }

		/// <summary>
		/// スピン方向X
		/// </summary>
		public double SpinDirectionX { get; set; }

		/// <summary>
		/// スピン方向Y
		/// </summary>
		public double SpinDirectionY { get; set; }

		/// <summary>
		/// 弾道データ
		/// </summary>
		public string PathData { get; set; }

		/// <summary>
		/// ライタイプ
		/// </summary>
		public int LieType { get; set; }

		// プレイポイント
		public string PlayPoint { get; set; }

		// 風向
		public string WindForceVector { get; set; }

		public override string ToString ()
		{
			// Doubles go through InvariantCulture so a value like 1.5 is never written as "1,5",
			// which would break the comma-joined output. Ints and the nullable skill fields use
			// the default ToString.
			string[] items = {
				"\"holePlayRecordId\":" + this.HolePlayRecordId ,
				"\"shotNumber\":" + this.ShotNumber ,
				"\"shotDirection\":" + this.ShotDirection.ToString(CultureInfo.InvariantCulture) ,
				"\"clubType\":" + this.ClubType ,
				"\"curveType\":" + this.CurveType ,
				"\"curveLevel\":" + this.CurveLevel ,
				"\"skill\":" + (this.Skill == null ? "null" : this.Skill.ToString()) ,
				"\"skillLevel\":" + (this.SkillLevel == null ? "null" : this.SkillLevel.ToString()) ,
				"\"shotPower\":" + this.ShotPower.ToString(CultureInfo.InvariantCulture) ,
				"\"shotImpact\":" + this.ShotImpact.ToString(CultureInfo.InvariantCulture) ,
				"\"shotImpactRate\":" + this.ShotImpactRate.ToString(CultureInfo.InvariantCulture) ,
				"\"spinPower\":" + this.SpinPower ,
				"\"spinDirectionX\":" + this.SpinDirectionX.ToString(CultureInfo.InvariantCulture) ,
				"\"spinDirectionY\":" + this.SpinDirectionY.ToString(CultureInfo.InvariantCulture) ,
				"\"pathData\":\"" + this.PathData + "\"",
				"\"lieType\":" + this.LieType ,
				"\"playPoint\":\"" + this.PlayPoint + "\"",
				"\"windForceVector\":\"" + this.WindForceVector + "\""
			};
			return "{" + string.Join (",", items) + "}";
		}

		public static ShotRecordInfo Create (JsonData jsonData)
		{
			// A null tree gives a null result. Keys that are missing leave their defaults: 0, 0.0,
			// or null for strings and the nullable skill fields.
			if (null == jsonData) {
				return null;
			}
			ShotRecordInfo result = new ShotRecordInfo ();
			JsonData temp;
			if (jsonData.TryGetValue ("holePlayRecordId", out temp)) {
				result.HolePlayRecordId = (int)temp;
			}
			if (jsonData.TryGetValue ("shotNumber", out temp)) {
				result.ShotNumber = (int)temp;
			}
			if (jsonData.TryGetValue ("shotDirection", out temp)) {
				// A JSON number without a fraction is held as an int in JsonData, so a direction
				// of 90 takes the int branch and is widened to 90.0. The same branch is used for
				// each double field below.
				if (null != temp && temp.IsDouble) {
					result.ShotDirection = (double)temp;
				} else {
					result.ShotDirection = (int)temp;
				}
			}
			if (jsonData.TryGetValue ("clubType", out temp)) {
				result.ClubType = (int)temp;
			}
			if (jsonData.TryGetValue ("curveType", out temp)) {
				result.CurveType = (int)temp;
			}
			if (jsonData.TryGetValue ("curveLevel", out temp)) {
				result.CurveLevel = (int)temp;
			}
			if (jsonData.TryGetValue ("skill", out temp)) {
				// A present skill key is cast to int?. An absent key is set to null explicitly.
				result.Skill = (int?)temp;
			} else {
				result.Skill = null;
			}
			if (jsonData.TryGetValue ("skillLevel", out temp)) {
				result.SkillLevel = (int?)temp;
			} else {
				result.SkillLevel = null;
			}
			if (jsonData.TryGetValue ("shotPower", out temp)) {
				if (null != temp && temp.IsDouble) {
					result.ShotPower = (double)temp;
				} else {
					result.ShotPower = (int)temp;
				}
			}
			if (jsonData.TryGetValue ("shotImpact", out temp)) {
				if (null != temp && temp.IsDouble) {
					result.ShotImpact = (double)temp;
				} else {
					result.ShotImpact = (int)temp;
				}
			}
			if (jsonData.TryGetValue ("shotImpactRate", out temp)) {
				if (null != temp && temp.IsDouble) {
					result.ShotImpactRate = (double)temp;
				} else {
					result.ShotImpactRate = (int)temp;
				}
			}
			if (jsonData.TryGetValue ("spinPower", out temp)) {
				result.SpinPower = (int)temp;
			}
			if (jsonData.TryGetValue ("spinDirectionX", out temp)) {
				if (null != temp && temp.IsDouble) {
					result.SpinDirectionX = (double)temp;
				} else {
					result.SpinDirectionX = (int)temp;
				}
			}
			if (jsonData.TryGetValue ("spinDirectionY", out temp)) {
				if (null != temp && temp.IsDouble) {
					result.SpinDirectionY = (double)temp;
				} else {
					result.SpinDirectionY = (int)temp;
				}
			}
			if (jsonData.TryGetValue ("pathData", out temp)) {
				// PathData is kept as the raw packed string and is only unpacked later by
				// GetRecordShot.
				result.PathData = (string)temp;
			}
			if (jsonData.TryGetValue ("lieType", out temp)) {
				result.LieType = (int)temp;
			}
			if (jsonData.TryGetValue ("playPoint", out temp)) {
				result.PlayPoint = (string)temp;
			}
            if (jsonData.TryGetValue ("windForceVector", out temp)) {
                result.WindForceVector = (string)temp;
            }
            return result;
		}

		public static List<ShotRecordInfo> CreateList (JsonData jsonData)
		{
			if (null == jsonData) {
				return null;
			}
			List<ShotRecordInfo> result = new List<ShotRecordInfo> ();
			// Maps each element of a JSON array in order. A null element becomes a null entry,
			// because Create returns null for it.
			for (int i = 0; i < jsonData.Count; i++) {
				result.Add (ShotRecordInfo.Create (jsonData [i]));
			}
			return result;
		}

		public static ShotRecordInfo Parse (string json)
		{
			// Parses the JSON text with LitJson's JsonMapper, then maps the tree with Create.
			return ShotRecordInfo.Create (JsonMapper.ToObject (json));
		}

		public static List<ShotRecordInfo> ParseList (string json)
		{
			return ShotRecordInfo.CreateList (JsonMapper.ToObject (json));
		}
	}
}

/*
 * Loads shot curve rows, keyed by code, with rows of code 0 dropped. Each row gives a curve type,
 * level, angle, additive, loft, icon, required control and name. SHOT_CURVE_DATA sorts its type
 * into horizontal and vertical curves and caches the Straight entry, and the table finds an entry
 * by type and level.
 */
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// ショットカーブのデータ
/// </summary>
[Serializable]
public class SHOT_CURVE_DATA : DATA
{
	public ShotCurveTypeEnum	shotType;		// ショット種別
	public int					level;			// 該当レベル
	public float				angle;			// 偏角度
	public float				additive;		// 偏加算
	public float				loft;			// 弾道の高さ調節
	public string				icon;			// アイコン
	public int					neededControl;	// 使用に必要なコントロール
	public string				name;			// 名称

	/// <summary>
	/// This cache is filled on the first read of Straight and then kept; nothing in this class
	/// clears it.
	/// </summary>
	static SHOT_CURVE_DATA straight;

	public string Name{ get{ return name; } }


	/// <summary>
	/// 種別
	/// </summary>
	public bool IsSlice(){ return shotType == ShotCurveTypeEnum.Slice; }
	public bool IsHook(){ return shotType == ShotCurveTypeEnum.Hook; }
	public bool IsHCurve(){ return IsSlice() || IsHook(); }

	public bool IsLow(){ return shotType == ShotCurveTypeEnum.Low; }
	public bool IsHigh(){ return shotType == ShotCurveTypeEnum.High; }
	public bool IsVCurve(){ return IsLow() || IsHigh(); }

	public bool IsStraight(){ return shotType == ShotCurveTypeEnum.Straight; }

	/// <summary>
	/// With neededControl 50, control 50 and above is allowed and 49 is rejected.
	/// </summary>
	public bool IsAllowed( int control ){
		return control >= neededControl;
	}


	public static SHOT_CURVE_DATA Straight{
		get{
			if( straight == null ){
				// All() returns clones, so the cached value is a copy of the row. First throws
				// InvalidOperationException if no row has type Straight.
				straight = MasterDataManager.Instance.Get<ShotCurveTable>().All()
					.Where( data => data.shotType == ShotCurveTypeEnum.Straight ).First();


			}
			return straight;
		}
	}

};

/// <summary>
/// ショットカーブテーブル
/// </summary>
public class ShotCurveTable : TableBase<ShotCurveTable, SHOT_CURVE_DATA>
{
	protected override void AddData(FieldReader reader)
	{
		SHOT_CURVE_DATA data = new SHOT_CURVE_DATA();

		data.code = reader.Read_int("code");
		if( data.code == 0 ) return;

		data.shotType = (ShotCurveTypeEnum)reader.Read_int("shot_type");
		data.level = reader.Read_int("level");
		data.angle = reader.Read_float("angle");
		data.additive = reader.Read_float("additive");
		data.loft = reader.Read_float("loft");
		data.icon = reader.Get("icon");
		data.neededControl = reader.Read_int("need_control");
		data.name = reader.Get("name");

		Add(data);
	}

	/// <summary>
	/// カーブタイプとレベルから取得
	/// </summary>
	/// <param name="type">Type.</param>
	/// <param name="level">Level.</param>
	public SHOT_CURVE_DATA FindByCurveTypeLevel(ShotCurveTypeEnum type, int level)
	{
		// Scans the rows in code order and takes the lowest code that matches. With no match,
		// First throws InvalidOperationException instead of returning null.
		return base.list.Where(d => d.Value.shotType == type && d.Value.level == level).First().Value;
	}
}

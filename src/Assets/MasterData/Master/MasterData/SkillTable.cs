/*
 * Builds skill master records from a header-keyed CSV. Each data row with a nonzero code becomes
 * one SKILL_DATA holding a name, a description, a result type, a condition, two skill ids and nine
 * entries per level. The base table's field parser calls AddData once per data row, and AddData
 * stores the record under its code through Add.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// スキルのデータ
/// </summary>
[Serializable]
public class SKILL_DATA : DATA
{
	[Serializable]
	public class SkillLevelData
	{
		public float parameter1;			// パラメータ1
		public string parameter2;			// パラメータ2
	}

	[Serializable]
	public class SkillCommonLevelData
	{
		public int cost;		// 使用コスト
		public int playPoint;	// プレイポイント
	}

	public	string									name;					// 名称
	public	string									description;			// 説明
	public	int										resultType;				// 効果種別
	public	int										condition;				// 発動条件
	public	int										skillA;					// スキルA
	public	int										skillB;					// スキルB
	/// <summary>
	/// Index 0 holds level 1, so level n sits at index n-1, and AddData always fills exactly
	/// levelMax entries.
	/// </summary>
	public	List<SKILL_DATA.SkillLevelData>			skillALevel;
	public	List<SKILL_DATA.SkillLevelData>			skillBLevel;
	public	List<SKILL_DATA.SkillCommonLevelData>	skillCommonLevel;
	/// <summary>
	/// Code 0 gives "non" and any other code gives its decimal text, so code 12 gives "12".
	/// </summary>
	public string SpriteName { get { return (this.code == 0) ? "non" : this.code.ToString(); } }
}

/// <summary>
/// スキルテーブル
/// </summary>
public class SkillTable : TableBase<SkillTable, SKILL_DATA>
{
	public static readonly int levelMax = 9;

	protected override void AddData(FieldReader reader)
	{
		SKILL_DATA data = new SKILL_DATA();

		data.code = reader.Read_int("code");
		// A missing or empty code cell reads as 0, so such a row is dropped without any log.
		if (data.code == 0) return;

		data.name = reader.Get("name");
		data.description = reader.Get("description");
		data.resultType = reader.Read_int("result_type");
		data.condition = reader.Read_int("condition");
		data.skillA = reader.Read_int("skill_a");
		data.skillALevel = new List<SKILL_DATA.SkillLevelData>();
		data.skillB = reader.Read_int("skill_b");
		data.skillBLevel = new List<SKILL_DATA.SkillLevelData>();

		//Lv1~LV9までのデータがCSVに入ってるっぽい
		data.skillCommonLevel = new List<SKILL_DATA.SkillCommonLevelData>();
		// Levels run from 1 to 9 and build column names such as "level_3_cost" and
		// "skill_a_level_3_parameter_1". A column missing from the header logs an error and reads
		// as 0 or as empty text.
		for (int skillLevel = 1; skillLevel <= levelMax; skillLevel++)
		{
			string levelString = "level_" + skillLevel;
			SKILL_DATA.SkillCommonLevelData skillCommonLevel = new SKILL_DATA.SkillCommonLevelData();

			skillCommonLevel.cost = reader.Read_int(levelString + "_cost");
			skillCommonLevel.playPoint = reader.Read_int(levelString + "_play_point");
			data.skillCommonLevel.Add(skillCommonLevel);

			SKILL_DATA.SkillLevelData skillALevel = new SKILL_DATA.SkillLevelData();
			skillALevel.parameter1 = reader.Read_float("skill_a_" + levelString + "_parameter_1");
			skillALevel.parameter2 = reader.Get("skill_a_" + levelString + "_parameter_2");
			data.skillALevel.Add(skillALevel);

			SKILL_DATA.SkillLevelData skillBLevel = new SKILL_DATA.SkillLevelData();
			skillBLevel.parameter1 = reader.Read_float("skill_b_" + levelString + "_parameter_1");
			skillBLevel.parameter2 = reader.Get("skill_b_" + levelString + "_parameter_2");
			data.skillBLevel.Add(skillBLevel);
		}

		Add(data);
	}
}

/*
 * Builds one COURSE_GROUND_PARAM_DATA record from each row the reader exposes. The row supplies an
 * int code and sixteen groups of three floats: a nice-shot value plus a minimum and maximum shot
 * power torque. One group is Default, one is BunkerSkill, and the rest are ground kinds from Tee
 * through Bounce. The finished record is handed to the inherited Add. Unlike the other tables
 * here, this one has no code check, so every row read becomes a record.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Table of per-ground shot parameters. The base class is given this type and the record type that
/// AddData fills.
/// </summary>
public class CourseGroundParamTable : TableBase<CourseGroundParamTable, COURSE_GROUND_PARAM_DATA>
{
	public CourseGroundParamTable()
	{
	}

	void _unusedAOTHint()
	{
		new SortedList<int, COURSE_GROUND_PARAM_DATA>().Clear();
	}

	/// <summary>
	/// Turns the current row into a record by looking up each field by its column name. The string
	/// passed to each Read call must match the source column exactly. Add is reached only after
	/// every field is set, so if any read throws, no record is added.
	/// </summary>
	protected override void AddData(FieldReader reader)
	{
		COURSE_GROUND_PARAM_DATA data = new COURSE_GROUND_PARAM_DATA();
		// No zero or negative code is filtered after this read, so such rows are stored like any
		// other.
		data.code = reader.Read_int("code");
		// Each group follows the column pattern <Kind>_Niceshot, <Kind>_shotPowerTorque_Min and
		// <Kind>_shotPowerTorque_Max. Adding a ground kind means adding three matching fields here
		// and on the record.
		data.Default_Niceshot = reader.Read_float("Default_Niceshot");
		data.Default_shotPowerTorque_Min = reader.Read_float("Default_shotPowerTorque_Min");
		data.Default_shotPowerTorque_Max = reader.Read_float("Default_shotPowerTorque_Max");
		data.BunkerSkill_Niceshot = reader.Read_float("BunkerSkill_Niceshot");
		data.BunkerSkill_shotPowerTorque_Min = reader.Read_float("BunkerSkill_shotPowerTorque_Min");
		data.BunkerSkill_shotPowerTorque_Max = reader.Read_float("BunkerSkill_shotPowerTorque_Max");
		data.Tee_Niceshot = reader.Read_float("Tee_Niceshot");
		data.Tee_shotPowerTorque_Min = reader.Read_float("Tee_shotPowerTorque_Min");
		data.Tee_shotPowerTorque_Max = reader.Read_float("Tee_shotPowerTorque_Max");
		data.Fairway_Niceshot = reader.Read_float("Fairway_Niceshot");
		data.Fairway_shotPowerTorque_Min = reader.Read_float("Fairway_shotPowerTorque_Min");
		data.Fairway_shotPowerTorque_Max = reader.Read_float("Fairway_shotPowerTorque_Max");
		data.SemiRough_Niceshot = reader.Read_float("SemiRough_Niceshot");
		data.SemiRough_shotPowerTorque_Min = reader.Read_float("SemiRough_shotPowerTorque_Min");
		data.SemiRough_shotPowerTorque_Max = reader.Read_float("SemiRough_shotPowerTorque_Max");
		data.Rough_Niceshot = reader.Read_float("Rough_Niceshot");
		data.Rough_shotPowerTorque_Min = reader.Read_float("Rough_shotPowerTorque_Min");
		data.Rough_shotPowerTorque_Max = reader.Read_float("Rough_shotPowerTorque_Max");
		data.HeavyRough_Niceshot = reader.Read_float("HeavyRough_Niceshot");
		data.HeavyRough_shotPowerTorque_Min = reader.Read_float("HeavyRough_shotPowerTorque_Min");
		data.HeavyRough_shotPowerTorque_Max = reader.Read_float("HeavyRough_shotPowerTorque_Max");
		data.Collar_Niceshot = reader.Read_float("Collar_Niceshot");
		data.Collar_shotPowerTorque_Min = reader.Read_float("Collar_shotPowerTorque_Min");
		data.Collar_shotPowerTorque_Max = reader.Read_float("Collar_shotPowerTorque_Max");
		data.Bunker_Niceshot = reader.Read_float("Bunker_Niceshot");
		data.Bunker_shotPowerTorque_Min = reader.Read_float("Bunker_shotPowerTorque_Min");
		data.Bunker_shotPowerTorque_Max = reader.Read_float("Bunker_shotPowerTorque_Max");
		data.WaterBunker_Niceshot = reader.Read_float("WaterBunker_Niceshot");
		data.WaterBunker_shotPowerTorque_Min = reader.Read_float("WaterBunker_shotPowerTorque_Min");
		data.WaterBunker_shotPowerTorque_Max = reader.Read_float("WaterBunker_shotPowerTorque_Max");
		data.Ice_Niceshot = reader.Read_float("Ice_Niceshot");
		data.Ice_shotPowerTorque_Min = reader.Read_float("Ice_shotPowerTorque_Min");
		data.Ice_shotPowerTorque_Max = reader.Read_float("Ice_shotPowerTorque_Max");
		data.Bareground_Niceshot = reader.Read_float("Bareground_Niceshot");
		data.Bareground_shotPowerTorque_Min = reader.Read_float("Bareground_shotPowerTorque_Min");
		data.Bareground_shotPowerTorque_Max = reader.Read_float("Bareground_shotPowerTorque_Max");
		data.Wood_Niceshot = reader.Read_float("Wood_Niceshot");
		data.Wood_shotPowerTorque_Min = reader.Read_float("Wood_shotPowerTorque_Min");
		data.Wood_shotPowerTorque_Max = reader.Read_float("Wood_shotPowerTorque_Max");
		data.Stone_Niceshot = reader.Read_float("Stone_Niceshot");
		data.Stone_shotPowerTorque_Min = reader.Read_float("Stone_shotPowerTorque_Min");
		data.Stone_shotPowerTorque_Max = reader.Read_float("Stone_shotPowerTorque_Max");
		data.Iron_Niceshot = reader.Read_float("Iron_Niceshot");
		data.Iron_shotPowerTorque_Min = reader.Read_float("Iron_shotPowerTorque_Min");
		data.Iron_shotPowerTorque_Max = reader.Read_float("Iron_shotPowerTorque_Max");
		data.Bounce_Niceshot = reader.Read_float("Bounce_Niceshot");
		data.Bounce_shotPowerTorque_Min = reader.Read_float("Bounce_shotPowerTorque_Min");
		data.Bounce_shotPowerTorque_Max = reader.Read_float("Bounce_shotPowerTorque_Max");
		Add(data);
	}
}

/*
 * Holds the per-hole settings of nightmare stages and answers stage-level questions from them.
 * Rows get sequential codes as they load. The static helpers filter rows by stage code, and the
 * data properties build on those helpers to find the last hole. The random helpers draw cup
 * position and wind inside each row's min/max ranges. GetHoleData copies the course fields into a
 * HOLE_DATA.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using Solleren.Eagle.Network;

[System.Serializable]
public class NIGHTMARE_STAGE_HOLE_DATA : DATA
{
	public int master_nightmare_stage_code;
	public int master_course_code;
	public int hole_number;
	public HOLE_CATEGORY hole_category;
	public string name;
	public string hole_path;
	public int par;
	public int distance;
	public int min_cup_position;
	public int max_cup_position;
	public float min_wind_direction;
	public float max_wind_direction;
	public float min_wind_force;
	public float max_wind_force;
	public string hint_description;
	public string hole_map_path;
	
	/// <summary>
	/// このステージの最終ホール番号
	/// </summary>
	public int MaxStageHoleNumber { get { return NightmareStageHoleTable.GetMaxStageHoleNumber(master_nightmare_stage_code); } }
	
	/// <summary>
	/// 最初ホールフラグ
	/// </summary>
	public bool IsFirstHole { get { return hole_number == 1; } }
	
	/// <summary>
	/// 最終ホールフラグ
	/// </summary>
	public bool IsLastHole { get { return hole_number == MaxStageHoleNumber; } }
	
	/// <summary>
	/// 中断再開ホールフラグ
	/// </summary>
	public bool IsResumeHole
	{
		get
		{
			// The resume check uses whatever progress NightmareResumeData holds. With none stored,
			// no hole is the resume hole.
			NightmareResumeData.HoleProgressData holeProgress = NightmareResumeData.GetHoleProgressData();
			if( holeProgress == null ) return false;
			// Both the stage code and the hole number must match. The same hole number on another
			// stage does not count.
			return holeProgress.stageCode == master_nightmare_stage_code && holeProgress.holeNumber == hole_number;
		}
	}
	
	/// <summary>
	/// The integer Random.Range excludes its maximum, so the +1 makes max_cup_position reachable.
	/// Min 2 and max 5 give a value from 2 to 5.
	/// </summary>
	public int GetRandomCupPosition(){ return UnityEngine.Random.Range( min_cup_position, max_cup_position + 1 ); }
	/// <summary>
	/// The float overload includes both ends, so no adjustment is needed here or for the wind
	/// angle.
	/// </summary>
	public float GetRandomWindVelocity(){ return Random.Range( min_wind_force, max_wind_force ); }
	public float GetRandomWindAngle(){ return Random.Range( min_wind_direction, max_wind_direction ); }
	/// <summary>
	/// Only course-level fields are copied. The cup, wind, hint and map fields stay on this row.
	/// </summary>
	public HOLE_DATA GetHoleData()
	{
		return new HOLE_DATA{
			master_course_code	= master_course_code,
			hole_num			= hole_number,
			category			= hole_category,
			name				= name,
			scenePath			= hole_path,
			par					= par,
			distance			= distance
		};
	} 
}

public class NightmareStageHoleTable : TableBase<NightmareStageHoleTable, NIGHTMARE_STAGE_HOLE_DATA>
{
	/// <summary>
	/// The counter lives on the table instance, so codes keep rising across every AddData call on
	/// it.
	/// </summary>
	private int code = 0;
	protected override void AddData( FieldReader reader )
	{
		NIGHTMARE_STAGE_HOLE_DATA data = new NIGHTMARE_STAGE_HOLE_DATA();
		// The code comes from load order, not from a column: the first row gets 1, the next 2, and
		// so on.
		data.code	  					= code += 1;
		data.master_nightmare_stage_code = reader.Read_int( "master_nightmare_stage_code" );
		data.master_course_code 		= reader.Read_int( "master_course_code" );
		data.hole_number				= reader.Read_int( "hole_number" );
		data.hole_category				= ( HOLE_CATEGORY )reader.Read_int( "hole_category" );
		data.name						= reader.Get( "name" );
		data.hole_path					= reader.Get( "hole_path" );
		data.par						= reader.Read_int( "par" );
		data.distance					= reader.Read_int( "distance" );
		data.min_cup_position			= reader.Read_int( "min_cup_position" );
		data.max_cup_position			= reader.Read_int( "max_cup_position" );
		data.min_wind_direction			= reader.Read_float( "min_wind_direction" );
		data.max_wind_direction			= reader.Read_float( "max_wind_direction" );
		data.min_wind_force				= reader.Read_float( "min_wind_force" );
		data.max_wind_force				= reader.Read_float( "max_wind_force" );
		data.hint_description			= reader.Get( "hint_description" );
		data.hole_map_path				= reader.Get( "hole_map_path" );
		
		Add( data );
	}
	
	public static IEnumerable<NIGHTMARE_STAGE_HOLE_DATA> GetStageHoleDataList( int stageCode )
	{
		// The filter runs lazily, so each enumeration scans the table again.
		return MasterDataManager.Instance.Get<NightmareStageHoleTable>().list.Values.Where(( d ) => d.master_nightmare_stage_code == stageCode );
	}
	
	public static int GetMaxStageHoleNumber( int stageCode )
	{
		 // Max on an empty sequence throws InvalidOperationException, so an unknown stage code
		 // fails here. IsLastHole and MaxStageHoleNumber do too.
		 return GetStageHoleDataList( stageCode ).Select(( d ) => d.hole_number ).Max();
	}
	
	public static int GetStageHoleTotalPar( int stageCode )
	{
		// An unknown stage sums to 0 instead of throwing.
		return GetStageHoleDataList( stageCode ).Select(( d ) => d.par ).Sum();
	}
	
	public static NIGHTMARE_STAGE_HOLE_DATA GetStageHoleData( int stageCode, int holeNumber )
	{
		// First throws when the stage has no hole with that number. With duplicate hole numbers,
		// it returns the earliest loaded one.
		return GetStageHoleDataList( stageCode ).Where(( d ) => d.hole_number == holeNumber ).First();
	}
}

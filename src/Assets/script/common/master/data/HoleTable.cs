/*
 * Turns FieldReader rows into HOLE_DATA and answers hole lookups over the loaded rows. Every query
 * walks the whole list with no index, matching on course code, category and hole number.
 * GetNextHole chains two GetHole calls: it first tries the next number in the same course, then
 * hole 1 of the next course code. Rows whose code is 0 are dropped before any other column is
 * read.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Solleren.Eagle.Network;

public class HoleTable : TableBase<HoleTable, HOLE_DATA> {	
	void _unusedAOTHint ()
	{
		var daken = new SortedList<int, HOLE_DATA>();
		daken.Clear();		
	}
	protected override void AddData (FieldReader reader)
	{
		HOLE_DATA data = new HOLE_DATA();
		data.code = reader.Read_int("code");
		
		// Returning here before Add keeps blank rows out of the table.
		if (data.code == 0)
			return;
		
		data.master_course_code = reader.Read_int("master_course_code");
		data.hole_num = reader.Read_int("hole_num");
		// The raw int is cast to HOLE_CATEGORY as is, so IsNormal and IsHard see whatever value
		// the row holds.
		data.category = (HOLE_CATEGORY)reader.Read_int("category");
		data.name = reader.Get("name");
		data.par = reader.Read_int("par");
		data.distance = reader.Read_float("distance");
		data.wind_direction_min = reader.Read_float("wind_direction_min");
		data.wind_direction_max = reader.Read_float("wind_direction_max");
		data.wind_force_min = reader.Read_float("wind_force_min");
		data.wind_force_max = reader.Read_float("wind_force_max");
		data.difficulty = reader.Read_float("difficulty");
		data.scenePath = reader.Get("scene_path");
		data.play_points = reader.Read_int("play_points");
		data.reward_gold = reader.Read_int("reward_gold");
		data.reward_experience = reader.Read_int("reward_experience");
		data.reward_gacha_points = reader.Read_int("reward_gacha_points");
		data.stamina_cost = reader.Read_int("stamina_cost");
		data.unlock_previous_hole_code = reader.Read_int("unlock_previous_hole_code");
		data.unlock_hole_code = reader.Read_int("unlock_hole_code");
		data.unlock_rank = reader.Read_int("unlock_rank");
		data.unlock_character_level = reader.Read_int("unlock_character_level");
		data.unlock_medal_count = reader.Read_int("unlock_medal_count");
		data.unlock_battle_count = reader.Read_int("unlock_battle_count");
		data.unlock_npc_window = reader.Read_int("unlock_npc_window");
        Add(data);
	}
	
	/// <summary>
	/// Example: course 2, hole 9 with no hole 10 tries (2, category, 10), then (3, category, 1). It
	/// returns null when neither exists. The category never changes across courses.
	/// </summary>
	public HOLE_DATA GetNextHole(int holeCode)
	{
		HOLE_DATA next_hole = null;
		// try to find in the same hole category/course
		HOLE_DATA cur_hole = Get(holeCode);
		// The lookups below dereference cur_hole, so holeCode must name a loaded row.
		DebugUtil.Assert(cur_hole != null, "Could not find current hole");
		next_hole = GetHole(cur_hole.master_course_code, cur_hole.category, cur_hole.hole_num+1);
		// try to find in the next course
		if(next_hole == null)
		{
			next_hole = GetHole(cur_hole.master_course_code + 1, cur_hole.category, 1);
		}
		
		return next_hole;
	}
	
	public HOLE_DATA GetHole(int courseCode, HOLE_CATEGORY category, int holeNum)
	{
		// Returns the first row matching all three keys, or null when none match.
		return list.Values.Where(h => h.master_course_code == courseCode && h.category == category && h.hole_num == holeNum).FirstOrDefault();
	}

	/// <summary>
	/// Unlike GetLastHoleInCourse, this keeps normal and hard holes alike. The result is keyed by
	/// each row's code.
	/// </summary>
	public SortedList<int, HOLE_DATA> GetHolesInCourse(int courseCode)
	{
		var holes_in_course = new SortedList<int, HOLE_DATA>();
		foreach (var data in list)
		{
			if (data.Value.master_course_code == courseCode)
				holes_in_course.Add(data.Value.code, data.Value);
		}
		return holes_in_course;
	}

	/// <summary>
	/// Keeps the row with the largest hole_num among rows in the course whose IsHard equals isHard,
	/// or null if there are none. A false isHard matches every non-HARD category. On equal hole
	/// numbers, the first row seen stays.
	/// </summary>
	public HOLE_DATA GetLastHoleInCourse(int courseCode, bool isHard)
	{
		HOLE_DATA result = null;
		foreach (var data in list)
		{
			if (data.Value.master_course_code == courseCode)
			{
				if (data.Value.IsHard() == isHard
					&& (result == null || result.hole_num < data.Value.hole_num))
					result = data.Value;
			}
		}
		return result;
	}
}

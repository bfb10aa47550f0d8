/*
 * Holds one row of hole master data and derives play values from it. Wind speed and angle are
 * drawn at random between the row's min and max fields. The icon texture and the display label are
 * built from the course code, the hole number and the category. IsLastHoleInCourse reads the
 * HoleTable through MasterDataManager, so it only works once the master tables are loaded.
 */
using System;
using UnityEngine;
using Solleren.Eagle.Network;

[System.Serializable]
public class HOLE_DATA : DATA
{
	public int master_course_code;
	public int hole_num;
	public HOLE_CATEGORY category;
	public string name;
	public int par;
	public float distance;
	public float wind_direction_min;
	public float wind_direction_max;
	public float wind_force_min;
	public float wind_force_max;
	public float difficulty;
	public string scenePath;
	public int play_points;
	public int reward_gold;
	public int reward_experience;
	public int reward_gacha_points;
	public int stamina_cost;
	public int unlock_previous_hole_code;
	public int unlock_hole_code;
	public int unlock_rank;
	public int unlock_character_level;
	public int unlock_medal_count;
	public int unlock_battle_count;
	public int unlock_npc_window;
	
	public float GetRandomWindVelocity()
	{
		// Unity's float Random.Range includes both bounds, so equal min and max give a fixed wind
		// force.
		return UnityEngine.Random.Range(wind_force_min, wind_force_max);
	}
	
	public float GetRandomWindAngle()
	{
		return UnityEngine.Random.Range(wind_direction_min, wind_direction_max);
	}
	
	public bool IsNormal()
	{
		return category == HOLE_CATEGORY.NORMAL;
	}
	
	public bool IsHard()
	{
		return category == HOLE_CATEGORY.HARD;
	}
	
	/// <summary>
	/// True only when a previous-hole code is set and every other unlock counter is zero. For
	/// example, previous hole 1001 with unlock_rank 3 gives false. unlock_npc_window is not part of
	/// this test.
	/// </summary>
	public bool IsUnlockByPreviousHoleClear()
	{
		return unlock_previous_hole_code != 0 && (
			unlock_hole_code == 0
			&& unlock_rank == 0
			&& unlock_character_level == 0
			&& unlock_medal_count == 0
			&& unlock_battle_count == 0
		);
	}
	
	public Texture2D PickupHoleIcon()
	{
		// Every category other than NORMAL, HARD included, maps to "hard".
		string categoryStr = IsNormal() ? "normal" : "hard";
		// Only the course code is padded to two digits, so course 3, hole 5, normal gives
		// "HoleChoiceMAP03_5_normal". A missing or non-texture asset comes back as null.
		string path = string.Format("UIs/HoleSelectHUD/HoleIcon/HoleChoiceMAP{0:D2}_{1}_{2}", master_course_code, hole_num, categoryStr);
		return Resources.Load(path) as Texture2D;
	}
	
	public bool IsLastHoleInCourse()
	{
		var table = MasterDataManager.Instance.Get<HoleTable>();
		var last_hole = table.GetLastHoleInCourse(master_course_code, IsHard());
		// The table picks the highest hole_num in this course among rows with the same hard flag,
		// and only hole numbers are compared here.
		return last_hole != null && last_hole.hole_num == this.hole_num;
	}
	
	public string GetHolelabel()
	{
		// The label joins three localized pieces in order: the area short name, the mode text,
		// then the formatted hole number.
		string course = TextManager.GetString("HOLESET_SHORT_NAME_AREA_" + master_course_code);
		course += TextManager.GetString(IsHard() ? "HOLESET_HARD_MODE" : "HOLESET_NORMAL_MODE");
		course += TextManager.Format("HOLESET_SELECT_FORMAT", hole_num);
		return course;
	}
}

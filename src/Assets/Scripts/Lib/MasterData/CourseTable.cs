/*
 * Loads course records from rows with a nonzero code. Each record holds a name, the X/Y offsets
 * for the hole label and the hole medal, and a flag for white label font.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;

[Serializable]
public class COURSE_DATA : DATA
{
	public string name;
	public int holeLabelOffsetX;
	public int holeLabelOffsetY;
	public int holeMedalOffsetX;
	public int holeMedalOffsetY;
	public bool holeLabelFontWhite;
}

public class CourseTable : TableBase<CourseTable, COURSE_DATA>
{
	public CourseTable()
	{
	}

	void _unusedAOTHint()
	{
		new SortedList<int, COURSE_DATA>().Clear();
	}

	protected override void AddData(FieldReader reader)
	{
		COURSE_DATA data = new COURSE_DATA();
		data.code = reader.Read_int("code");
		// Only a zero code skips the row. Negative codes pass this check and are stored, unlike
		// the tables below that test for code <= 0.
		if (data.code == 0) return;

		data.name = reader.Get("name");
		data.holeLabelOffsetX = reader.Read_int("hole_label_offset_x");
		data.holeLabelOffsetY = reader.Read_int("hole_label_offset_y");
		data.holeMedalOffsetX = reader.Read_int("hole_medal_offset_x");
		data.holeMedalOffsetY = reader.Read_int("hole_medal_offset_y");
		data.holeLabelFontWhite = reader.Read_bool("hole_label_font_white");

		Add(data);
	}
}

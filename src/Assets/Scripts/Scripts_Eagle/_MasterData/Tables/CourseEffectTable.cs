/*
 * Loads course effect master rows into COURSE_EFFECT_DATA objects, copying one column per field.
 * It also looks a row up by master course code and hole category through the table held by
 * MasterDataManager.
 */
using System.Linq;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Solleren.Eagle.Network;

public class CourseEffectTable : TableBase<CourseEffectTable, COURSE_EFFECT_DATA> {

  private void _unusedAOTHint() {
    var list = new SortedList<int, COURSE_EFFECT_DATA>();
    list.Clear();
  }

  protected override void AddData(FieldReader reader) {
    var d = new COURSE_EFFECT_DATA();

    d.code = reader.Read_int("code");
    // Only a code of exactly zero skips the row; negative codes are kept and added.
    if (d.code == 0) {
      return;
    }

    d.masterCourseId = reader.Read_int("master_course_code");
    // The stored int is cast to HOLE_CATEGORY without a range check.
    d.category = (HOLE_CATEGORY)reader.Read_int("category");
    d.cup = reader.Get("cup");
    d.bareGround = reader.Get("bare_ground");
    d.tee = reader.Get("tee");
    d.collar = reader.Get("collar");
    d.fairway = reader.Get("fairway");
    d.semirough = reader.Get("semirough");
    d.green = reader.Get("green");
    d.onGreen = reader.Get("on_green");
    d.rough = reader.Get("rough");
    d.outOfBound = reader.Get("out_of_bound");
    d.leaf = reader.Get("leaf");
    d.bunker = reader.Get("bunker");
    d.bunkerOb = reader.Get("bunker_ob");
    d.ice = reader.Get("ice");
    d.iron = reader.Get("iron");
    d.ironOb = reader.Get("iron_ob");
    d.stone = reader.Get("stone");
    d.stoneOb = reader.Get("stone_ob");
    d.wood = reader.Get("wood");
    d.woodOb = reader.Get("wood_ob");
    d.water = reader.Get("water");
    d.waterBunker = reader.Get("water_bunker");
    d.waterHazard = reader.Get("water_hazard");
    d.groundMagnitude = reader.Read_float("ground_magnitude");
    d.leafMagnitude = reader.Read_float("leaf_magnitude");
    d.waterMagnitude = reader.Read_float("water_magnitude");
    d.windEffectPath = reader.Get("wind_effect_path");

    Add(d);
  }

  /// <summary>
  /// Scans every row in All() order and returns the first that matches both course and category, or
  /// null when none does. If the same pair appears twice, the earlier row wins.
  /// </summary>
  public static COURSE_EFFECT_DATA GetData(int courseId, HOLE_CATEGORY category) {
    var table = MasterDataManager.Instance.Get<CourseEffectTable>();
    return table.All().FirstOrDefault(d => d.masterCourseId == courseId && d.category == category);
  }
}

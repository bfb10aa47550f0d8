/*
 * Builds the app reward master table, turning each reader row into an APP_REWARD_DATA whose
 * columns are copied as raw strings and ints.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AppRewardTable : TableBase<AppRewardTable, APP_REWARD_DATA> {

  private void _unusedAOTHint() {
    var list = new SortedList<int, APP_REWARD_DATA>();
    list.Clear();
  }

  protected override void AddData(FieldReader reader) {
    var d = new APP_REWARD_DATA();
    
    d.code = reader.Read_int("code");

    // Rows with a code of zero or below are dropped before any other column is read, so they never
    // reach Add.
    if (d.code <= 0) {
      return;
    }

    d.master_reward_name = reader.Get("master_reward_name");
    d.start_at = reader.Get("start_at");
    d.end_at = reader.Get("end_at");
    d.app_view_url = reader.Get("app_view_url");
    d.app_store_url_ios = reader.Get("app_store_url_ios");
    d.app_store_url_android = reader.Get("app_store_url_android");
    d.result_npc_window = reader.Read_int("result_npc_window");

    Add(d);
  }
}

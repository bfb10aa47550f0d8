using UnityEngine;
using System;

[System.Serializable]
public class APP_REWARD_DATA : DATA {
    
  public string master_reward_name;

  public string start_at;

  public string end_at;

  public string app_view_url;

  public string app_store_url_ios;

  public string app_store_url_android;

  public int result_npc_window;

  public string AppStoreUrl {
      get {
#if UNITY_IPHONE
          return app_store_url_ios;
#else
          return app_store_url_android;
#endif
      }
  }

  public DateTime StartAt {
      get {
          return DateTime.Parse(start_at);
      }
  }

  public DateTime EndAt {
      get {
          return DateTime.Parse(end_at);
      }
  }

  private DateTime now {
      get {
          return WebAPIManager.GetInstance().WebAPI.ServerTime;
      }
  }

  public bool IsActive {
      get {
          return StartAt <= now && now < EndAt;
      }
  }
}

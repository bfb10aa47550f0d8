/*
 * Serves URL strings looked up by key from a key-value text resource. The singleton is created on
 * first access as a GameObject kept across scene loads, and it loads the settings path with "_dev"
 * appended. GetUrl trims the stored value. GetWebViewUrl also swaps one fixed host name for
 * another while the WebSiteDebug feature is enabled. UpdateUrl overwrites an entry in memory only.
 */
using UnityEngine;
using System;

public class UrlManager : KeyValueManager {

  private static UrlManager instance;

  private static string TEXT_FILE_PATH = "Settings/urls";

  public static UrlManager Instance {
    get {
      if (instance == null) {
        var go = new GameObject("UrlManager");
        instance = go.AddComponent<UrlManager>();
        instance.LoadTextFile(TEXT_FILE_PATH + "_dev"); 
        DontDestroyOnLoad(go);
      }
      return instance;
    }
  }

  private static bool IsWebSiteDebug {
    get {
      return EnabledFeatures.Instance.IsFeatureEnabled("WebSiteDebug");
    }
  }

  public static string GetUrl(string key) {
    if (Instance.textDictionary.ContainsKey(key)) {
      return Instance.textDictionary[key].Trim();
    }
    // A missing key is handed back unchanged after the warning, so callers get the key text and
    // never null.
    Debug.LogWarning("[URL MANAGER] Could not find string for key " + key);
    return key;
  }

  public static string GetWebViewUrl(string key) {
    return ReplaceDebugUrl(GetUrl(key));
  }

  public static string ReplaceDebugUrl(string url) {
    if (IsWebSiteDebug) {
      url = url.Replace("sp.golf-app.example", "test.golf-app.example");
    }
    return url;
  }

  public static void UpdateUrl(string key, string url) {
    Instance.textDictionary[key] = url;
    Debug.Log(Instance.textDictionary[key]);
  }
}

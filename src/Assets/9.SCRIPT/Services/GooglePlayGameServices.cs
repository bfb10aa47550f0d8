using System;
using UnityEngine;

/// <summary>
/// Google Play ゲームサービス。この版では使わない (IsEnabled = false)
/// </summary>
public class GooglePlayGameServices : MonoBehaviour
{
	public static readonly bool IsEnabled = false;

	private static GooglePlayGameServices instance;

	/// <summary>初めて使うときに作る</summary>
	public static GooglePlayGameServices Instance
	{
		get
		{
			Create();
			return instance;
		}
	}

	/// <summary>ログインできたとき</summary>
	public event Action onLoggedin;

	public static void Create()
	{
		if (instance != null)
		{
			return;
		}
		var go = new GameObject("GooglePlayGameServices");
		DontDestroyOnLoad(go);
		instance = go.AddComponent<GooglePlayGameServices>();
	}

	/// <summary>Google Play ゲームの実績画面を開く</summary>
	public void ShowAchievements()
	{
		GooglePlayGames.PlayGamesPlatform.Activate();
		Social.ShowAchievementsUI();
	}
}

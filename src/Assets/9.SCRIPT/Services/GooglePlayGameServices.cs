using System;
using UnityEngine;

/// <summary>
/// Google Play ゲームサービス。この版では使わない (IsEnabled = false)
/// </summary>
public class GooglePlayGameServices : MonoBehaviour
{
	public static readonly bool IsEnabled = false;

	public static GooglePlayGameServices Instance { get; private set; }

	/// <summary>ログインできたとき</summary>
	public event Action onLoggedin;

	public static void Create()
	{
		if (Instance != null)
		{
			return;
		}
		var go = new GameObject("GooglePlayGameServices");
		DontDestroyOnLoad(go);
		Instance = go.AddComponent<GooglePlayGameServices>();
	}
}

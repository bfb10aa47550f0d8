using UnityEngine;

/// <summary>
/// アプリの中断・再開を見張る。シーンをまたいで一つだけ置く
/// </summary>
public class SuspendObserver : MonoBehaviour
{
	private static SuspendObserver instance;

	public bool IsPaused { get; private set; }

	public static void Initialize()
	{
		if (instance != null)
		{
			return;
		}
		var go = new GameObject("SuspendObserver");
		DontDestroyOnLoad(go);
		instance = go.AddComponent<SuspendObserver>();
	}

	private void OnApplicationPause(bool pause)
	{
		IsPaused = pause;
	}
}

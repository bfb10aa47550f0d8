using UnityEngine;

/// <summary>
/// 例外のログを受けて記録する。シーンをまたいで一つだけ置く
/// </summary>
public class ErrorReporter : MonoBehaviour
{
	private static ErrorReporter instance;

	public static ErrorReporter Instance()
	{
		if (instance == null)
		{
			var go = new GameObject("ErrorReporter");
			DontDestroyOnLoad(go);
			instance = go.AddComponent<ErrorReporter>();
		}
		return instance;
	}
}

using UnityEngine;

/// <summary>
/// デバッグ用ユーティリティ
/// </summary>
public static class DebugUtil
{
	/// <summary>
	/// 条件が偽ならエラーを出す
	/// </summary>
	public static void Assert(bool condition, string message)
	{
		if (!condition)
		{
			Debug.LogError("[ASSERT] " + message);
		}
	}
}

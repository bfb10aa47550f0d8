using UnityEngine;

/// <summary>
/// Transform の拡張
/// </summary>
public static class TransformExtension
{
	/// <summary>
	/// 親を付け替え、ローカルの位置・回転・スケールを初期値に戻す
	/// </summary>
	public static void SetParentInitialize(this Transform transform, Transform parent)
	{
		transform.parent = parent;
		transform.localPosition = Vector3.zero;
		transform.localRotation = Quaternion.identity;
		transform.localScale = Vector3.one;
	}
}

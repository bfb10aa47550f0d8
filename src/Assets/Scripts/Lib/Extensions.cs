using UnityEngine;

namespace Eagle
{
	/// <summary>
	/// 拡張メソッド（距離の単位変換、ベクトルの比較、画面座標）
	/// コース上の距離はメートル、表示はヤード
	/// </summary>
	public static class Extensions
	{
		public const float YardsPerMeter = 1.0936133f;

		public static float MeterToYard(this float meter)
		{
			return meter * YardsPerMeter;
		}

		public static bool Approximately(this Vector3 a, Vector3 b)
		{
			return Mathf.Approximately(a.x, b.x) && Mathf.Approximately(a.y, b.y) && Mathf.Approximately(a.z, b.z);
		}

		/// <summary>
		/// 画面の縦の位置を -1（下端）〜 1（上端）にする
		/// </summary>
		public static float ScreenNormalize(Vector2 screenPosition)
		{
			return screenPosition.y / Screen.height * 2f - 1f;
		}
	}
}

using LitJson;

namespace Solleren.Eagle.Network
{
	/// <summary>
	/// レスポンスのJsonDataから値を取り出す拡張メソッド
	/// </summary>
	public static class JsonDataExtensions
	{
		/// <summary>
		/// キーの値を返す。キーがない、またはオブジェクトでない場合はnull
		/// </summary>
		public static JsonData GetValueOrDefault(this JsonData jsonData, string key)
		{
			JsonData value;
			TryGetValue(jsonData, key, out value);
			return value;
		}

		/// <summary>
		/// キーの値を取得する。キーがない、またはオブジェクトでない場合はfalse
		/// </summary>
		public static bool TryGetValue(this JsonData jsonData, string key, out JsonData value)
		{
			value = null;
			if (jsonData == null || !jsonData.IsObject || !jsonData.ContainsKey(key))
			{
				return false;
			}
			value = jsonData[key];
			return true;
		}
	}
}

/*
 * Loads play point cost rows keyed by their magnification value and answers threshold lookups on
 * them. Each Find method walks the rows in ascending magnification and returns the last row whose
 * chosen column lies between 0 and param inclusive. The result is therefore the highest
 * magnification reached, and a row with a negative value in that column never matches.
 */
using System.Linq;

/// <summary>
/// プレイヤーのパラメータ消費
/// </summary>
public class PlayerParameterPlayPointTable : TableBase<PlayerParameterPlayPointTable, PLAYER_PARAMETER_PLAY_POINT_DATA>
{
	protected override void AddData(FieldReader reader)
	{
		PLAYER_PARAMETER_PLAY_POINT_DATA data = new PLAYER_PARAMETER_PLAY_POINT_DATA();

		// Magnification doubles as the key, so when two rows share a magnification only the first
		// is kept.
		data.code = data.magnification = reader.Read_int("magnification");
		data.mp_recover = reader.Read_int("mp_recover");
		data.shot_distance = reader.Read_int("shot_distance");
		data.curve_type = reader.Read_int("curve_type");
		data.spin_count = reader.Read_int("spin_count");
		data.ground_param = reader.Read_int("ground_param");

		Add(data);
	}

	/// <summary>
	/// MP回復量検索
	/// </summary>
	public PLAYER_PARAMETER_PLAY_POINT_DATA FindByMpRecover(int param)
	{
		// With mp_recover 0, 10 and 20 at magnifications 1, 2 and 3, param 15 returns
		// magnification 2. When nothing matches, the default pair's Value, which is null, is
		// returned.
		return list.LastOrDefault(d => d.Value.mp_recover >= 0 && d.Value.mp_recover <= param).Value;
	}

	/// <summary>
	/// 飛距離消費検索
	/// </summary>
	public PLAYER_PARAMETER_PLAY_POINT_DATA FindByShotDistance(int param)
	{
		return list.LastOrDefault(d => d.Value.shot_distance >= 0 && d.Value.shot_distance <= param).Value;
	}

	/// <summary>
	/// カーブ種類消費検索
	/// </summary>
	public PLAYER_PARAMETER_PLAY_POINT_DATA FindByCurveType(int param)
	{
		return list.LastOrDefault(d => d.Value.curve_type >= 0 && d.Value.curve_type <= param).Value;
	}

	/// <summary>
	/// スピンの回転回数検索
	/// </summary>
	public PLAYER_PARAMETER_PLAY_POINT_DATA FindBySpinCount(int param)
	{
		return list.LastOrDefault(d => d.Value.spin_count >= 0 && d.Value.spin_count <= param).Value;
	}

	/// <summary>
	/// グラウンド稼働パラメータ検索
	/// </summary>
	public PLAYER_PARAMETER_PLAY_POINT_DATA FindByGroundParam(int param)
	{
		return list.LastOrDefault(d => d.Value.ground_param >= 0 && d.Value.ground_param <= param).Value;
	}
}

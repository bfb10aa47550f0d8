/*
 * Builds the trial stage master table and looks stages up from it. AddData turns each reader row
 * into a TRIAL_STAGE_DATA, gives it a code from its position in read order, and lets the data
 * object parse its packed position strings before adding it. The static lookups choose their
 * source by eventCode: any positive value goes to TrialEventStageTable, and zero or below reads
 * this table through MasterDataManager.
 */
using System.Linq;
using System.Collections.Generic;

/// <summary>
/// トライアルステージマスタデータクラス.
/// </summary>
public class TrialStageTable : TableBase<TrialStageTable, TRIAL_STAGE_DATA>
{
	/// <summary>
	/// Running row counter. Nothing here resets it, so each AddData call on the same instance
	/// continues from the last code handed out.
	/// </summary>
	private int code;

	private void _unusedAOTHint() {
		// 値型をディクショナリのキーで使う時に AOT のコードが必要となるため追加
		SortedList<int, TRIAL_STAGE_DATA> list = new SortedList<int, TRIAL_STAGE_DATA>();
		list.Clear();
	}

	/// <summary>
	/// マスターデータの読み込み
	/// </summary>
	protected override void AddData(FieldReader reader)
	{
		TRIAL_STAGE_DATA data = new TRIAL_STAGE_DATA();

		// The pre-increment makes codes start at 1 and follow read order, not any column. The
		// third row read gets code 3, whatever its stage_number is.
		data.code = ++code;

		// ステージ番号（表示上の単なるステージ番号）

		data.stage_number = reader.Read_int("stage_number");
		
		// スタミナ消費数
		data.stamina_cost = reader.Read_int("stamina_cost");

		// 該当ホールのマスターデータID
		data.master_hole_code = reader.Read_int("master_hole_code");
		
		// カップの最小位置（0-8：8分割されたエリア番号で、0はカップの前方にボールを配置しない）
		data.min_cup_position = reader.Read_int("min_cup_position");
		
		// カップの最大位置（0-8：8分割されたエリア番号で、0はカップの前方にボールを配置しない）
		data.max_cup_position = reader.Read_int("max_cup_position");
		
		// 風の向きの範囲（コンパス）
		data.min_wind_direction = reader.Read_float("min_wind_direction");
		data.max_wind_direction = reader.Read_float("max_wind_direction");
		
		// 風の強さの範囲（単位ヤード）
		data.min_wind_force = reader.Read_float("min_wind_force");
		data.max_wind_force = reader.Read_float("max_wind_force");
		
		// ティーの初期位置
		data.SetInitialPosition(reader.Get("initial_position"));

		// クリア条件
		data.clear_stroke = reader.Read_int("clear_stroke");
		data.clear_pp = reader.Read_int("clear_pp");
		// Both condition strings are stored raw. TRIAL_STAGE_DATA later matches them by prefix,
		// such as "TimeLimit@", and reads the text after '@' as the parameter.
		data.clear_condition_1 = reader.Get("clear_condition_1");
		data.clear_condition_2 = reader.Get("clear_condition_2");

		// 報酬
		data.reward_gold = reader.Read_int("reward_gold");
		data.reward_experience = reader.Read_int("reward_experience");
		data.reward_gacha_points = reader.Read_int("reward_gacha_points");
		
		// トロフィー
		data.trophy_condition_type = (TRIAL_STAGE_DATA.TrophyConditionType)reader.Read_int("trophy_condition_type");
		data.trophy_1_score = reader.Read_int("trophy_1_score");
		data.trophy_2_score = reader.Read_int("trophy_2_score");
		data.trophy_3_score = reader.Read_int("trophy_3_score");
		data.trophy_1_reward = reader.Get("trophy_1_reward");
		data.trophy_2_reward = reader.Get("trophy_2_reward");
		data.trophy_3_reward = reader.Get("trophy_3_reward");

		// マップ上の開始のピンの座標
		data.SetMapStartPinPosition(reader.Get("map_start_pin_position"));
		
		// マップ上の開始のピンのインフォメーション
		data.map_start_pin_info = reader.Get("map_start_pin_info");

		Add(data);
	}
	
	/// <summary>
	/// ステージデータのリストを取得.
	/// </summary>
	/// <returns>The stage data list.</returns>
	/// <param name="eventCode">Event code.</param>
	public static List<TRIAL_STAGE_DATA> GetStageDataList(int eventCode = 0) {
		if (eventCode > 0) {
			// Event stages are cast element by element, so the cast throws if any element is not a
			// TRIAL_STAGE_DATA.
			return TrialEventStageTable.GetStageDataList(eventCode).Cast<TRIAL_STAGE_DATA>().ToList();
		} else {
			return MasterDataManager.Instance.Get<TrialStageTable>().All();
		}
	}

	/// <summary>
	/// マスターデータ（DBに実在し比較的緩やかに更新される前提）探索用のステージ番号の最大値
	/// </summary>
	/// <param name="eventCode"></param>
	/// <returns></returns>
	public static int GetMaxStageNumber(int eventCode = 0) {
		if (eventCode > 0) {
			return TrialEventStageTable.GetMaxStageNumber(eventCode);
		} else {
			// Returns the stage_number of the last value in the table's list. That is the largest
			// only if the list's order puts the highest stage number last. Last throws on an empty
			// table.
			return MasterDataManager.Instance.Get<TrialStageTable>().list.Values.Last().stage_number;
		}
	}

	public static TRIAL_STAGE_DATA GetStageData(int stageNumber, int eventCode = 0) {
		if (eventCode > 0) {
			// The argument order flips here: the event table takes the event code first and the
			// stage number second.
			return TrialEventStageTable.GetStageData(eventCode, stageNumber);
		} else {
			return MasterDataManager.Instance.Get<TrialStageTable>().Get(stageNumber);
		}
	}
}

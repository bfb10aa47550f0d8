using UnityEngine;
using System;
using System.Globalization;
using Solleren.Eagle.Network;
using Solleren.IteratorTasks;

/// <summary>
/// トライアルステージマスタデータクラス.
/// </summary>
[System.Serializable]
public class TRIAL_STAGE_DATA : DATA
{
	/// <summary>
	/// トロフィー条件タイプ.
	/// </summary>
	public enum TrophyConditionType {
		PlayPoint,
		ClearTime,	
	}
	
	/// <summary>
	/// ステージ番号（表示上の単なるステージ番号）.
	/// </summary>
	public int stage_number;

	/// <summary>
	/// スタミナ消費数.
	/// </summary>
	public int stamina_cost;

	/// <summary>
	/// 該当ホールのマスターデータID.
	/// </summary>
	public int master_hole_code;

	/// <summary>
	/// クリア条件：ストローク数（0はストローク数限定なし）.
	/// </summary>
	public int clear_stroke;

	/// <summary>
	/// クリア条件：プレイポイント（0はプレイポイント限定なし）.
	/// </summary>
	public int clear_pp;

	/// <summary>
	/// クリア条件1のタグ名、文字列結果.
	/// </summary>
	public string clear_condition_1;

	/// <summary>
	/// クリア条件2のタグ名、文字列結果.
	/// </summary>
	public string clear_condition_2;

	/// <summary>
	/// カップの最小位置（0-8：8分割されたエリア番号で、0はカップの前方にボールを配置しない）.
	/// </summary>
	public int min_cup_position;

	/// <summary>
	/// カップの最大位置（0-8：8分割されたエリア番号で、0はカップの前方にボールを配置しない）.
	/// </summary>
	public int max_cup_position;

	/// <summary>
	/// 風の最小向き（コンパス）.
	/// </summary>
	public float min_wind_direction;

	/// <summary>
	/// 風の最大向き（コンパス）.
	/// </summary>
	public float max_wind_direction;

	/// <summary>
	/// 風の最小の強さ.
	/// </summary>
	public float min_wind_force;

	/// <summary>
	/// 風の最大の強さ.
	/// </summary>
	public float max_wind_force;

	/// <summary>
	/// ティーの初期位置.
	/// </summary>
	public Vector3 initial_position;

	/// <summary>
	/// 報酬.
	/// </summary>
	public int reward_gold;

	/// <summary>
	/// 報酬.
	/// </summary>
	public int reward_experience;

	/// <summary>
	/// 報酬(ガチャポイント).
	/// </summary>
	public int reward_gacha_points;

	/// <summary>
	/// トロフィーの条件.
	/// </summary>
	public TrophyConditionType trophy_condition_type;

	/// <summary>
	/// トロフィー1 のスコア.
	/// </summary>
	public int trophy_1_score;

	/// <summary>
	/// トロフィー2 のスコア.
	/// </summary>
	public int trophy_2_score;

	/// <summary>
	/// トロフィー3 のスコア.
	/// </summary>
	public int trophy_3_score;

	/// <summary>
	/// トロフィー1 の報酬.
	/// </summary>
	public string trophy_1_reward;

	/// <summary>
	/// トロフィー2 の報酬.
	/// </summary>
	public string trophy_2_reward;

	/// <summary>
	/// トロフィー3 の報酬.
	/// </summary>
	public string trophy_3_reward;

	/// <summary>
	/// マップ上のスタートのピンの座標.
	/// </summary>
	public Vector2 map_start_pin_position;

	/// <summary>
	/// マップ上のスタートのピンに表示するテキスト.
	/// </summary>
	public string map_start_pin_info;
	
	/// <summary>
	/// クリア時間のスコアを表示用に文字列化.
	/// </summary>
	/// <returns>The clear time score display text.</returns>
	/// <param name="milliSeconds">Milli seconds.</param>
	public static string GetClearTimeScoreText(int milliSeconds) {
		// Whole seconds are not split into minutes, and hundredths are truncated rather than
		// rounded. For example, 65432 ms gives "65.43".
		TimeSpan timeSpan = new TimeSpan(0, 0, 0, 0, milliSeconds);
		return string.Format("{0}.{1:D2}", (int)timeSpan.TotalSeconds, timeSpan.Milliseconds / 10);
	}
	
	/// <summary>
	/// 初期位置を設定（パース）.
	/// </summary>
	/// <param name="data">Data.</param>
	public void SetInitialPosition(string data) {
		if (string.IsNullOrEmpty(data)) {
			return;
		}
		// Expects the form "x|y|z". Any other part count leaves initial_position unchanged. A
		// non-numeric part throws from float.Parse, unlike the map pin parser, which ignores bad
		// input.
		string[] coordinates = data.Split('|');
		if (coordinates.Length != 3) {
			return;
		}
		// InvariantCulture makes '.' the decimal separator whatever the device locale.
		initial_position = new Vector3(
			float.Parse(coordinates[0], CultureInfo.InvariantCulture),
			float.Parse(coordinates[1], CultureInfo.InvariantCulture),
			float.Parse(coordinates[2], CultureInfo.InvariantCulture));
	}
	
	/// <summary>
	/// マップ上の開始のピンの座標を設定（パース）.
	/// </summary>
	/// <param name="data">Data.</param>
	public void SetMapStartPinPosition(string data) {
		if (string.IsNullOrEmpty(data)) {
			return;
		}
		string[] coordinates = data.Split('|');
		// Expects "x|y". A wrong part count or an unparsable part keeps the previous
		// map_start_pin_position, with no exception.
		if (coordinates.Length != 2) {
			return;
		}
		float x, y;
		if (!float.TryParse(coordinates[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x)
			|| !float.TryParse(coordinates[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y)) {
			return;
		}
		map_start_pin_position = new Vector2(x, y);
	}
	
	/// <summary>
	/// カップの位置を取得（ランダム）.
	/// </summary>
	/// <returns>The random cup position.</returns>
	public int GetRandomCupPosition() {
		// The int overload of Random.Range excludes its upper bound, hence the +1 so that
		// max_cup_position can be chosen. With min 1 and max 3 the result is 1, 2 or 3.
		return UnityEngine.Random.Range(min_cup_position, max_cup_position + 1);
	}

	/// <summary>
	/// 風の強さを取得（ランダム）.
	/// </summary>
	/// <returns>The random wind velocity.</returns>
	public float GetRandomWindVelocity() {
		// The float overload of Random.Range includes both ends, so no +1 is needed.
		return UnityEngine.Random.Range(min_wind_force, max_wind_force);
	}

	/// <summary>
	/// 風の向きを取得（ランダム）.
	/// </summary>
	/// <returns>The random wind angle.</returns>
	public float GetRandomWindAngle() {
		return UnityEngine.Random.Range(min_wind_direction, max_wind_direction);
	}
	
	/// <summary>
	/// ホールデータを取得.
	/// </summary>
	/// <returns>The hole data.</returns>
	public HOLE_DATA GetHoleData() {
		return MasterDataManager.Instance.Get<HoleTable>().Get(master_hole_code);
	}
	
	/// <summary>
	/// トロフィーがスコア条件タイプであるか.
	/// </summary>
	/// <value><c>true</c> if is trophy condition play point; otherwise, <c>false</c>.</value>
	public bool IsTrophyConditionPlayPoint {
		get {
			return trophy_condition_type == TrophyConditionType.PlayPoint;
		}
	}

	/// <summary>
	/// トロフィーが時間条件タイプであるか.
	/// </summary>
	/// <value><c>true</c> if is trophy condition clear time; otherwise, <c>false</c>.</value>
	public bool IsTrophyConditionClearTime {
		get {
			return trophy_condition_type == TrophyConditionType.ClearTime;
		}
	}
	
	/// <summary>
	/// トロフィー1～3のスコアを連結したリストを生成.
	/// </summary>
	/// <value>The trophy score list.</value>
	public int[] TrophyScoreList {
		get {
			// A new array is built on each access, so writing to it never changes the trophy
			// fields.
			return new int[] {
				trophy_1_score,
				trophy_2_score,
				trophy_3_score
			};
		}
	}

	/// <summary>
	/// トロフィー1～3の報酬を連結したリストを生成.
	/// </summary>
	/// <value>The trophy reward list.</value>
	public string[] TrophyRewardList {
		get {
			return new string[] {
				trophy_1_reward,
				trophy_2_reward,
				trophy_3_reward
			};
		}
	}

	// ストローク数の条件があるか
	public bool HasClearStrokeCount {
		get {
			// A value of 0 means no stroke limit. Negative values are also treated as no
			// condition.
			return clear_stroke > 0;
		}
	}

	// ストローク数の条件の結果をテキストにして取得
	public string ClearStrokeCountText {
		get {
			return string.Format(TextManager.GetString("TRIAL_STAGE_CLEAR_CONDITION_STROKE_COUNT"), clear_stroke);
		}
	}
	
	// プレイポイントの条件があるか
	public bool HasClearPlayPoint {
		get {
			return clear_pp > 0;
		}
	}

	// プレイポイントの条件の結果をテキストにして取得
	public string ClearPlayPointText {
		get {
			return string.Format(TextManager.GetString("TRIAL_STAGE_CLEAR_CONDITION_PLAY_POINT"), clear_pp);
		}
	}
		
	// 途中経過条件の文字列を取得
	private string GetClearCondition(string condition) {
		// clear_condition_1 is checked first, so it wins if both conditions share the prefix. Both
		// strings must be non-null, because StartsWith is called on them.
		if (clear_condition_1.StartsWith(condition)) {
			return clear_condition_1;
		}
		if (clear_condition_2.StartsWith(condition)) {
			return clear_condition_2;
		}
		return string.Empty;
	}
	
	// 指定した条件（Key）のパラメータを取得（例：HoleRingRoot@1: HoleRingRoot@のHoleRingRootがKey、1'がパラメータ）
	private string GetClearConditionParam(string condition) {
		// Returns everything after the first '@'. For example, "TimeLimit@90" gives "90". Without
		// an '@', IndexOf returns -1 and the whole string comes back.
		return condition.Substring(condition.IndexOf('@') + 1);
	}
	
	// ホールリングの条件の文字列を取得
	private string GetClearHoleRing() {
		return GetClearCondition("HoleRing@");
	}
	
	// ホールリングの条件があるか
	public bool HasClearHoleRing {
		get {
			return !string.IsNullOrEmpty(GetClearHoleRing());
		}
	}
	
	// ホールリングの条件の結果をテキストにして取得
	public string ClearHoleRingText {
		get {
			return TextManager.GetString("TRIAL_STAGE_CLEAR_CONDITION_HOLE_RING");
		}
	}
	
	/// <summary>
	/// ホールリング条件のオブジェクト名を取得.
	/// </summary>
	/// <returns>The clear hole ring name.</returns>
	public string GetClearHoleRingName() {
		string condition = GetClearHoleRing();
		if (string.IsNullOrEmpty(condition)) {
			return string.Empty;
		}
		// int.Parse normalises the parameter: "HoleRing@01" gives "HoleRingRoot_1". A non-numeric
		// parameter throws.
		return "HoleRingRoot_" + int.Parse(GetClearConditionParam(condition));
	}
	
	// 時間制限の条件の文字列を取得
	private string GetClearTimeLimit() {
		return GetClearCondition("TimeLimit@");
	}

	// 時間制限の条件があるか
	public bool HasClearTimeLimit {
		get {
			return !string.IsNullOrEmpty(GetClearTimeLimit());
		}
	}
	
	// 時間制限の条件の結果をテキストにして取得
	public string ClearTimeLimitText {
		get {
			return string.Format(TextManager.GetString("TRIAL_STAGE_CLEAR_CONDITION_TIME_LIMIT"), GetClearTimeLimitSeconds());
		}
	}

	/// <summary>
	/// 時間制限条件のValueを取得.
	/// </summary>
	/// <returns>The clear time limit seconds.</returns>
	public int GetClearTimeLimitSeconds() {
		string condition = GetClearTimeLimit();
		if (string.IsNullOrEmpty(condition)) {
			return 0;
		}
		// Returns 0 when no TimeLimit condition exists. "TimeLimit@90" gives 90.
		return int.Parse(GetClearConditionParam(condition));
	}
	
	// フェアウェイキープの条件の文字列を取得
	private string GetClearFairwayKeep() {
		return GetClearCondition("FairwayKeep@");
	}
	
	// フェアウェイキープの条件があるか
	public bool HasClearFairwayKeep {
		get {
			return !string.IsNullOrEmpty(GetClearFairwayKeep());
		}
	}
	
	// フェアウェイキープの条件の結果をテキストにして取得
	public string ClearFairwayKeepText {
		get {
			return TextManager.GetString("TRIAL_STAGE_CLEAR_CONDITION_FAIRWAY_KEEP");
		}
	}
	
	// バンカーなし王の条件の文字列を取得
	private string GetClearNoBunker() {
		return GetClearCondition("NoBunker@");
	}
	
	// バンカーなし王の条件があるか
	public bool HasClearNoBunker {
		get {
			return !string.IsNullOrEmpty(GetClearNoBunker());
		}
	}
	
	// バンカーなし王の条件の結果をテキストにして取得
	public string ClearNoBunkerText {
		get {
			return TextManager.GetString("TRIAL_STAGE_CLEAR_CONDITION_NO_BUNKER");
		}
	}
	
	// ショットディスタンスの条件の文字列を取得
	private string GetClearShotDistance() {
		return GetClearCondition("ShotDistance@");
	}

	// ショットディスタンスの条件があるか
	public bool HasClearShotDistance {
		get {
			return !string.IsNullOrEmpty(GetClearShotDistance());
		}
	}
	
	// ショットディスタンスの条件の結果をテキストにして取得
	public string ClearShotDistanceText {
		get {
			return string.Format(TextManager.GetString("TRIAL_STAGE_CLEAR_CONDITION_SHOT_DISTANCE"), GetClearShotDistanceYards());
		}
	}

	/// <summary>
	/// ショットディスタンス条件の値を取得（Yard）.
	/// </summary>
	/// <returns>The clear shot distance yards.</returns>
	public int GetClearShotDistanceYards() {
		string condition = GetClearShotDistance();
		if (string.IsNullOrEmpty(condition)) {
			return 0;
		}
		// Returns 0 when no ShotDistance condition exists.
		return int.Parse(GetClearConditionParam(condition));
	}
	
	// オールナイスショットの条件の文字列を取得
	private string GetClearAllNiceShot() {
		return GetClearCondition("AllNiceShot@");
	}

	// オールナイスショットの条件があるか
	public bool HasClearAllNiceShot {
		get {
			return !string.IsNullOrEmpty(GetClearAllNiceShot());
		}
	}
	
	// オールナイスショットの条件の結果をテキストにして取得
	public string ClearAllNiceShotText {
		get {
			return TextManager.GetString("TRIAL_STAGE_CLEAR_CONDITION_ALL_NICE_SHOT");
		}
	}
	
	// マッチプレイ何勝の条件の文字列を取得
	public string GetClearReplayBattle() {
		// Unlike the other conditions, ReplayBattle is only recognised in clear_condition_1.
		if (clear_condition_1.StartsWith("ReplayBattle@")) {
			return clear_condition_1;
		}
		return string.Empty;
	}
	
	// マッチプレイ何勝の条件があるか
	public bool HasClearReplayBattle {
		get {
			return !string.IsNullOrEmpty(GetClearReplayBattle());
		}
	}
	
	// マッチプレイ何勝の条件の結果をテキストにして取得
	public string ClearReplayBattleText {
		get {
			return TextManager.GetString("TRIAL_STAGE_CLEAR_CONDITION_REPLAY_BATTLE");
		}
	}
	
	/// <summary>
	/// リプレイファイル名のベース
	/// </summary>
	public string GetReplayBattleParam() {
		// Without a ReplayBattle condition this is an empty string, and the two methods below then
		// throw.
		return GetClearConditionParam(GetClearReplayBattle());
	}
	
	/// <summary>
	/// リプレイバトルベース名のみ抽出
	/// </summary>
	public string GetReplayBattleBaseName() {
		string baseName = GetReplayBattleParam();
		// The parameter must contain '_'. "Stage3_4" gives the base name "Stage3".
		return baseName.Substring(0, baseName.LastIndexOf('_'));
	}
	
	/// <summary>
	/// リプレイバトルカップごとの最大バリエーション数
	/// </summary>
	public int GetReplayBattleVariationMax() {
		string number = GetReplayBattleParam();
		// The text after the last '_' is the variation count. "Stage3_4" gives 4.
		string variationMax = number.Substring(number.LastIndexOf('_') + 1);
		return int.Parse(variationMax);
	}
	
	/// <summary>
	/// リプレイファイル名の取得.
	/// </summary>
	/// <param name="cupPosition">Cup position.（奥…0,1,2）（手前…6,7,8）</param>
	/// <param name="variationNumber">指定のバリエーション番号</param>
	public string GetReplayBattleFileName(int cupPosition, int variationNumber) {
		// Base "Stage3", cup 2 and variation 1 give "Stage3_Cup2_1".
		return string.Format("{0}_Cup{1}_{2}", GetReplayBattleBaseName(), cupPosition, variationNumber);
	}
	
	/// <summary>
	/// リプレイファイル名の取得（ランダム）.
	/// </summary>
	/// <param name="cupPosition">Cup position.（奥…0,1,2）（手前…6,7,8）</param>
	public string GetRandomReplayBattleFileName(int cupPosition) {
		// Variations are numbered from 1. The +1 makes the maximum reachable, so a maximum of 4
		// picks from 1 to 4.
		int variationNumber = UnityEngine.Random.Range(1, GetReplayBattleVariationMax() + 1);
		return GetReplayBattleFileName(cupPosition, variationNumber);
	}
	
	/// <summary>
	/// リプレイファイルのロードと、比較用ゴースト用の変換を実行.
	/// </summary>
	/// <param name="cupPosition">Cup position.</param>
	/// <param name="onComplete">On complete.</param>
	public void GetReplayData(int cupPosition, Action<HolePlayRecordInfo> onComplete = null) {
		string fileName = GetRandomReplayBattleFileName(cupPosition);
		// The indicator is shown before the async load and hidden first in the callback. This
		// keeps it from staying on screen when the load fails.
		LoadingIndicator.Create(string.Empty);
		LoadingIndicator.Show();
		AssetLoader.LoadAsync("ReplayData/" + fileName, AssetKind.ReplayData, delegate(LoadObject load) {
			LoadingIndicator.Hide();
			if (!string.IsNullOrEmpty(load.ErrorMsg)) {
				// Thrown inside the load callback, so onComplete is not called on a load error.
				throw new System.Exception("[REPLAY DATA]" + load.ErrorMsg);
			}
			ReplayDataAsset replayDataAsset = load.GetMainAsset() as ReplayDataAsset;
			HolePlayRecordInfo recordInfo = HolePlayRecordInfo.Parse(replayDataAsset.info);
			// ファイルのロード、パースが完了した場合に、コールバックで返して後続の任意の処理を実行
			if (onComplete != null) {
				onComplete(recordInfo);
			}
		});
	}
}

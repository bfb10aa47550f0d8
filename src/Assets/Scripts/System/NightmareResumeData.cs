/*
 * Saves and restores an interrupted nightmare stage run in PlayerPrefs through PlayerPrefsManager.
 * Its CharacterKey entries carry the current character id as a prefix, so each character has
 * separate data. It keeps a session key plus three LitJson records: the stage scorecard, the hole
 * in play, and the last shot. Resume data counts as present only when both the session key and the
 * stage record are stored.
 */
using System.Collections.Generic;
using Eagle;
using LitJson;

public static class NightmareResumeData 
{
	#region StageRecordData

	public class HoleRecordData
	{
		public int strokeCount;
		public int playPoints;
	}

	/// <summary>
	/// Stage-wide snapshot: holeNumber is the hole in play, and holeRecords has one entry for each
	/// hole record of the stage result.
	/// </summary>
	public class StageRecordData
	{
		public int stageCode;
		public int holeNumber;
		public int greenType;
		public double windAngle;
		public double windVelocity;
		public List<HoleRecordData> holeRecords;
	}

	#endregion

	#region HoleProgressData

	/// <summary>
	/// State of the hole in play: MP, strokes and points so far, ground type, and the shot position
	/// stored as three coordinates.
	/// </summary>
	public class HoleProgressData
	{
		public int stageCode;
		public int holeNumber;
		public int playerMp;

		public bool isOnGreenOnce;
		public int strokeCount;
		public int playPoints;
		public int groundType;
		public double shotPositionX;
		public double shotPositionY;
		public double shotPositionZ;
	}

	#endregion

	#region ShotRecordData

	public class ShotRecordData
	{
		public int clubType;
		public int curveId;
		public int skillCode;
		public int skillLevel;
		public double shotAngle;
		public double shotPower;
		public double shotImpactPoint;
		public double shotImpactRate;
	}

	#endregion

	/// <summary>
	/// Hole progress and shot records are not checked here, only the session key and the stage
	/// record.
	/// </summary>
	public static bool ExistsResumeData()
	{
		var sessionKey = GetSessionKey();
		if (string.IsNullOrEmpty(sessionKey)) {
			return false;
		}

		var recordData = GetStageRecordData();

		if (recordData == null) {
			return false;
		}

		return true;
	}

	/// <summary>
	/// Same test as the parameterless overload, but the saved stage must also match. For example,
	/// with stage 5 saved, asking for 5 gives true and asking for 1 gives false.
	/// </summary>
	public static bool ExistsResumeData(int stageCode)
	{
		var sessionKey = GetSessionKey();
		if (string.IsNullOrEmpty(sessionKey)) {
			return false;
		}

		var recordData = GetStageRecordData();

		if (recordData == null) {
			return false;
		}

		return recordData.stageCode == stageCode;
	}

	public static bool IsHighStage()
	{
		// True only when resume data exists and belongs to stage code 1.
		return ExistsResumeData(1);
	}

	/// <summary>
	/// Removes all four resume entries for the current character.
	/// </summary>
	public static void ClearAll()
	{
		ClearSessionKey();
		ClearStageRecord();
		ClearHoleProgress();
		ClearShotRecord();
	}

	public static void ClearSessionKey()
	{
		PlayerPrefsManager.Delete(PlayerPrefsManager.CharacterKey.NightmareResumeSessionKey);
	}

	public static void ClearStageRecord()
	{
		PlayerPrefsManager.Delete(PlayerPrefsManager.CharacterKey.NightmareResumeRecord);
	}

	public static void ClearHoleProgress()
	{
		PlayerPrefsManager.Delete(PlayerPrefsManager.CharacterKey.NightmareResumeHole);
	}

	public static void ClearShotRecord()
	{
		PlayerPrefsManager.Delete(PlayerPrefsManager.CharacterKey.NightmareResumeShot);
	}

	public static void SaveSessionKey(string sessionKey)
	{
		PlayerPrefsManager.SetString(PlayerPrefsManager.CharacterKey.NightmareResumeSessionKey, sessionKey);
	}

	public static string GetSessionKey()
	{
		return PlayerPrefsManager.GetString(PlayerPrefsManager.CharacterKey.NightmareResumeSessionKey);
	}

	public static void SaveStageRecords(NightmareStageResultData stageResultData, int holeNumber, int greenType, float WindAngle, float WindVelocity)
	{
		var historyData = new StageRecordData();
		historyData.stageCode = stageResultData.stageCode;
		historyData.holeNumber = holeNumber;
		historyData.greenType = greenType;
		// The float wind values are widened into the double fields of the record.
		historyData.windAngle = WindAngle;
		historyData.windVelocity = WindVelocity;
		historyData.holeRecords = new List<HoleRecordData>();

		// Hole records are copied in order, so saved index i lines up with result index i when
		// loading.
		foreach(var holeRecord in stageResultData.holeRecords)
		{
			var holeRecordData = new HoleRecordData();
			holeRecordData.strokeCount = holeRecord.StrokeCount;
			holeRecordData.playPoints = holeRecord.GetPlayPoints();
			historyData.holeRecords.Add(holeRecordData);
		}

		var data = JsonMapper.ToJson(historyData);
		PlayerPrefsManager.SetString(PlayerPrefsManager.CharacterKey.NightmareResumeRecord, data);
	}

	public static StageRecordData GetStageRecordData()
	{
		var data = PlayerPrefsManager.GetString(PlayerPrefsManager.CharacterKey.NightmareResumeRecord);
		// PlayerPrefs gives an empty string for a missing key, so an absent record yields null
		// rather than a parse.
		if (string.IsNullOrEmpty(data)) {
			return null;
		}

		return JsonMapper.ToObject<StageRecordData>(data);
	}

	public static void LoadStageRecords(NightmareStageResultData stageResultData)
	{
		var stageRecordData = GetStageRecordData();

		if (stageRecordData == null) { 
			return; 
		}

		// Only holes before the saved current hole are restored. With holeNumber 3, indices 0 and
		// 1 are copied, and holeNumber 1 copies nothing. Both lists need at least holeNumber - 1
		// entries.
		for (int i = 0; i < stageRecordData.holeNumber - 1; i++) {
			var holeRecordData = stageRecordData.holeRecords[i];
			stageResultData.holeRecords[i].FromNightmareResumeData(holeRecordData);
		}
	}

	public static void SaveHoleProgress(GolfPlayer player, NIGHTMARE_STAGE_HOLE_DATA holeData, HoleRecord holeRecord)
	{
		// The ball's penalty flag goes to HoleRecord's converter. Stage code, hole number and MP
		// are then filled in from the hole master data and the player.
		var holeProgressData = holeRecord.ToNightmareResumeData(player.GolfBall.IsPenalty);
		holeProgressData.stageCode = holeData.master_nightmare_stage_code;
		holeProgressData.holeNumber = holeData.hole_number;
		holeProgressData.playerMp = player.Mp;

		var data = JsonMapper.ToJson(holeProgressData);
		PlayerPrefsManager.SetString(PlayerPrefsManager.CharacterKey.NightmareResumeHole, data);
	}

	public static HoleProgressData GetHoleProgressData()
	{
		var data = PlayerPrefsManager.GetString(PlayerPrefsManager.CharacterKey.NightmareResumeHole);
		if (string.IsNullOrEmpty(data)) {
			return null;
		}

		return JsonMapper.ToObject<HoleProgressData>(data);
	}

	public static void LoadHoleProgress(GolfPlayer player, HoleRecord holeRecord)
	{
		var holeProgressData = GetHoleProgressData();

		if (holeProgressData == null) {
			return;
		}

		holeRecord.FromNightmareResumeData(holeProgressData);
		// Both Mp and BeforeMp take the saved MP value.
		player.Mp = player.BeforeMp = holeProgressData.playerMp;
	}

	public static void SaveShotRecord(ShotRecord record)
	{
		var shotRecordData = record.ToNightmareResumeData();
		var data = JsonMapper.ToJson(shotRecordData);
		PlayerPrefsManager.SetString(PlayerPrefsManager.CharacterKey.NightmareResumeShot, data);
	}

	/// <summary>
	/// Returns whether a saved shot was applied. On false, shotRecord is left unchanged.
	/// </summary>
	public static bool ResumeShotRecord(ShotRecord shotRecord)
	{
		var data = PlayerPrefsManager.GetString(PlayerPrefsManager.CharacterKey.NightmareResumeShot);
		if (string.IsNullOrEmpty(data)) {
			return false;
		}

		ShotRecordData recordData = JsonMapper.ToObject<ShotRecordData>(data);
		if (recordData == null) {
			return false;
		}

		shotRecord.FromNightmareResumeData(recordData);
		return true;
	}
}

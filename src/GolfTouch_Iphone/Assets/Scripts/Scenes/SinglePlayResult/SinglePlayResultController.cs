using UnityEngine;
using Eagle;
using Solleren.Eagle.Network;

/// <summary>
/// リザルトシーンの始まり
/// ゴルフコースが SharedObjectManager に残したホール情報 (CharacterHoleInfo)、記録 (HoleRecord)、FinishHole の結果を
/// SinglePlayResult に渡し、プレイ前のキャラクター情報と自己ベストを結果のものに更新してから演出を始める
/// </summary>
public class SinglePlayResultController : MonoBehaviour
{
	private SinglePlayResult result;

	private void Awake()
	{
		result = FindObjectOfType<SinglePlayResult>();
		var manager = WebAPIManager.GetInstance();
		var response = SharedObjectManager.Get<FinishHoleResponse>();
		var holeInfo = SharedObjectManager.Get<CharacterHoleInfo>();
		var record = SharedObjectManager.Get<HoleRecord>();

		int? bestStroke = holeInfo.StrokeRecord;
		int? bestPlayPoints = holeInfo.PlayPointsRecord;
		bool isScoreNewRecord = !bestStroke.HasValue || record.StrokeCount < bestStroke.Value;
		bool isPPNewRecord = !bestPlayPoints.HasValue || record.GetPlayPoints() > bestPlayPoints.Value;

		result.HoleRecord = record;
		result.BeforeStrokeCount = bestStroke;
		var before = manager.CharacterInfo;
		result.SetBeforeCharacterInfo(before.Level, before.Experience, before.MaxStorage);
		result.SetNewRecordJudgementInfo(isScoreNewRecord, isPPNewRecord);

		manager.CharacterInfo = response.CharacterInfo;
		CharacterHoleInfo.AddUnlockedHoleIds(response.UnlockedHoleIds);
		var unlocked = CharacterHoleInfo.GetUnlockedHoleInfo(record.GetHoleId());
		if (isScoreNewRecord)
		{
			holeInfo.StrokeRecord = unlocked.StrokeRecord = record.StrokeCount;
		}
		if (isPPNewRecord)
		{
			holeInfo.PlayPointsRecord = unlocked.PlayPointsRecord = record.GetPlayPoints();
		}
	}

	private void Start()
	{
		SceneSelector.CloseNowLoading();
		result.ShowResult(gameObject);
	}
}

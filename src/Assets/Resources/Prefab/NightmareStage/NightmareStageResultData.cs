/*
 * Holds one nightmare stage's live hole results and the best score kept for each hole.
 * InitializeStageHoleRecords builds one HoleRecord and one HoleScoreRecord for each table hole,
 * then merges in a saved stage record. ExportHoleScoreRecords first folds finished holes into the
 * best scores, then writes them as Base64 text of "strokes,points;" pairs, the same format
 * ImportHoleScoreRecords reads back. The totals add up the live HoleRecords, not the kept best
 * scores.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System.Text;

public class NightmareStageResultData {
	
	public class HoleScoreRecord {
		public int strokeCount;
		public int playPoints;
		
		/// <summary>
		/// int.MaxValue marks a hole that has no stroke count yet, so the Min in
		/// UpdateHoleScoreRecords takes any real count, and IsValid is false until that happens.
		/// </summary>
		public HoleScoreRecord() {
			strokeCount = int.MaxValue;
		}
		
		public bool IsValid {
			get { return (strokeCount < int.MaxValue); }
		}
	}
	
	public List<HoleRecord> holeRecords;
	public List<HoleScoreRecord> holeScoreRecords;
	
	public int stageCode;
	
	public bool isStageFinished;
	public bool isStageFailed;
	
	public int? bestStrokeCount;
	
	public int rewardStrokeCount;
	public bool initialReward;
	
	#region Public properties and methods
	
	public int TotalStrokeCount {
		get { return (from r in holeRecords select r.StrokeCount).Sum(); }
	}
	
	public int TotalPlayPoints {
		get { return (from r in holeRecords select r.GetPlayPoints()).Sum(); }
	}
	
	/// <summary>
	/// holeNumber is 1-based and must be at least 1. A number above the list count returns null, so
	/// 10 on a 9-hole stage gives null.
	/// </summary>
	public HoleScoreRecord GetHoleScoreRecord(int holeNumber) {
		if (holeScoreRecords.Count < holeNumber)
			return null;
		return holeScoreRecords[holeNumber - 1];
	}
	
	/// <summary>
	/// The stage fails once the strokes reach stroke_limit. With a limit of 40, 40 strokes fail and
	/// 39 do not.
	/// </summary>
	public void CheckStageFailed(int strokeCount) {
		this.isStageFailed = (strokeCount >= NightmareStageTable.GetStageData(stageCode).stroke_limit);
	}
	
	#endregion
	
	#region Initializing data methods
	
	public void InitializeStageHoleRecords(int stageCode, Solleren.Eagle.Network.NightmareStageRecordInfo stageRecord) {
		this.stageCode = stageCode;
		
		this.holeRecords = new List<HoleRecord>();
		this.holeScoreRecords = new List<HoleScoreRecord>();
		
		foreach (NIGHTMARE_STAGE_HOLE_DATA holeTableItem in NightmareStageHoleTable.GetStageHoleDataList(stageCode)) {
			holeRecords.Add(new HoleRecord(holeTableItem.GetHoleData()));
			holeScoreRecords.Add(new HoleScoreRecord());
		}
		
		// With no saved record, bestStrokeCount is left unchanged and every hole keeps its unset
		// default score.
		if (stageRecord != null) {
			bestStrokeCount = stageRecord.StrokeCount;
			ImportHoleScoreRecords(stageRecord.HoleRecords);
		}
	}
	
	public string ExportHoleScoreRecords() {
		UpdateHoleScoreRecords();
		
		string value = string.Empty;
		
		foreach (HoleScoreRecord record in holeScoreRecords) {
			// A hole at (4,120) followed by an unplayed hole gives "4,120;2147483647,0;" before
			// encoding.
			value += string.Format("{0},{1};", record.strokeCount, record.playPoints);
		}
		
		return System.Convert.ToBase64String(Encoding.UTF8.GetBytes(value));
	}
	
	private void ImportHoleScoreRecords(string base64) {
		byte[] bytes = System.Convert.FromBase64String(base64);
		string value = Encoding.UTF8.GetString(bytes);
		string[] items = value.Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries);
		
		// Entries beyond the hole count are ignored. An entry without exactly two fields is
		// skipped, so that hole keeps its defaults.
		for (int i = 0;i < items.Length;++ i) {
			if (i >= holeScoreRecords.Count)
				break;
			
			string[] item = items[i].Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
			if (item.Length != 2)
				continue;
			
			HoleScoreRecord record = holeScoreRecords[i];
			
			// TryParse writes 0 when it fails, so a field that does not parse sets that value to
			// 0.
			int.TryParse(item[0], out record.strokeCount);
			int.TryParse(item[1], out record.playPoints);
		}
	}
	
	private void UpdateHoleScoreRecords() {
		for (int i = 0;i < holeRecords.Count;++ i) {
			if (i >= holeScoreRecords.Count)
				break;
			
			HoleRecord holeRecord = holeRecords[i];
			// The loop stops at the first unfinished hole, so holes after it keep their old best
			// score.
			if (holeRecord.IsFinished() == false)
				break;
			
			HoleScoreRecord scoreRecord = holeScoreRecords[i];
			
			// Each hole keeps its best result, meaning fewer strokes and more points. A kept 5
			// strokes and a played 4 gives 4.
			scoreRecord.strokeCount = Mathf.Min(scoreRecord.strokeCount, holeRecord.StrokeCount);
			scoreRecord.playPoints = Mathf.Max(scoreRecord.playPoints, holeRecord.GetPlayPoints());
		}
	}
	
	#endregion
}

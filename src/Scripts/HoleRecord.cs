/*
 * Keeps one player's shot records for a hole and derives score, statistics and play points from
 * them. Construction or InitRecord seeds the list with a stroke-0 record at the start position, so
 * StrokeCount is simply the latest record's stroke number. Each shot is appended with
 * AddShotRecord or AddPenaltyRecord, and SetShotRecord and SetShotResult attach play points
 * computed from the hole data and the shared IsOnGreenOnce flag. The records can be exported as
 * HolePlayRecordInfo, or reduced to compact resume data and rebuilt from it; that data keeps only
 * counts, ground type, position and the point total.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using Eagle;
using Solleren.Eagle.Network;

/// <summary>ホールごとの撃球履歴を保持するクラス</summary>
public class HoleRecord
{
    // エクスポート先フォルダパス
    public static readonly string exportPath = "Assets/AssetBundles/ReplayData/";

    // 打数
    public int StrokeCount { get { return GetLatestShotRecord().StrokeNumber; } }

    // グリーンに一度でも乗ったか
    public bool IsOnGreenOnce { get; private set; }

    // バトル開始前のプレイヤーのMP（リプレイ生成用）
    public int PlayerFirstMp { get; set; }

    /// <summary>
    /// Ordered by stroke number, and index 0 is the seed record, which is not a player shot;
    /// StrokeCount reads the last entry's StrokeNumber rather than the list length, and it throws
    /// if the list is empty.
    /// </summary>
    private List<ShotRecord> shotRecords;


    /// <summary>
    /// Supplies par, hole number and code, and is passed to the play point calculations.
    /// </summary>
    private HOLE_DATA holeData;


    // ホール記録を初期化する
    public void InitRecord(Vector3 initPosition = default(Vector3))
    {
        // Reset here because InitRecord can restart a hole on an existing object.
        IsOnGreenOnce = false;
        shotRecords = new List<ShotRecord>();
        ShotRecord initRecord = new ShotRecord();
        initRecord.StrokeNumber = 0;
        initRecord.IsPlayerShot = false;
        initRecord.GroundType = GroundType.Tee; // 初期位置はティーにしておく
        initRecord.PathData = new RecordedShot();
        // The seed path holds one point, so penalty and resume code can later take the last path
        // point of this record.
        initRecord.PathData.AddPoint(0, initPosition); // ボリューム0で、座標はプレイヤーが立っているところに
        initRecord.ShotPosition = initPosition;
        shotRecords.Add(initRecord);
    }


    // コンストラクタ
    public HoleRecord(HOLE_DATA holeData)
    {
        this.holeData = holeData;
        // The default argument places the start at Vector3.zero.
        InitRecord();
    }


    /// <summary>
    /// ホールの 初期位置を指定してコンストラクタ
    /// </summary>
    /// <param name="initPosition">開始位置座標（ティー位置座標）</param>
    public HoleRecord(HOLE_DATA holeData, Vector3 initPosition)
    {
        this.holeData = holeData;
        InitRecord(initPosition);
    }


    /// <summary>
    /// 最終ショットの撃球レコードを取得する
    /// </summary>
    public ShotRecord GetLatestShotRecord()
    {
        return shotRecords.Last();
    }

    /// <summary>
    /// 指定したストローク番号の撃球レコードを取得する（なければ null を返す）
    /// </summary>
    public ShotRecord GetShotRecord(int strokeNumber)
    {
        // Returns the first match, or null when no record has that number, e.g. -1 or a number
        // beyond the latest stroke.
        return shotRecords.Where(r => r.StrokeNumber == strokeNumber).FirstOrDefault();
    }

    /// <summary>
    /// つぎの撃球を記録する
    /// </summary>
    public void AddShotRecord(ShotRecord record)
    {
        // Example: with strokes 0 to 2 recorded, StrokeCount is 2 and the new record becomes
        // stroke 3.
        record.StrokeNumber = this.StrokeCount + 1;
        record.IsPlayerShot = true;
        this.shotRecords.Add(record);
    }

    /// <summary>
    /// ショット開始時点のプレイポイントを取得して記録する
    /// </summary>
    public void SetShotRecord(ShotRecord record)
    {
        // AddRange only appends, so calling this twice for one record would count its start points
        // twice in GetPlayPoints.
        record.PlayPointList.AddRange(PlayPoint.GetShotPlayPoints(record, holeData, IsOnGreenOnce));
    }

    /// <summary>
    /// ショットによる状況の変化点を取得して記録する
    /// </summary>
    public void SetShotResult(ShotRecord record)
    {
        // The record must already be numbered and added, so StrokeNumber - 1 finds the previous
        // shot; for stroke 1 that is the seed record.
        var latestRecord = GetShotRecord(record.StrokeNumber - 1);
        record.PlayPointList.AddRange(PlayPoint.GetShotResultPlayPoints(record, latestRecord, holeData, IsOnGreenOnce));
        // Updated after the points are computed, so this shot's points are judged with the flag as
        // it stood before the shot; once true, it stays true.
        this.IsOnGreenOnce = IsOnGreenOnce || record.GroundType == GroundType.Green;
    }

    /// <summary>
    /// ペナルティでの、つぎの撃球を記録する
    /// </summary>
    public void AddPenaltyRecord(ShotRecord record)
    {
        // Takes the record before the latest one. Example: with StrokeCount 3, record 2 is copied
        // and the penalty record becomes stroke 4, starting at record 2's last path point with its
        // ground and remaining distance.
        var latestRecord = GetShotRecord(this.StrokeCount - 1);
        record.StrokeNumber = this.StrokeCount + 1;
        // Marked as not a player shot, so the fairway, bunker and nice shot statistics skip it.
        record.IsPlayerShot = false;
        record.RemainDistance = latestRecord.RemainDistance;
        record.GroundType = latestRecord.GroundType;
        record.PathData = new RecordedShot();
        record.PathData.AddPoint(latestRecord.PathData.GetLast());
        this.shotRecords.Add(record);
    }


    // ホール番号を返す
    public int GetHoleNumber()
    {
        return holeData.hole_num;
    }


    // スコアを返す
    public int GetScore()
    {
        // Relative to par: 4 strokes on a par 5 gives -1, matching the HoleScore constants.
        return this.StrokeCount - holeData.par;
    }


    // ホールが完了したか
    public bool IsFinished()
    {
        return shotRecords != null && this.GetLatestShotRecord().GroundType == GroundType.Cup;
    }


    // ホールに勝ったか
    public bool IsCleared()
    {
        // Par or better counts as cleared.
        return this.GetScore() <= 0;
    }

    /// <summary>
    /// 通常ホールで、連続ホールの末尾のホールをクリアしたか
    /// </summary>
    public bool IsClearedEndOfHole()
    {
        return IsCleared() && holeData.IsNormal() && CharacterHoleInfo.IsEndOfHole(GetHoleId());
    }


    public int GetPar()
    {
        return holeData.par;
    }


    public int GetHoleId()
    {
        return holeData.code;
    }


    // 獲得ポイントを返す
    public int GetPlayPoints()
    {
        int points = 0;
        // Includes the seed record, which after a resume carries the saved point total as a Dummy
        // play point.
        shotRecords.ForEach(r => points += r.SumPlayPoins());
        return points;
    }

    public List<PlayPoint> GetPlayPointList()
    {
        List<PlayPoint> list = new List<PlayPoint>();
        shotRecords.ForEach(r => list.AddRange(r.PlayPointList));
        return list;
    }

    // フェアウェイキープ率を返す
    public float GetFairwayKeepRatio()
    {
        // The holing-out stroke is not counted as an attempt. Example: holing out on stroke 4
        // gives 3 shots, and with 2 player records on fairway ground the result is 200/3, about
        // 66.7.
        int shotNum = (this.GetLatestShotRecord().GroundType == GroundType.Cup) ? this.StrokeCount - 1 : this.StrokeCount;
        if (shotNum <= 0)
        {
            // With no countable shots the ratio is reported as 100 instead of dividing by zero.
            return 100f;
        }
        int fairwayCount = shotRecords.Where(r => r.IsPlayerShot && r.GroundType.IsFairwayGround()).Count();
        return 100f * fairwayCount / shotNum;
    }


    // 最大飛距離を返す
    public float GetMaxShotYards()
    {
        // Takes the maximum over every record, including the seed and penalty records, and
        // converts only the result.
        return shotRecords.Select(r => r.ShotDistance).Max().MeterToYard();
    }


    // バンカーからのショットがあったか
    public bool HasBunkerShot()
    {
        return shotRecords.Any(r => r.IsPlayerShot && r.GroundType.IsBunkerGround());
    }


    // プレイヤーのショットがすべてナイスショットだったか
    public bool IsAllNiceShot()
    {
        var playerShots = shotRecords.Where(r => r.IsPlayerShot);
        if (playerShots.Count() == 0)
        {
            // A hole with no player shots counts as all nice shots.
            return true;
        }
        int niceShotCount = playerShots.Where(r => r.ShotImpactType == ShotImpactType.NiceShot).Count();
        return playerShots.Count() == niceShotCount;
    }

    /// <summary>
    /// プレイ記録情報 (HolePlayRecordInfo) に変換する
    /// </summary>
    public HolePlayRecordInfo ToInfo(CharacterInfo characterInfo, CharacterEquipmentInfo characterEquipmentInfo, string characterGuildName, int masterHoleSetId, float windAngle, float windVelocity)
    {
        // The eleven nulls fill the positions that ToBattleInfo fills with equipped item codes and
        // accessory sub-item codes.
        return new HolePlayRecordInfo(
            0,
            masterHoleSetId,
            holeData.code,
            characterInfo.Id,
            characterInfo.Gender,
            characterInfo.Name,
            string.Empty,
            characterInfo.Level,
            characterInfo.Rating,
            characterInfo.Rank,
            characterGuildName,
            PlayerFirstMp,
            characterEquipmentInfo.calculator.SkillPower,
            characterEquipmentInfo.calculator.Power,
            characterEquipmentInfo.calculator.Control,
            characterEquipmentInfo.calculator.Spin,
            characterEquipmentInfo.calculator.Stability,
            characterEquipmentInfo.GetEnchantEffectLevel(),
            string.Empty,
            null, null, null, null, null, null, null, null, null, null, null,
            windAngle,
            windVelocity,
            GolfCourse.GreenNumber,
            GetPlayPoints(),
            shotRecords.ConvertAll(r => r.ToInfo())
        );
    }

    /// <summary>
    /// 対戦用のプレイ記録 (HolePlayRecordInfo) を生成する
    /// </summary>
    public HolePlayRecordInfo ToBattleInfo(
        CharacterInfo characterInfo,
        CharacterEquipmentInfo characterEquipmentInfo,
        string characterGuildName,
        int masterHoleSetId, 
        float windAngle, 
        float windVelocity)
    {
        // Only the first two accessory sub-items are recorded; a null entry or a missing index
        // leaves that value null.
        int? accessoryEffect1 = null;
        int? accessoryEffect2 = null;

        var accessorySubItems = characterEquipmentInfo.Accessory.SubCharacterItems;
        for (int i = 0; i < accessorySubItems.Count; i++)
        {
            if (i == 0 && accessorySubItems[i] != null)
            {
                accessoryEffect1 = accessorySubItems[i].MasterItemCode;
            }
            else if (i == 1 && accessorySubItems[i] != null)
            {
                accessoryEffect2 = accessorySubItems[i].MasterItemCode;
            }
        }

        // Passes -1 where ToInfo passes 0 and the character Id.
        return new HolePlayRecordInfo(
            -1,
            masterHoleSetId,
            holeData.code,
            -1,
            characterInfo.Gender,
            characterInfo.Name,
            string.Empty,
            characterInfo.Level,
            characterInfo.Rating,
            characterInfo.Rank,
            characterGuildName,
            PlayerFirstMp,
            characterEquipmentInfo.calculator.SkillPower,
            characterEquipmentInfo.calculator.Power,
            characterEquipmentInfo.calculator.Control,
            characterEquipmentInfo.calculator.Spin,
            characterEquipmentInfo.calculator.Stability,
            characterEquipmentInfo.GetEnchantEffectLevel(),
            string.Empty,
            characterEquipmentInfo.Head.MainCharacterItem != null ? (int?)characterEquipmentInfo.Head.MainCharacterItem.MasterItemCode : null,
            characterEquipmentInfo.UpperBody.MainCharacterItem != null ? (int?)characterEquipmentInfo.UpperBody.MainCharacterItem.MasterItemCode : null,
            characterEquipmentInfo.LowerBody.MainCharacterItem != null ? (int?)characterEquipmentInfo.LowerBody.MainCharacterItem.MasterItemCode : null,
            characterEquipmentInfo.Hands.MainCharacterItem != null ? (int?)characterEquipmentInfo.Hands.MainCharacterItem.MasterItemCode : null,
            characterEquipmentInfo.Feet.MainCharacterItem != null ? (int?)characterEquipmentInfo.Feet.MainCharacterItem.MasterItemCode : null,
            characterEquipmentInfo.Club.MainCharacterItem != null ? (int?)characterEquipmentInfo.Club.MainCharacterItem.MasterItemCode : null,
            characterEquipmentInfo.Accessory.MainCharacterItem != null ? (int?)characterEquipmentInfo.Accessory.MainCharacterItem.MasterItemCode : null,
            accessoryEffect1,
            accessoryEffect2,
            characterEquipmentInfo.Hair.MainCharacterItem != null ? (int?)characterEquipmentInfo.Hair.MainCharacterItem.MasterItemCode : null,
            characterEquipmentInfo.Face.MainCharacterItem != null ? (int?)characterEquipmentInfo.Face.MainCharacterItem.MasterItemCode : null,
            windAngle,
            windVelocity,
            GolfCourse.GreenNumber,
            GetPlayPoints(),
            shotRecords.ConvertAll(r => r.ToInfo())
        );
    }

    /// <summary>
    /// NetworkRequestData で送るためのデータ表現に変換する
    /// </summary>
    /// <param name="isPenalty">ペナルティの状態かどうか（たとえば、OBの場合は直前のショットの数値から取る）</param>
    public NightmareResumeData.HoleProgressData ToNightmareResumeData(bool isPenalty)
    {
        var result = new NightmareResumeData.HoleProgressData();
        result.isOnGreenOnce = IsOnGreenOnce;
        result.strokeCount = StrokeCount;
        result.playPoints = GetPlayPoints();
            
        // 最後のショット位置取得
        Vector3 lastShotPosition = Vector3.zero;
        // For a penalty, the ground and position come from the record before the latest, and
        // strokeCount is raised by one to include the penalty stroke. Example: with StrokeCount 3,
        // strokeCount 4 is saved along with record 2's end point.
        if (isPenalty)
        {
            var lastShot = GetShotRecord(this.StrokeCount - 1);
            result.strokeCount++;
            result.groundType = (int)lastShot.GroundType;
            lastShotPosition = lastShot.PathData.GetLast().point;
        }
        else
        {
            var lastShot = GetLatestShotRecord();
            result.groundType = (int)lastShot.GroundType;
            lastShotPosition = lastShot.PathData.GetLast().point;
        }

        result.shotPositionX = lastShotPosition.x;
        result.shotPositionY = lastShotPosition.y;
        result.shotPositionZ = lastShotPosition.z;
        
        return result;
    }

    /// <summary>
    /// NetworkRequestData から受けとったデータを変換し、情報を復元する
    /// </summary>
    public void FromNightmareResumeData(NightmareResumeData.HoleProgressData data)
    {
        IsOnGreenOnce = data.isOnGreenOnce;
        var shotPosition = new Vector3((float)data.shotPositionX, (float)data.shotPositionY, (float)data.shotPositionZ);

        shotRecords = new List<ShotRecord>();
        // Rebuilds strokeCount + 1 placeholder records, numbered 0 through strokeCount, all at the
        // saved position and ground. StrokeCount, GetLatestShotRecord and AddPenaltyRecord then
        // work as before, but per-shot detail is not restored. Example: strokeCount 2 gives
        // records 0, 1 and 2.
        for (int i = 0; i <= data.strokeCount; i++)
        {
            var rec = new ShotRecord();
            rec.StrokeNumber = i;
            rec.GroundType = (GroundType)data.groundType;
            rec.ShotPosition = shotPosition;
            rec.PathData = new RecordedShot();
            rec.PathData.AddPoint(0, shotPosition); // ボリューム0で、座標はプレイヤーが立っているところに
            shotRecords.Add(rec);
        }

        // The saved total goes on the seed record as a single Dummy play point, so GetPlayPoints
        // returns it.
        shotRecords[0].PlayPointList.Add(new PlayPoint(PlayPointType.Dummy, string.Empty, data.playPoints, 100, MAIN_PARAMETER.NONE));
    }

    public void FromNightmareResumeData(NightmareResumeData.HoleRecordData data)
    {
        shotRecords = new List<ShotRecord>();
        for (int i = 0; i <= data.strokeCount; i++)
        {
            var rec = new ShotRecord();
            rec.StrokeNumber = i;
            // Only the final record is Cup, so IsFinished returns true and GetScore uses the saved
            // stroke count.
            rec.GroundType = (i == data.strokeCount) ? GroundType.Cup : GroundType.Fairway;
            shotRecords.Add(rec);
        }
        
        // As in the other overload, the point total is kept as one Dummy play point on record 0.
        shotRecords[0].PlayPointList.Add(new PlayPoint(PlayPointType.Dummy, string.Empty, data.playPoints, 100, MAIN_PARAMETER.NONE));
    }

}

/*
 * Wraps one recorded hole play so its shots can be stepped through and the character who played it
 * can be rebuilt. A ShotNumber cursor starts at the int default 0 and moves forward through
 * SetNextShot, and shot lookups match records by their ShotNumber field, not by list position. The
 * score helpers compare the last record's shot number with the hole's par from master data, and
 * GetTotalPlayPoint decodes each shot's stored string with PlayPoint.DecodePlayPointList and adds
 * up the points. The GenerateDummy static methods build a CharacterEquipmentInfo from nullable
 * item codes, and a null code leaves that slot without an item.
 */
using System.Linq;
using System.Collections.Generic;
using Solleren.Eagle.Network;

public class ReplayData
{
    public ReplayData(HolePlayRecordInfo playRecord)
    {
        // ShotNumber is left at 0 here, so the current record is whichever one has ShotNumber 0,
        // or null if none does.
        PlayRecord = playRecord;
    }

    /// <summary>
    /// プレイ記録
    /// </summary>
    public HolePlayRecordInfo PlayRecord { get; set; }

    /// <summary>
    /// ショット番号
    /// </summary>
    public int ShotNumber { get; private set; }

    /// <summary>
    /// 次のショットに移動
    /// </summary>
    public void SetNextShot()
    {
        //次がペナルティーで再打ならスキップする 
        for (var record = GetCurrentShotRecord(); record != null && GroundTypeHelper.IsPenaltyGround((GroundType)record.LieType); record = GetCurrentShotRecord())
        {
            // Moves past each current record whose lie is penalty ground, stopping at a
            // non-penalty record or at a missing one. With the cursor at 2, where record 2 is a
            // penalty lie and record 3 is not, the loop moves to 3 and the final step moves to 4.
            ShotNumber++;
        }

        ShotNumber++;
    }

    /// <summary>
    /// ショットレコード情報（指定）を取得
    /// </summary>
    /// <param name="shotNumber"></param>
    /// <returns></returns>
    public ShotRecordInfo GetShotRecord(int shotNumber)
    {
        // Linear search on each call; a number with no record gives null.
        return
            PlayRecord.ShotRecords.Where(r => r.ShotNumber == shotNumber).FirstOrDefault();
    }

    /// <summary>
    /// ショットレコード情報（現在）を取得
    /// </summary>
    /// <returns></returns>
    public ShotRecordInfo GetCurrentShotRecord()
    {
        return GetShotRecord(ShotNumber);
    }

    /// <summary>
    /// ショットレコード情報（最初）を取得
    /// </summary>
    /// <returns></returns>
    public ShotRecordInfo GetFirstShotRecord()
    {
        // Shot numbers start at 1.
        return GetShotRecord(1);
    }

    /// <summary>
    /// 打数情報を取得
    /// </summary>
    public int GetStrokeCount()
    {
        // Takes the stroke count from the last record in the list, so that record must hold the
        // highest shot number; an empty list makes Last throw InvalidOperationException.
        return PlayRecord.ShotRecords.Last().ShotNumber;
    }

    /// <summary>
    /// 盤面のホール上がりスコアを取得
    /// </summary>
    /// <returns></returns>
    public int GetScore()
    {
        var holeTable = MasterDataManager.Instance.Get<HoleTable>();
        HOLE_DATA holeData = holeTable.Get(PlayRecord.MasterHoleCode);
        // Five strokes on a par 4 gives +1.
        return GetStrokeCount() - holeData.par;
    }

    /// <summary>
    /// キャラクター情報を取得
    /// </summary>
    /// <returns></returns>
    public CharacterInfo GetCharacterInfo()
    {                     
        return new CharacterInfo()
        {
            Id = PlayRecord.CharacterId,
            Gender = PlayRecord.CharacterGender,
            Name = PlayRecord.CharacterName,
            Level = PlayRecord.CharacterLevel
        };
    }

    /// <summary>
    /// キャラクター装備情報を取得
    /// </summary>
    /// <returns></returns>
    public CharacterEquipmentInfo GenerateEquipmentInfo()
    {
        // Uses the record overload, which also copies the character's parameter values.
        var chara = GenerateDummyEquipmentInfo(PlayRecord);

        return chara;
    }

    /// <summary>
    /// 装備なしキャラクター情報を取得
    /// </summary>
    public static CharacterEquipmentInfo GenerateDummyEquipmentInfo()
    {
        // Every slot is empty and the enchant level is 0.
        return GenerateDummyEquipmentInfo(
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            0);
    }

    /// <summary>
    /// レコード情報からキャラクター情報を生成
    /// </summary>
    public static CharacterEquipmentInfo GenerateDummyEquipmentInfo(HolePlayRecordInfo playRecord)
    {
        var chara = GenerateDummyEquipmentInfo(
            playRecord.HeadMasterItemCode,
            playRecord.UpperBodyMasterItemCode,
            playRecord.LowerBodyMasterItemCode,
            playRecord.HandsMasterItemCode,
            playRecord.FeetMasterItemCode,
            playRecord.ClubMasterItemCode,
            playRecord.Accessory1MasterItemCode,
            playRecord.Accessory2MasterItemCode,
            playRecord.Accessory3MasterItemCode,
            playRecord.HairMasterItemCode,
            playRecord.FaceMasterItemCode,
            playRecord.CharacterEnchantLevel);
        // Only the play-record overload sets attributes; the replay-battle overload returns
        // equipment alone.
        chara.calculator.SetAttributes(
            playRecord.CharacterPower,
            playRecord.CharacterControl,
            playRecord.CharacterStability,
            playRecord.CharacterSkill,
            playRecord.CharacterSpin);
        return chara;
    }

    /// <summary>
    /// スケジュール情報からキャラクター情報を生成
    /// </summary>
    public static CharacterEquipmentInfo GenerateDummyEquipmentInfo(ReplayBattleInfo replayBattle)
    {
        var chara = GenerateDummyEquipmentInfo(
            replayBattle.HeadMasterItemCode,
            replayBattle.UpperBodyMasterItemCode,
            replayBattle.LowerBodyMasterItemCode,
            replayBattle.HandsMasterItemCode,
            replayBattle.FeetMasterItemCode,
            replayBattle.ClubMasterItemCode,
            replayBattle.Accessory1MasterItemCode,
            replayBattle.Accessory2MasterItemCode,
            replayBattle.Accessory3MasterItemCode,
            replayBattle.HairMasterItemCode,
            replayBattle.FaceMasterItemCode,
            replayBattle.CharacterEnchantLevel);
        return chara;
    }

    /// <summary>
    /// キャラクター情報を生成
    /// </summary>
    public static CharacterEquipmentInfo GenerateDummyEquipmentInfo(
        int? head,
        int? upperBody,
        int? lowerBody,
        int? hands,
        int? feet,
        int? club,
        int? accessory1,
        int? accessory2,
        int? accessory3,
        int? hair,
        int? face,
        int enchantLevel)
    {
        CharacterEquipmentInfo chara = new CharacterEquipmentInfo();

        chara.Head = GenerateDummyAttachPointInfo(head);
        chara.UpperBody = GenerateDummyAttachPointInfo(upperBody);
        chara.LowerBody = GenerateDummyAttachPointInfo(lowerBody);
        chara.Hands = GenerateDummyAttachPointInfo(hands);
        chara.Feet = GenerateDummyAttachPointInfo(feet);
        chara.Club = GenerateDummyAttachPointInfo(club);
        chara.Accessory = GenerateDummyAttachPointInfo(accessory1);
        // Accessories 2 and 3 become sub-items of the first accessory slot, always as a two-entry
        // list.
        chara.Accessory.SubCharacterItems = GenerateDummySubCharacterItems(accessory2, accessory3);
        chara.Hair = GenerateDummyAttachPointInfo(hair);
        chara.Face = GenerateDummyAttachPointInfo(face);
        chara.SetEnchantLevelForDummyData(enchantLevel);

        return chara;
    }

    /// <summary>
    /// アタッチポイント情報を生成
    /// </summary>
    public static CharacterAttachPointInfo GenerateDummyAttachPointInfo(int? masterItemCode)
    {
        CharacterItemInfo mainCharacterItem = null;

        // A null code still produces an attach point, only with a null MainCharacterItem.
        if (masterItemCode.HasValue)
        {
            mainCharacterItem = new CharacterItemInfo();
            mainCharacterItem.MasterItemCode = masterItemCode.Value;
        }

        var attachPointInfo = new CharacterAttachPointInfo()
        {
            MainCharacterItem = mainCharacterItem
        };

        return attachPointInfo;
    }

    /// <summary>
    /// サブ用アイテム情報を生成
    /// </summary>
    public static List<CharacterItemInfo> GenerateDummySubCharacterItems(params int?[] args)
    {
        var list = new List<CharacterItemInfo>();
        foreach ( var arg in args )
        {
            CharacterItemInfo subCharacterItem = null;
            if (arg.HasValue)
            {
                subCharacterItem = new CharacterItemInfo();
                subCharacterItem.MasterItemCode = arg.Value;
            }
            // Null entries are kept so that each position matches its argument.
            list.Add(subCharacterItem);
        }
        return list;
    }

    /// <summary>
    /// 制限点以上かを取得
    /// </summary>
    /// <returns></returns>
    public bool IsOverLimitScore()
    {
        // Reaching the limit exactly also counts.
        return GetScore() >= Scorerer.LimitScore;
    }

    /// <summary>
    /// 全ショットのプレイポイント合計を取得
    /// </summary>
    /// <returns></returns>
    public int GetTotalPlayPoint()
    {
        // Adds up the stored, already scaled points; decoding uses ratio 100, so they are not
        // scaled again.
        int totalPlayPoint = 0;
        //各ショットのポイントを加算していく
        foreach (var record in PlayRecord.ShotRecords)
        {
            //playpointの文字列化を元に戻し、足し込んでゆく
            var playPoints = PlayPoint.DecodePlayPointList(record.PlayPoint);
            foreach (var point in playPoints)
            {
                totalPlayPoint += point.Point;
            }
        }
        return totalPlayPoint;
    }
}

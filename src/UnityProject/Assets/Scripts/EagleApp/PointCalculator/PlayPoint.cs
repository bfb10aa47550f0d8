/*
 * Works out the bonus play points a shot earns, each one a labelled value with a category and a
 * main parameter, and packs lists of them into a string and back. Static helpers test a ShotRecord
 * against master-data tables from MasterDataManager and return a PlayPoint, or null when nothing
 * applies. GetShotPlayPoints and GetShotResultPlayPoints gather the non-null results into lists.
 * Every constructor goes through SetPlayPoint, which scales the raw point by a percentage; the
 * constructors without a ratio argument read the shared static PointGainRatio at construction
 * time, so ResetPointGainRatio or SetPointGainRatio must run first for the intended ratio to
 * apply. DecodePlayPointList rebuilds points with ratio 100, so stored values are not scaled a
 * second time.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Solleren.Eagle.Network;
using Eagle;
using UnityEngine;


public class PlayPoint
{
    public PlayPointType Type { get; set; }

    public string       Name { get; set; }

    public int         Point { get; set; }

    public string IconName { get; set; }

    public MAIN_PARAMETER ParamType { get; set; }

    /// <summary>
    /// Shared percentage applied by the ratio-less constructors. Until ResetPointGainRatio or
    /// SetPointGainRatio runs, it holds the int default 0, which makes every point built from it 0.
    /// </summary>
    public static int PointGainRatio { get; private set; }


    public static void ResetPointGainRatio()
    {
        // 100 leaves points unchanged in SetPlayPoint's point * ratio / 100.
        PointGainRatio = 100;
    }

    public static void SetPointGainRatio(SkillInfo.SkillSet skillSet)
    {
        // The int cast drops any fraction of parameter1; a value of 150 makes later points 1.5
        // times their base.
        PointGainRatio = (int)skillSet.parameter1;
    }

    public PlayPoint(
        PlayPointType type, 
        string name, 
        int point)
    {
        // The static ratio is read once here, so changing PointGainRatio later does not alter
        // points already built.
        SetPlayPoint(type, name, point, string.Empty, PointGainRatio, MAIN_PARAMETER.NONE);
    }


    public PlayPoint(
        PlayPointType  type,
        string          name,
        int            point,
        string     icon_name)
    {
        SetPlayPoint(type, name, point, icon_name, PointGainRatio, MAIN_PARAMETER.NONE);
    }


    public PlayPoint(
        PlayPointType type,
        string name,
        int point,
        MAIN_PARAMETER paramType)
    {
        SetPlayPoint(type, name, point, string.Empty, PointGainRatio, paramType);
    }


    /// <summary>
    /// The overloads that take pointGainRatio ignore the static ratio.
    /// </summary>
    public PlayPoint(
        PlayPointType type,
        string name,
        int point,
        int    pointGainRatio,
        MAIN_PARAMETER paramType)
    {
        SetPlayPoint(type, name, point, string.Empty, pointGainRatio, paramType);
    }

    public PlayPoint(
        PlayPointType type,
        string name,
        int point,
        string icon_name,
        int pointGainRatio,
        MAIN_PARAMETER paramType)
    {
        SetPlayPoint(type, name, point, icon_name, pointGainRatio, paramType);
    }

    void SetPlayPoint(
        PlayPointType type,
        string name,
        int point,
        string icon_name,
        int pointGainRatio,
        MAIN_PARAMETER paramType
        )
    {
        Type = type;
        Name = name;
        // The multiply happens before the integer divide, so precision is kept until the end, and
        // the result truncates toward zero: point 7 at ratio 150 gives 1050 / 100 = 10.
        Point = point * pointGainRatio / 100;
        ParamType = paramType;
        IconName = icon_name;
    }

    

    
    /// <summary>
    /// キーを指定してポイント情報を取得
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    static PlayPoint PlayPointByKey( string key, params object[] args )
    {
        // Resolves the key through the PlayPointTable master data, passing args through unchanged;
        // GetHoleScorePlayPoint uses this to hand over the score.
        var table = MasterDataManager.Instance.Get<PlayPointTable>();
        return table.PlayPointByKey(key, args);
    }


   

    /// <summary>
    /// Fetched from MasterDataManager on every access; nothing is cached here.
    /// </summary>
    static PlayerParameterPlayPointTable PlayerParamPpTable
    {
        get { return MasterDataManager.Instance.Get<PlayerParameterPlayPointTable>(); }
    }

    static int CalcParamPlayPoint(int param, PLAYER_PARAMETER_PLAY_POINT_DATA data)
    {
        // Rounds param * magnification / 10000 to the nearest integer, halves going up for
        // non-negative values, so magnification works in ten-thousandths: param 55 with
        // magnification 3000 gives (165000 + 5000) / 10000 = 17.
        return (param * data.magnification + (10000 / 2)) / 10000;
    }

    static PlayPoint GetCurveTypePlayPoint(ShotRecord record)
    {
        if (GolfClub.IsPutter(record.GolfClub))
        {
            //パターによる操作力は、たで打つたびに操作力比例で増えてしまうのでポイントにしない
            return null;
        }

        // The curve type and level pick the curve row, and that row's code then picks the
        // play-point row.
        SHOT_CURVE_DATA shotCurveData =
            MasterDataManager.Instance.Get<ShotCurveTable>().FindByCurveTypeLevel(record.ShotCurveType, record.ShotCurveLevel);
        PLAYER_PARAMETER_PLAY_POINT_DATA ppData =
            PlayerParamPpTable.FindByCurveType(shotCurveData.code);
        // A curve with no play-point row earns nothing.
        if (ppData == null)
        {
            return null;
        }
        // The curve only selects the row; the size of the point comes from the player's control
        // value.
        int point = CalcParamPlayPoint(record.PlayerControl, ppData);

        //"{0}が決まった！"
        string name = string.Format(TextManager.GetString("PLAY_POINT_LABEL_CURVE_TYPE"), shotCurveData.Name);

        return new PlayPoint(PlayPointType.Shot, name, point, MAIN_PARAMETER.CONTROL);
    }

    static PlayPoint GetGroundParamPlayPoint(ShotRecord record)
    {
        // The stability value becomes a torque ratio and then an integer, which serves both as the
        // lookup key and as the label value; a ratio of 0.437 becomes 44.
        float torqueRatio = PlayerParamMaster.Instance.GetAdditionalShotPowerTorque(record.PlayerStability);
        //Editorで問題が出にくいようにUI表示の安定度値(とりあえず0-100で)
        //ShotCalcのCalcGroundInfluence()で使用してるfloat値とは違うので注意
        int uiViewPlayerParamStability = Mathf.RoundToInt(torqueRatio * 100.0f);
        PLAYER_PARAMETER_PLAY_POINT_DATA ppData =
            PlayerParamPpTable.FindByGroundParam(uiViewPlayerParamStability);
        if (ppData == null)
        {
            return null;
        }
        // The point itself scales with the raw PlayerStability, not with the rounded UI value.
        int point = CalcParamPlayPoint(record.PlayerStability, ppData);

        //"抜けが {0}%に下がった"
        string name = string.Format(TextManager.GetString("PLAY_POINT_LABEL_GROUND_PARAM"), uiViewPlayerParamStability);

        return new PlayPoint(PlayPointType.Shot, name, point, MAIN_PARAMETER.STABILITY);
    }

    static PlayPoint GetEnchantLevelPlayPoint(ShotRecord record)
    {
        // Level 0 earns nothing; any other level n is looked up as the key ENCHANT_LEVEL_n.
        if ( record.EnchantLevel == 0)
            return null;

        return PlayPointByKey( string.Format( "ENCHANT_LEVEL_{0}", record.EnchantLevel
                                            ) );
    }

    static PlayPoint GetShotDistancePlayPoint(ShotRecord record)
    {
        // Shots ending on penalty ground earn no distance point.
        if (GroundTypeHelper.IsPenaltyGround(record.GroundType))
        {
            return null;
        }

        // Metres are converted to yards, rounded to one decimal through a string, then truncated
        // by the int cast: 199.96 yards becomes "200.0" and then 200, where plain truncation would
        // give 199.
        int shotDistance = (int)RoundAsStringF1(record.ShotDistance.MeterToYard());
        PLAYER_PARAMETER_PLAY_POINT_DATA ppData =
            PlayerParamPpTable.FindByShotDistance(shotDistance);
        if (ppData == null)
        {
            return null;
        }
        int point = CalcParamPlayPoint(record.PlayerPower, ppData);

        //"{0}ヤード以上飛んだ！"
        string name = string.Format(TextManager.GetString("PLAY_POINT_LABEL_SHOT_DISTANCE"), ppData.shot_distance);

        return new PlayPoint(PlayPointType.Result, name, point, MAIN_PARAMETER.POWER);
    }

    static PlayPoint GetSpinCountPlayPoint(ShotRecord record)
    {
        // The ball's SpinPower picks the row and appears in the label, while the player's spin
        // parameter sets the size of the point.
        PLAYER_PARAMETER_PLAY_POINT_DATA ppData =
            PlayerParamPpTable.FindBySpinCount(record.SpinPower);
        if (ppData == null)
        {
            return null;
        }
        int point = CalcParamPlayPoint(record.PlayerSpin, ppData);

        //"おしいスピン！{0}でストップ寸前だった"
        string name = string.Format(TextManager.GetString("PLAY_POINT_LABEL_SPIN_COUNT"), record.SpinPower);

        return new PlayPoint(PlayPointType.Result, name, point, MAIN_PARAMETER.SPIN);
    }

    /// <summary>
    /// Public, with the category supplied by the caller; mp selects the row and fills the label,
    /// and skillPower scales the point.
    /// </summary>
    public static PlayPoint GetMpRecoverPlayPoint(int mp, int skillPower, PlayPointType type)
    {
        PLAYER_PARAMETER_PLAY_POINT_DATA ppData =
            PlayerParamPpTable.FindByMpRecover(mp);
        if (ppData == null)
        {
            return null;
        }
        int point = CalcParamPlayPoint(skillPower, ppData);

        //" MPをチャージ(+{0})"
        string name = string.Format(TextManager.GetString("PLAY_POINT_LABEL_MP_RECOVER"), mp);

        return new PlayPoint(type, name, point, MAIN_PARAMETER.SKILL_POWER);
    }

    public static string EncodePlayPointList(List<PlayPoint> playPointList)
    {
        // Each point becomes "Name,Type,Point,ParamType,IconName;" with enums written as ints;
        // Point is already scaled, and a null IconName adds nothing between the last comma and the
        // semicolon.
        string str = string.Empty;
        foreach (var playPoint in playPointList)
        {
            str +=
                playPoint.Name + "," +
                (int)playPoint.Type + "," +
                playPoint.Point + "," +
                (int)playPoint.ParamType + "," +
                playPoint.IconName + ";";
        }
        var bytes = Encoding.UTF8.GetBytes(str);
        // Base64 of the UTF-8 bytes, so the output holds only ASCII characters whatever the label
        // text.
        return Convert.ToBase64String(bytes);
    }

    public static List<PlayPoint> DecodePlayPointList(string base64)
    {
        // A string that is not valid Base64 throws FormatException here.
        var bytes = Convert.FromBase64String(base64);
        var str = Encoding.UTF8.GetString(bytes);
        var playPointList = new List<PlayPoint>();
        // RemoveEmptyEntries drops the empty piece left after the final ';' and any empty records.
        var records = str.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
        foreach (var record in records)
        {
            var values = record.Split(',');
            // Records with fewer than four fields are skipped; exactly four gives an empty icon
            // name, and fields after the fifth are ignored.
            if (values.Length <= 3)
            {
                continue;
            }
            string tmpName = values[0];

            string tmpIconName = (values.Length == 4) ? string.Empty : values[4]; 

            int tmpType;
            // Any numeric field that fails to parse drops the whole record without an error.
            if (!int.TryParse(values[1], out tmpType))
            {
                continue;
            }
            int tmpPoint;
            if (!int.TryParse(values[2], out tmpPoint))
            {
                continue;
            }
            int tmpParamType;
            if (!int.TryParse(values[3], out tmpParamType))
            {
                continue;
            }
            // Ratio 100 keeps the stored, already scaled point as it is; the enum casts accept any
            // int, including values with no named member.
            playPointList.Add(new PlayPoint((PlayPointType)tmpType, tmpName, tmpPoint, tmpIconName, 100, (MAIN_PARAMETER)tmpParamType));
        }
        return playPointList;
    }

    /// <summary>
    /// ホールスコア系のポイント算出
    /// </summary>
    /// <param name="result"></param>
    /// <param name="holeData"></param>
    /// <returns></returns>
    public static PlayPoint GetHoleScorePlayPoint(ShotRecord result, HOLE_DATA holeData)
    {
        // Only a shot that ends in the cup has a hole score.
        if (result.GroundType != GroundType.Cup)
        {
            return null;
        }

        // A first-stroke holing is checked before any score arithmetic.
        if (result.StrokeNumber == 1)
        {
            return PlayPointByKey("SCORE_HOLE_IN_ONE");
        }

        //スコアを算出する
        int score = GetScore(result, holeData);

        // Scores below -4 or above +3 share one key, with the score passed as an argument to the
        // table lookup.
        if (score < -4)
        {
            return PlayPointByKey("SCORE_BETTER", score);
        }
        else if (score > 3)
        {
            return PlayPointByKey("SCORE_WORSE", score);

        }
        //'Better/Worse' を加えて、定義されていない値でもキーを作成
        string key = string.Format( "SCORE_{0}",score );
        // Scores from -4 to +3 form the key directly: par 4 holed on stroke 3 gives score -1 and
        // key "SCORE_-1", and par gives "SCORE_0".
        return PlayPointByKey( key );
    }

    /// <summary>
    /// 文字列化してF1掛けて、数値として復元させる。F1の丸め込みを行う。
    /// </summary>
    /// <param name="input"></param>
    /// <returns></returns>
    public static float RoundAsStringF1(float input)
    {
        // Rounds to one decimal by formatting and parsing in the current culture: 12.46 gives
        // "12.5", which parses to 12.5.
        return float.Parse(input.ToString("F1"));
    }

    /// <summary>
    /// チップイン系のポイント算出
    /// </summary>
    /// <param name="result"></param>
    /// <param name="prev"></param>
    /// <returns></returns>
    public static PlayPoint GetChipInPlayPoint(ShotRecord result, ShotRecord prev)
    {
        if (result.GroundType != GroundType.Cup)
        {
            return null;
        }
        // A holing from the green is a putt, which GetLongPutPlayPoint handles instead.
        if (prev.GroundType == GroundType.Green)
        {
            return null;
        }



        //(整数部が最大でも3桁ならF1、{0}yardsチップイン)
        float yards = RoundAsStringF1(result.ShotDistance.MeterToYard());


        // Tiers are tested from largest to smallest, so only the highest one met applies: 72.3
        // yards gives CHIP_IN_70_YARDS, and anything under 5 yards gives null.
        if ( yards >= 100f ) { return PlayPointByKey("CHIP_IN_100_YARDS"); }
        if ( yards >= 70f ) { return PlayPointByKey("CHIP_IN_70_YARDS"); }
        if ( yards >= 50f ) { return PlayPointByKey("CHIP_IN_50_YARDS"); }
        if ( yards >= 30f ) { return PlayPointByKey("CHIP_IN_30_YARDS"); }
        if ( yards >= 20f ) { return PlayPointByKey("CHIP_IN_20_YARDS"); }
        if ( yards >= 10f ) { return PlayPointByKey("CHIP_IN_10_YARDS"); }
        if ( yards >= 5f ) { return PlayPointByKey("CHIP_IN_5_YARDS"); }

        return null;
    }

    /// <summary>
    /// ロングパット系のポイント算出
    /// </summary>
    /// <param name="result"></param>
    /// <param name="prev"></param>
    /// <returns></returns>
    public static PlayPoint GetLongPutPlayPoint(ShotRecord result, ShotRecord prev)
    {
        if (result.GroundType != GroundType.Cup)
        {
            return null;
        }
        // Only a shot played from the green counts as a putt.
        if (prev.GroundType != GroundType.Green)
        {
            return null;
        }

        // ShotDistance is rounded to one decimal directly, without the MeterToYard step used in
        // GetChipInPlayPoint.
        float yards = RoundAsStringF1(result.ShotDistance);

        // Tested largest first; a rounded value below 5 gives null.
        if ( yards >= 25f) { return PlayPointByKey("LONG_PUTT_25"); }
        if ( yards >= 20f) { return PlayPointByKey("LONG_PUTT_20"); }
        if ( yards >= 15f) { return PlayPointByKey("LONG_PUTT_15"); }
        if ( yards >= 10f ) { return PlayPointByKey("LONG_PUTT_10"); }
        if ( yards >= 5f ) { return PlayPointByKey("LONG_PUTT_5"); }

        return null;
    }

    /// <summary>
    /// オンザグリーン
    /// </summary>
    /// <param name="result"></param>
    /// <param name="holeData"></param>
    /// <returns></returns>
    public static PlayPoint GetOnGreenPlayPoint(ShotRecord result, HOLE_DATA holeData)
    {
        // Only shots that stop on the green qualify.
        if (result.GroundType != GroundType.Green)
        {
            return null;
        }

        //スコアを算出する
        int score = GetScore(result, holeData);

        // The score is the stroke count so far minus par. On a par 4, reaching the green on stroke
        // 1 gives -3 and the under-par key, stroke 2 gives -2 and the on-par key, and stroke 3 or
        // later gives the plain key.
        if (score < -2)
        {
            return PlayPointByKey("ON_GREEN_UNDER_PAR");
        }
        else if (score == -2)
        {
            return PlayPointByKey("ON_GREEN_ON_PAR");
        }
        else
        {
            return PlayPointByKey("ON_GREEN");
        }
    }

    /// <summary>
    /// グラウンドタイプポイント算出
    /// </summary>
    /// <param name="result"></param>
    /// <param name="prev"></param>
    /// <returns></returns>
    public static PlayPoint GetGroundTypePlayPoint(ShotRecord result, ShotRecord prev)
    {
        // Out of bounds is checked before the switch, so it wins whatever the ground type.
        if (GroundTypeHelper.IsOutObBoundGround(result.GroundType))
        {
            return PlayPointByKey("GROUND_TYPE_OB");
        }


        //バンカーから来たか
        bool isBunkerBefore = GroundTypeHelper.IsBunkerGround(prev.GroundType);

        switch (result.GroundType)
        {
            case GroundType.Fairway:
                return PlayPointByKey("GROUND_TYPE_FAIRWAY");
            // A ball that finishes on a tee uses the fairway key.
            case GroundType.Tee:
                return PlayPointByKey("GROUND_TYPE_FAIRWAY");
            case GroundType.Green:
                // Green, bunker and water bunker each have a separate key when the previous lie
                // was a bunker.
                if (isBunkerBefore) { return PlayPointByKey("GROUND_TYPE_BUNKER_GREEN"); }
                else { return PlayPointByKey("GROUND_TYPE_GREEN"); }
            case GroundType.Bunker:
                if (isBunkerBefore) { return PlayPointByKey("GROUND_TYPE_BUNKER_BUNKER"); }
                else { return PlayPointByKey("GROUND_TYPE_BUNKER"); }
            case GroundType.WaterBunker:
                if (isBunkerBefore) { return PlayPointByKey("GROUND_TYPE_BUNKER_WATERBUNKER"); }
                else { return PlayPointByKey("GROUND_TYPE_WATERBUNKER"); }
            case GroundType.WaterHazard:
                return PlayPointByKey("GROUND_TYPE_WATERHAZARD");
            case GroundType.Collar:
                return PlayPointByKey("GROUND_TYPE_COLLAR");
            case GroundType.Rough:
                return PlayPointByKey("GROUND_TYPE_ROUGH");
            case GroundType.SemiRough:
                return PlayPointByKey("GROUND_TYPE_SEMIROUGH");
            case GroundType.BareGround:
                return PlayPointByKey("GROUND_TYPE_BARE_GROUND");
            case GroundType.HeavyRough:
                return PlayPointByKey("GROUND_TYPE_HEAVYROUGH");
        }

        // Ground types not listed, such as Cup, earn nothing.
        return null;
    }

    /// <summary>
    /// アプローチショット系のポイント算出
    /// </summary>
    /// <param name="result"></param>
    /// <param name="prev"></param>
    /// <returns></returns>
    public static PlayPoint GetApproachShotPlayPoint(ShotRecord result, ShotRecord prev)
    {
        // An approach is a shot onto the green from off the green.
        if (result.GroundType != GroundType.Green)
        {
            return null;
        }
        if (prev.GroundType == GroundType.Green)
        {
            return null;
        }

        //打ち出し位置とホールまでの距離
        float diff2PinPos = RoundAsStringF1(result.RemainDistance);

        // Upper bounds are tested in ascending order and the first match wins: 1.2 gives
        // APPROACH_1_5, and anything over 5 gives null.
        if ( diff2PinPos <= 0.5f) { return PlayPointByKey("APPROACH_0_5"); }
        if ( diff2PinPos <= 1f) { return PlayPointByKey("APPROACH_1"); }
        if ( diff2PinPos <= 1.5f) { return PlayPointByKey("APPROACH_1_5"); }
        if ( diff2PinPos <= 2f) { return PlayPointByKey("APPROACH_2"); }
        if ( diff2PinPos <= 2.5f) { return PlayPointByKey("APPROACH_2_5"); }
        if ( diff2PinPos <= 3f ) { return PlayPointByKey("APPROACH_3"); }
        if ( diff2PinPos <= 4f ) { return PlayPointByKey("APPROACH_4"); }
        if ( diff2PinPos <= 5f ) { return PlayPointByKey("APPROACH_5"); }
        return null;
    }

    /// <summary>
    /// ショット系ポイント取得
    /// </summary>
    /// <param name="record"></param>
    /// <param name="holeData"></param>
    /// <param name="isOnGreenOnce"></param>
    /// <returns></returns>
    public static List<PlayPoint> GetShotPlayPoints(ShotRecord record, HOLE_DATA holeData, bool isOnGreenOnce)
    {
        var playPointList = new List<PlayPoint>();
        // Over par, or after the green has been reached once, no per-shot points are given at all.
        if (IsOverPar(record, holeData) || isOnGreenOnce)
        {
            return playPointList; //パーオーバーならショット毎の加算ポイントもなし
        }
        // Putter shots never earn the nice-shot point.
        if (record.ShotImpactType == ShotImpactType.NiceShot && !GolfClub.IsPutter(record.GolfClub))
        {
            playPointList.Add(PlayPointByKey("NICE_SHOT"));
        }
        // List order is nice shot, curve, ground parameter, then enchant level.
        var curveTypePlayPoint = GetCurveTypePlayPoint(record);
        if (curveTypePlayPoint != null)
        {
            playPointList.Add(curveTypePlayPoint);
        }
        var groundParamPlayPoint = GetGroundParamPlayPoint(record);
        if (groundParamPlayPoint != null)
        {
            playPointList.Add(groundParamPlayPoint);
        }
        var enchantLevelPlayPoint = GetEnchantLevelPlayPoint(record);
        if (enchantLevelPlayPoint != null)
        {
            playPointList.Add(enchantLevelPlayPoint);
        }
        return playPointList;
    }

    /// <summary>
    /// ショットリザルト系ポイント取得
    /// </summary>
    /// <param name="result"></param>
    /// <param name="prev"></param>
    /// <param name="holeData"></param>
    /// <param name="isOnGreenOnce"></param>
    /// <returns></returns>
    public static List<PlayPoint> GetShotResultPlayPoints(ShotRecord result, ShotRecord prev, HOLE_DATA holeData, bool isOnGreenOnce)
    {
        var playPointList = new List<PlayPoint>();

        // Hole score, long putt and chip-in are always checked; on-green is checked only before
        // the first green arrival; the last four are checked only when not over par.
        var holeScorePlayPoint = GetHoleScorePlayPoint(result, holeData);
        if (holeScorePlayPoint != null)
        {
            playPointList.Add(holeScorePlayPoint);
        }
        // This flag keeps the on-green point from being awarded more than once per hole.
        if (!isOnGreenOnce)
        {
            var onGreenPlayPoint = GetOnGreenPlayPoint(result, holeData);
            if (onGreenPlayPoint != null)
            {
                playPointList.Add(onGreenPlayPoint);
            }
        }
        var longPutPlayPoint = GetLongPutPlayPoint(result, prev);
        if (longPutPlayPoint != null)
        {
            playPointList.Add(longPutPlayPoint);
        }
        var chipInPlayPoint = GetChipInPlayPoint(result, prev);
        if (chipInPlayPoint != null)
        {
            playPointList.Add(chipInPlayPoint);
        }
        //高点条件カウント対象外：グランドタイプ、ショット飛距離、アプローチショット、スピン回数
        if (!IsOverPar(result, holeData))
        {
            var groundTypePlayPoint = GetGroundTypePlayPoint(result, prev);
            if (groundTypePlayPoint != null)
            {
                playPointList.Add(groundTypePlayPoint);
            }
            var shotDistancePlayPoint = GetShotDistancePlayPoint(result);
            if (shotDistancePlayPoint != null)
            {
                playPointList.Add(shotDistancePlayPoint);
            }
            var approachShotPlayPoint = GetApproachShotPlayPoint(result, prev);
            if (approachShotPlayPoint != null)
            {
                playPointList.Add(approachShotPlayPoint);
            }    
            var spinCountPlayPoint = GetSpinCountPlayPoint(result);
            if (spinCountPlayPoint != null)
            {
                playPointList.Add(spinCountPlayPoint);
            }
        }

        return playPointList;
    }

    public static bool IsOverPar(ShotRecord record, HOLE_DATA holeData)
    {
        // Strictly above par; equalling par is not over.
        return GetScore(record, holeData) > 0;
    }

    public static int GetScore(ShotRecord record, HOLE_DATA holeData)
    {
        // Relative to par: stroke 5 on a par 4 gives +1.
        return record.StrokeNumber - holeData.par;
    }

}

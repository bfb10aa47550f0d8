/*
 * Stores one club's distance tables as a ScriptableObject, keyed by power parameter. AddData
 * creates the entry for a power on demand and passes the sample to it. GetShotDistancePowerInfo
 * returns the entry with the largest power not above the request; its scan stops at the first
 * larger entry, so it relies on powerList being in ascending powerParam order, and AddData appends
 * without sorting.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;


/// <summary>
/// クラブ別飛距離情報
/// </summary>
public class ShotDistanceClubInfo : ScriptableObject
{

    public GolfClubEnum clubEnum; // クラブタイプ
    public List<ShotDistancePowerInfo> powerList; // パワーパラメータ別飛距離情報一覧

    public ShotDistanceClubInfo() { }

    public void ReadInfo(ShotDistanceClubInfo info)
    {
        this.clubEnum = info.clubEnum;
        // A new list is made, but its entries are the same objects as in the source.
        this.powerList = new List<ShotDistancePowerInfo>(info.powerList);
    }

    /// <summary>
    /// パワーパラメータ-別情報取得
    /// </summary>
    /// <param name="clubPower">パワーパラメータ</param>
    public ShotDistancePowerInfo GetInfo( float clubPower ) {
        // Exact float comparison; SingleOrDefault throws if two entries share a power.
        return powerList.SingleOrDefault( c => c.powerParam == clubPower );
    }

    /// <summary>
    /// ショット飛距離情報登録
    /// </summary>
    /// <param name="powerParam">パワーパラメータ</param>
    /// <param name="curveId">カーブID</param>
    /// <param name="data">ショット別飛距離情報</param>
    public void AddData( int powerParam , int curveId , ShotDistanceInfo data ) {
      if(powerList == null){
          powerList = new List<ShotDistancePowerInfo>();
      }
      var powerInfo = GetInfo( powerParam );
      if ( powerInfo == null ) {
        powerInfo = new ShotDistancePowerInfo( powerParam );
        powerList.Add( powerInfo );
      }
      powerInfo.AddData( curveId , data );
    }
  /// <summary>
  /// 指定パワーパラメータ以下で最も近い飛距離情報をひろう
  /// </summary>
  /// <param name="powerParam"></param>
  /// <returns></returns>
    public ShotDistancePowerInfo GetShotDistancePowerInfo(int powerParam)
    {
        // With powers 50, 60 and 70, a request of 65 gives 60, 80 gives 70, and 40 gives null; an
        // empty list also gives null.
        ShotDistancePowerInfo previous = null;
        foreach (var info in powerList)
        {
            if (info.powerParam > powerParam)
            {
                break; // もう次の大きいのにさしかかってる
            }
            else
            {
                previous = info; //いまの段はまだ大丈夫
            }
        }
        return previous; // 一度もbreakで抜けないで、一番大きい値を渡したときもpreviousが入ってる
    }
  
}

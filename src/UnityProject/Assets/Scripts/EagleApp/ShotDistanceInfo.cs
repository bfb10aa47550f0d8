/*
 * Three serializable levels of shot-distance data. A power entry holds curves by id, each curve
 * keeps its samples sorted by shotPower, and each sample pairs a shot power with a landing vector.
 * GetDistance and GetPower interpolate linearly between the two samples around the query. Below
 * the first sample a zero-power, zero-distance point acts as the lower neighbour, and above the
 * last sample the value is scaled in proportion to that last sample.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;

/// <summary>
/// 打力と飛距離情報
/// </summary>
[Serializable]
public class ShotDistanceInfo {
    public float shotPower;  // 打力
    public Vector3 distance; // 飛距離

    public ShotDistanceInfo( float shotPower ) {
      this.shotPower = shotPower;
    }
}
  
/// <summary>
  /// ショットカーブ別飛距離情報
  /// </summary>
[Serializable]
public class ShotDistanceCurveInfo {  
  public int curveId;  // カーブID
  public List<ShotDistanceInfo> shotDistanceInfoList; // ショット別飛距離情報

  /// <summary>
  /// コンストラクタ
  /// </summary>
  ///<param name="curveId">カーブID</param>
  public ShotDistanceCurveInfo( int curveId ) {
    this.curveId = curveId;
    shotDistanceInfoList = new List<ShotDistanceInfo>();
  }

  /// <summary>
  /// ショット飛距離情報登録
  /// </summary>
  /// <param name="data">カーブ情報</param>
  public void AddData( ShotDistanceInfo data ) {
    shotDistanceInfoList.Add( data );
    // Sorting after each add keeps the list ascending, which the interpolation loops depend on;
    // List.Sort is not stable, so samples with equal powers may swap places.
    shotDistanceInfoList.Sort( ( ShotDistanceInfo a , ShotDistanceInfo b ) => {
        return a.shotPower.CompareTo( b.shotPower );
    } );
  }
}

/// <summary>
  /// パワーパラメータ別飛距離情報
  /// </summary>
[Serializable]
public class ShotDistancePowerInfo {
  public int powerParam;  // パワーパラメータ
  public List <ShotDistanceCurveInfo> curveList;  // カーブ情報一覧

  /// <summary>
  /// コンストラクタ
  /// </summary>
  /// <param name="powerParam">パワーパラメータ</param>
  public ShotDistancePowerInfo( int powerParam ) {
    this.powerParam = powerParam;
    curveList = new List<ShotDistanceCurveInfo>();
  }

  /// <summary>
  /// カーブ別情報取得
  /// </summary>
  /// <param name="curveId">カーブID</param>
  public ShotDistanceCurveInfo GetInfo( int curveId ) {
    // Would throw on duplicate ids; AddData adds a curve only when this lookup finds none.
    return curveList.SingleOrDefault( c => c.curveId == curveId );
  }

  /// <summary>
  /// ショット飛距離情報登録
  /// </summary>
  /// <param name="curveId">カーブID</param>
  /// <param name="data">ショット別飛距離情報</param>
  public void AddData( int curveId , ShotDistanceInfo data ) {
    var curveInfo = GetInfo( curveId );
    if ( curveInfo == null ) {
      curveInfo = new ShotDistanceCurveInfo( curveId );
      curveList.Add( curveInfo );
    }
    curveInfo.AddData( data );
  }

  /// <summary>
  /// ショットパワーから飛距離を計算で出す
  /// </summary>
  /// <param name="curveId">カーブID</param>
  /// <param name="power">ショットパワー</param>
  /// <returns>ショットパワーで飛ぶと推測された距離</returns>
  public Vector3 GetDistance( int curveId , float power ) {
    return InterpolateDistance( curveId , power );
  }

  /// <summary>
  /// ショットパワーを補完で出す
  /// </summary>
  /// <param name="curveId">カーブID</param>
  /// <param name="shotPower">ショットパワー</param>
  /// <returns>ショットパワーで飛ぶと推測された距離</returns>
  private Vector3 InterpolateDistance( int curveId , float shotPower ) {
    // Single throws if the curve id is absent.
    var curveInfo = curveList.Single( c => c.curveId == curveId );
    ShotDistanceInfo previous = null;
    ShotDistanceInfo current = null;

    // The loop stops with current at the first sample whose power is at least the query and
    // previous at the sample before it. If no sample is large enough, both end up as the last
    // sample.
    foreach ( var info in curveInfo.shotDistanceInfoList ) {
      current = info;
      if ( shotPower <= info.shotPower ) {
        break;
      }
      previous = current;
    }

    // フォールバック
    if ( previous == null ) 
    {
        previous = new ShotDistanceInfo(0);
        previous.distance = Vector3.zero;
    }
    if ( previous == current ) {
      // Past the last sample, the distance scales with power: a last sample of power 100 at
      // (0,0,200) and a query of 120 give (0,0,240).
      return current.distance * shotPower / current.shotPower;
    }
    // A first sample of power 50 at (0,0,100) and a query of 25 interpolate from the zero
    // fallback: t = 0.5, giving (0,0,50). Vector3.Lerp clamps t to 0..1.
    float t = ( shotPower - previous.shotPower ) / ( current.shotPower - previous.shotPower );
    return Vector3.Lerp( previous.distance , current.distance , t );
  }

  /// <summary>
  /// ターゲットのいるところに飛ばすのに必要なショットパワーを計算で出す
  /// </summary>
  /// <param name="curveId">カーブID</param>
  /// <param name="distance">飛んでから落ちるまでの距離</param>
  /// <returns>ターゲット位置にボールを飛ばすのに必要なショットパワー</returns>
  public float GetPower( int curveId , float distance ) {
    return InterpolatePower( curveId , distance );
  }

  /// <summary>
  /// ショットパワーを補完で出す
  /// </summary> 
  /// <param name="curveId">カーブID</param> 
  /// <param name="distance">飛んでから落ちるまでの距離</param> 
  /// <returns>ターゲット位置にボールを飛ばすのに必要なショットパワー</returns>
  private float InterpolatePower( int curveId , float distance ) {
    // Squared lengths are compared so the loop needs no square roots; the length covers all three
    // vector components.
    float sqr = distance * distance;
    var curveInfo = curveList.Single( c => c.curveId == curveId );
    ShotDistanceInfo previous = null;
    ShotDistanceInfo current = null;

    foreach ( var info in curveInfo.shotDistanceInfoList ) {
      current = info;
      if ( sqr <= info.distance.sqrMagnitude ) {
        break;
      }
      previous = current;
    }

    // フォールバック
    if ( previous == null )
    {
        previous = new ShotDistanceInfo(0);
        previous.distance = Vector3.zero;
    }
      
    if ( previous == current ) {
      // Past the last sample, power scales with distance: power 100 at length 200 and a request of
      // 250 give 125.
      return current.shotPower * distance / current.distance.magnitude;
    }
    float c0 = previous.distance.magnitude;
    float c1 = current.distance.magnitude;
    // Previous length 100 at power 40 and current length 200 at power 80, with a distance of 150,
    // give t = 0.5 and power 60; Mathf.Lerp clamps t to 0..1.
    float t = ( distance - c0 ) / ( c1 - c0 );
    return Mathf.Lerp( previous.shotPower , current.shotPower , t );
  }
}

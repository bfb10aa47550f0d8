using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// クラブ別飛距離情報の管理
/// </summary>
public class ShotDistanceInfoManager
{
    private static ShotDistanceInfoManager instance;

    public static ShotDistanceInfoManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new ShotDistanceInfoManager();
            }
            return instance;
        }
    }

    const string resourcePath = "ShotDistanceInfo/";

    private Dictionary<GolfClubEnum, ShotDistanceClubInfo> clubInfos = new Dictionary<GolfClubEnum, ShotDistanceClubInfo>();

    /// <summary>
    /// 読み込んだ飛距離情報を捨てて、全クラブ分を読み込み直す
    /// </summary>
    public void UpdateShotDistanceInfo(System.Action onComplete = null)
    {
        clubInfos.Clear();
        foreach (GolfClubEnum club in System.Enum.GetValues(typeof(GolfClubEnum)))
        {
            GetInfoByClub(club);
        }
        if (onComplete != null)
        {
            onComplete();
        }
    }

    /// <summary>
    /// クラブ別飛距離情報取得（なければ null）
    /// </summary>
    public ShotDistanceClubInfo GetInfoByClub(GolfClubEnum club)
    {
        ShotDistanceClubInfo info;
        if (!clubInfos.TryGetValue(club, out info))
        {
            info = Resources.Load(resourcePath + club.ToString()) as ShotDistanceClubInfo;
            clubInfos[club] = info;
        }
        return info;
    }
}

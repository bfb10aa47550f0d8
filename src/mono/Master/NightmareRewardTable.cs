/*
 * Maps score ranges per nightmare stage to a reward name, resolved through RewardTable. The static
 * helpers filter the loaded rows by stage and then by stroke count. GetNightmareRewardLogs fetches
 * the reward codes already earned from the server and hands them to a callback.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using Solleren.Eagle.Network;

[System.Serializable]
public class NIGHTMARE_REWARD_DATA : DATA
{
	public int stageCode;
	public int strokeLower;
	public int strokeUpper;
	public string reward;
	
	/// <summary>
	/// 報酬情報を取得
	/// </summary>
	public REWARD_DATA GetReward()
	{
		return MasterDataManager.Instance.Get<RewardTable>().Get( reward );
	}
	
	/// <summary>
	/// 初回報酬判定
	/// </summary>
	public bool IsInitialReward()
	{
		// A row whose range starts at 0 counts as the initial reward.
		return strokeLower == 0;
	}
	
	public string Stroke()
	{
		// Formats the range as "lower-upper", for example strokeLower 0 and strokeUpper 10 give
		// "0-10".
		return strokeLower + "-" + strokeUpper;
	}
}

public class NightmareRewardTable : TableBase<NightmareRewardTable, NIGHTMARE_REWARD_DATA>
{
	protected override void AddData( FieldReader reader )
	{
		NIGHTMARE_REWARD_DATA data = new NIGHTMARE_REWARD_DATA();
		data.code		   = reader.Read_int( "code" );
		data.stageCode 	   = reader.Read_int( "master_nightmare_stage_code" );
		data.strokeLower   = reader.Read_int( "stroke_lower" );
		data.strokeUpper   = reader.Read_int( "stroke_upper" );
		data.reward		   = reader.Get( "master_reward_name" );
		Add( data );
	}
	
	//指定したIDのデータを返す
	public static List<NIGHTMARE_REWARD_DATA> GetStageRewardDataList( int stageCode )
	{
		// Scans every row and keeps those for the stage in list order. An unknown stage gives an
		// empty list.
		return MasterDataManager.Instance.Get<NightmareRewardTable>().list.Values.Where(( r ) => r.stageCode == stageCode ).ToList();
	}
	
	/// <summary>
	/// 指定ステージの獲得スコアに対応した報酬の一覧を取得
	/// </summary>
	public static List<NIGHTMARE_REWARD_DATA> GetStageRewardDataList( int stageCode, int strokeCount )
	{
		// Both bounds are inclusive. For ranges 0-10 and 11-20, a count of 10 matches only the
		// first and a count of 11 only the second.
		return GetStageRewardDataList( stageCode ).Where(( r ) => r.strokeLower <= strokeCount && r.strokeUpper >= strokeCount ).ToList();
	}
	
	/// <summary>
	/// 報酬コードから報酬情報を取得
	/// </summary>
	public static NIGHTMARE_REWARD_DATA GetRewardData( int rewardCode )
	{
		return MasterDataManager.Instance.Get<NightmareRewardTable>().Get( rewardCode );
	}
	
	/// <summary>
	/// 指定ステージの獲得スコアに対応した報酬を取得（なければnull）
	/// </summary>
	public static NIGHTMARE_REWARD_DATA GetStageRewardData( int stageCode, int strokeCount )
	{
		// Same inclusive match as the list overload, but it returns only the first matching row,
		// or null when none matches.
		return GetStageRewardDataList( stageCode ).Where(( r ) => r.strokeLower <= strokeCount && r.strokeUpper >= strokeCount ).FirstOrDefault();
	}
	
	/// <summary>
	/// 報酬獲得履歴を取得する
	/// </summary>
	public static void GetNightmareRewardLogs( System.Action<List<int>> onFinished )
	{
		WebAPIManager managerInstance = WebAPIManager.GetInstance();
		WebAPI webAPI = managerInstance.WebAPI;
		webAPI.StartTask( webAPI.Interface.GetNightmareRewardLogsAsync( managerInstance.CharacterInfo.Id ).OnComplete( ( t ) =>
		{
			// Server reward codes are cast one by one to int before the callback gets them.
			List<int> rewardCodes = t.Result.RewardCodes.ConvertAll((x)=>((int)x));
			if( t.IsCompleted && onFinished != null ) onFinished( rewardCodes );
		} ),
		delegate()
		{
			// The second delegate re-runs the whole request with the same callback.
			GetNightmareRewardLogs( onFinished );
		},
		true );
	}
}

/*
 * Loads nightmare stage rows (name and stroke limit) and wraps two server calls. One fetches a
 * stage's last play record, and one gives up the current stage session. Both pass results to a
 * callback only when the task reports completion, and both supply a retry delegate that calls the
 * same method again with the same arguments.
 */
using UnityEngine;
using Solleren.Eagle.Network;

[System.Serializable]
public class NIGHTMARE_STAGE_DATA : DATA
{
	public string name;
	public int stroke_limit;
}

public class NightmareStageTable : TableBase<NightmareStageTable, NIGHTMARE_STAGE_DATA>
{
	protected override void AddData( FieldReader reader )
	{
		NIGHTMARE_STAGE_DATA data = new NIGHTMARE_STAGE_DATA();
		data.code		   	= reader.Read_int( "code" );
		data.name				= reader.Get( "name" );
		data.stroke_limit		= reader.Read_int( "stroke_limit" );
		Add( data );
	}
	
	public static NIGHTMARE_STAGE_DATA GetStageData( int stageCode )
	{
		// A direct lookup by stage code in the loaded table.
		return MasterDataManager.Instance.Get<NightmareStageTable>().Get( stageCode );
	}
	
	/// <summary>
	/// 指定ステージの前回プレイ記録を取得
	/// </summary>
	public static void GetNightmareStageRecord( int stageCode, System.Action<NightmareStageRecordInfo> onFinished )
	{
		WebAPIManager managerInstance = WebAPIManager.GetInstance();
		WebAPI webAPI = managerInstance.WebAPI;
		webAPI.StartTask( webAPI.Interface.GetNightmareStageRecordAsync( managerInstance.CharacterInfo.Id, stageCode ).OnComplete( ( t ) =>
		{
			// The callback gets the record only when the task is completed and a callback was
			// given. Otherwise it is not called.
			if( t.IsCompleted && onFinished != null ) onFinished( t.Result.StageRecord );
		} ),
		delegate()
		{
			// The retry delegate re-issues the request for the same stage with the same callback.
			GetNightmareStageRecord( stageCode, onFinished );
		},
		true );
	}
	
	/// <summary>
	/// ステージのプレイ情報をクリアする
	/// </summary>
	public static void GiveupNightmareStage( System.Action onGiveup )
	{
		WebAPIManager managerInstance = WebAPIManager.GetInstance();
		WebAPI webAPI = managerInstance.WebAPI;
		// The session key is read once before the request. A retry through the delegate below
		// reads it again.
		string sessionKey = NightmareResumeData.GetSessionKey();
		webAPI.StartTask( webAPI.Interface.GiveupNightmareStageAsync( managerInstance.CharacterInfo.Id, sessionKey ).OnComplete( ( t ) =>
		{
			if( t.IsCompleted )
			{
				// The user info returned by the server replaces the cached copy before onGiveup
				// runs, so the callback sees the updated values.
				WebAPIManager.GetInstance().UserInfo = t.Result.UserInfo;
				if( onGiveup != null ) onGiveup.Invoke();
			}
		} ),
		delegate()
		{
			GiveupNightmareStage( onGiveup );
		},
		true );
	}
}

/*
 * Loads nightmare event rows with their schedule and banner strings. It also finds the current
 * event as the first row whose IsVisible is true, in All() order.
 */
using UnityEngine;
using System.Linq;
using Solleren.Eagle.Network;

[System.Serializable]
public class NIGHTMARE_EVENT_DATA : EVENT_DATA
{
}

public class NightmareEventTable : TableBase<NightmareEventTable, NIGHTMARE_EVENT_DATA>
{
	/// <summary>
	/// 現在開催中のイベントデータ
	/// </summary>
	public static NIGHTMARE_EVENT_DATA CurrentEvent
	{
		// Each read scans the whole table again and yields null when no event is visible.
		get { return MasterDataManager.Instance.Get<NightmareEventTable>().All().Where( ( e ) => e.IsVisible ).FirstOrDefault(); }
	}
	
	/// <summary>
	/// 現在開催中のイベントが存在するか
	/// </summary>
	public static bool IsEventExists
	{
		// CurrentEvent is evaluated twice here, each time as a fresh scan. The visibility check
		// repeats the filter that the first scan applied.
		get { return CurrentEvent != null && CurrentEvent.IsVisible; }
	}
	
	protected override void AddData( FieldReader reader )
	{
		NIGHTMARE_EVENT_DATA data = new NIGHTMARE_EVENT_DATA();
		data.code			    = reader.Read_int( "code" );
		data.name				= reader.Get( "name" );
		data.event_announce_at	= reader.Get( "event_announce_at" ); 
		data.event_start_at		= reader.Get( "event_start_at" );
		data.event_end_at		= reader.Get( "event_end_at" );
		data.event_expire_at	= reader.Get( "event_expire_at" );
		data.event_announce_banner	= reader.Get( "event_announce_banner" );
		data.event_start_banner 	= reader.Get( "event_start_banner" );
		data.event_end_banner   	= reader.Get( "event_end_banner" );
		Add( data );
	}
}

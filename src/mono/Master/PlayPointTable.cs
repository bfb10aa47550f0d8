/*
 * Loads play-point definitions and looks them up by string key. PlayPointByKey fills the name
 * template with the caller's arguments and wraps the result in a PlayPoint.
 */
using UnityEngine;

[System.Serializable]
public class PLAY_POINT_DATA : DATA
{
	public int play_point_type;
	public string key;
	public string name; // can contain bracket placeholders ("string{0}")
	public int play_points;
	public string icon_name;
	
	public PlayPointType PlayPointType
	{
		// The cast is unchecked, so any stored integer converts, even one with no named
		// PlayPointType value.
		get { return ( PlayPointType )play_point_type; }
	}
}

public class PlayPointTable : TableBase<PlayPointTable, PLAY_POINT_DATA>
{
	protected override void AddData( FieldReader reader )
	{
		PLAY_POINT_DATA data = new PLAY_POINT_DATA();
        data.code				= reader.Read_int( "code" );
		data.key				= reader.Get( "key" );
		data.name				= reader.Get( "name" );
		data.play_point_type	= reader.Read_int( "play_point_type" );
		data.play_points		= reader.Read_int( "play_points" );
		data.icon_name			= reader.Get( "icon_name" );
       	Add( data );
	}
	
	public PLAY_POINT_DATA FindByKey( string key )
	{
		// A linear scan that returns the first row with that key in list order.
		foreach( PLAY_POINT_DATA data in list.Values )
		{
			if( data.key == key ) return data;
		}
		
		// An unknown key logs an error and yields null, which PlayPointByKey passes on.
		Debug.LogError( "[PLAY POINTS] Could not find play point definition with key " + key );
		return null;
	}
	
	public PlayPoint PlayPointByKey( string key, params object[] args )
	{
		PLAY_POINT_DATA data = FindByKey( key );
		if( data == null ) return null;
		// The name acts as a format string. With name "Won {0} holes" and args 3, the text is "Won
		// 3 holes". A placeholder index beyond the given args throws FormatException.
		return new PlayPoint( data.PlayPointType, string.Format( data.name, args ), data.play_points, data.icon_name );
	}
}

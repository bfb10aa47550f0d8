/*
 * Loads NPC speech-window rows from master data, each with up to five optional type/value
 * component slots, and picks random tip windows. AddData copies each column straight into
 * NPC_WINDOW_DATA. GetComponentList turns the filled slots into a list in slot order.
 * GetRandomTipsId draws from the codes in the 10000–10999 range and caches them on first use.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class NPC_WINDOW_DATA : DATA
{
	/// <summary>
	/// NPC画像のアトラス名
	/// </summary>
    public string atlasName;
	
	/// <summary>
	/// 吹き出しの位置
	/// </summary>
    public string positionType;
	
	/// <summary>
	/// 吹き出しの高さ
	/// </summary>
    public int windowHeight;
	
	/// <summary>
	/// NPC画像の種別
	/// </summary>
    public string npcImageType;
	
	/// <summary>
	/// メインキャラクター画像のグレーアウト
	/// </summary>
    public bool grayOut;
	
	/// <summary>
	/// 吹き出しに表示するUI（最大5つ）
	/// </summary>
    public string componentType1;
    /// <summary>
    /// Each componentValueN belongs to the componentTypeN with the same number. A slot counts only
    /// when its type is non-empty.
    /// </summary>
    public string componentValue1;
    public string componentType2;
    public string componentValue2;
    public string componentType3;
    public string componentValue3;
    public string componentType4;
    public string componentValue4;
    public string componentType5;
    public string componentValue5;
	
	/// <summary>
	/// Walks slots 1 to 5 in order and skips any slot whose type is null or empty. If slots 1 and 3
	/// are filled, the result has two entries: slot 1, then slot 3.
	/// </summary>
	public List<WindowConponent> GetComponentList()
	{
		List<WindowConponent> components = new List<WindowConponent>();
		
		AddComponent( ref components, this.componentType1, this.componentValue1 );
		AddComponent( ref components, this.componentType2, this.componentValue2 );
		AddComponent( ref components, this.componentType3, this.componentValue3 );
		AddComponent( ref components, this.componentType4, this.componentValue4 );
		AddComponent( ref components, this.componentType5, this.componentValue5 );
		
		return components;
	}
	
	private void AddComponent( ref List<WindowConponent> components, string type, string value )
	{
		// An empty type drops the whole slot, even when its value is set. A null or empty value
		// with a non-empty type is still added.
		if( string.IsNullOrEmpty( type ) ) return;
		components.Add( new WindowConponent( type, value ) );
	}
	
	/// <summary>
	/// Pairs one slot's type string with its value string, both as read from the table.
	/// </summary>
	public class WindowConponent
	{
		public string type;
		public string value;
		
		public WindowConponent( string type, string value )
		{
			this.type 	= type;
			this.value 	= value;
		}
	}
}

public class NPCWindowTable : TableBase<NPCWindowTable, NPC_WINDOW_DATA>
{
	/// <summary>
	/// おすすめ情報表示の開始区切り
	/// </summary>
	private const int npcWindowTipsBegin = 10000;
	
	/// <summary>
	/// おすすめ情報表示の終了区切り
	/// </summary>
	private const int npcWindowTipsEnd = 10999;
	
    /// <summary>
    /// Every column is read by name. Missing component columns are stored as whatever reader.Get
    /// returns.
    /// </summary>
    protected override void AddData( FieldReader reader )
    {
        NPC_WINDOW_DATA data = new NPC_WINDOW_DATA( );
        data.code 				= reader.Read_int( "code" );
        data.atlasName 			= reader.Get( "atlas_name" );
		data.positionType 		= reader.Get( "position_type" );
		data.windowHeight 		= reader.Read_int( "window_height" );
		data.grayOut 			= reader.Read_bool( "gray_out" );
		data.npcImageType 		= reader.Get( "npc_image_type" );
		data.componentType1		= reader.Get( "component_type_1" );
		data.componentValue1	= reader.Get( "component_value_1" );
		data.componentType2		= reader.Get( "component_type_2" );
		data.componentValue2	= reader.Get( "component_value_2" );
		data.componentType3		= reader.Get( "component_type_3" );
		data.componentValue3	= reader.Get( "component_value_3" );
		data.componentType4		= reader.Get( "component_type_4" );
		data.componentValue4	= reader.Get( "component_value_4" );
		data.componentType5		= reader.Get( "component_type_5" );
		data.componentValue5	= reader.Get( "component_value_5" );
		
        Add( data );
    }
	
	/// <summary>
	/// おすすめ情報を表示するIDを取得する
	/// 代入されている数値は区切りとして利用しているので、ランダムが欲しい場合は使ってはいけない
	/// </summary>
	private int[] tipsIdList;
	/// <summary>
	/// excludeId defaults to 0, which lies outside the tip range, so by default no code is skipped.
	/// </summary>
	public int GetRandomTipsId( int excludeId = 0 )
	{
		// The tip codes are gathered once, on the first call, and reused afterwards. Rows added to
		// the table later are not picked up.
		if( tipsIdList == null )
		{
			tipsIdList = All()
						.Where( ( data ) => ( data.code >= npcWindowTipsBegin && data.code <= npcWindowTipsEnd ) )
						.Select( ( data ) => ( data.code ) ).ToArray();
		}
		
		// With no code between 10000 and 10999, the method returns -1 rather than throwing from
		// Range.
		if( tipsIdList.Length == 0 ) return -1;
		
		// The integer overload of Random.Range excludes its upper bound, so the index runs from 0
		// to Length-1.
		int rand = UnityEngine.Random.Range(0, tipsIdList.Length);
		if( tipsIdList[rand] == excludeId )
		{
			// A hit on the excluded code moves one step forward and wraps around. With codes
			// {10000, 10001, 10002}, a draw of index 2 and excludeId 10002 gives (2+1)%3 = 0,
			// which returns 10000. With a single tip, the excluded code is returned anyway.
			rand = ( rand + 1 ) % tipsIdList.Length;
		}

		return tipsIdList[rand];
	}
}

/*
 * Maps a parameter group and a value to an effect string. Rows get sequential codes as they load,
 * and GetData picks the last row in the group whose threshold is at or below the value.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
using System.Collections.Generic;

[System.Serializable]
public class PLAYER_PARAMETER_EFFECT_DATA : DATA
{
	public PlayerParameterEffectGroup group;
	public int param;
	public string effect;
}

public class PlayerParameterEffectTable : TableBase<PlayerParameterEffectTable, PLAYER_PARAMETER_EFFECT_DATA>
{
	int code = 0;
	
	protected override void AddData( FieldReader reader )
	{
		PLAYER_PARAMETER_EFFECT_DATA data = new PLAYER_PARAMETER_EFFECT_DATA();
		// Codes come from load order, starting at 1 on this instance, not from a column.
		data.code	   	= code += 1;
		data.group		= (PlayerParameterEffectGroup)reader.Read_int( "group" );
		data.param		= reader.Read_int( "param" );
		data.effect		= reader.Get( "effect" );
		Add( data );
	}
	
	public static PLAYER_PARAMETER_EFFECT_DATA GetData( PlayerParameterEffectGroup group, int param )
	{
		IList<PLAYER_PARAMETER_EFFECT_DATA> datas = MasterDataManager.Instance.Get< PlayerParameterEffectTable >().list.Values;
		// Matching keeps list order. If a group's rows are loaded with params 0, 50 and 100, a
		// value of 70 returns the row with 50. A value below every threshold returns null.
		return datas.Where( ( d ) => d.group == group ).LastOrDefault( ( d ) => d.param <= param );
	}
}

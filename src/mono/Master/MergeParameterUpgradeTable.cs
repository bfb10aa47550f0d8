/*
 * Builds one upgrade entry per rarity. The row's rarity becomes the entry's code, and integer
 * columns named "1", "2" and so on are read in order into the parameter list.
 */
using UnityEngine;
using System.Collections.Generic;

public class MergeParameterUpgradeTable : TableBase<MergeParameterUpgradeTable, MERGE_PARAMETER_UPGRADE_DATA>
{
	protected override void AddData( FieldReader reader )
	{
		MERGE_PARAMETER_UPGRADE_DATA data = new MERGE_PARAMETER_UPGRADE_DATA();
		// 覚醒上限
		int rarity = reader.Read_int( "rarity" );
		data.code	  = rarity;
		data.parameter 	  = new List<int>();
		
		// The loop is bounded by ITEM_DATA.RarityToLevelcap for this rarity. A value of 3 reads
		// columns "1" to "3", so parameter[0] holds column "1".
		for( int i = 1; i <= ITEM_DATA.RarityToLevelcap[ rarity ]; ++i )
		{
			int param 	= reader.Read_int( i.ToString() );
			data.parameter.Add( param );
		}
		Add( data );
	}
}

/*
 * Loads enchant rows keyed by code. Each row holds rarity, material type, base minimum and maximum
 * values and a ratio, all read as integers.
 */
using UnityEngine;

[System.Serializable]
public class PARAMETER_ENCHANT_DATA : DATA
{
	public int rarity;				//レアリティ
	public int enchant_material_type;			//付与素材タイプ
	public int param_min_base;		//盛り付け幅
	public int param_max_base;		//上限
	public int ratio;				//確率
}
public class ParameterEnchantTable : TableBase<ParameterEnchantTable, PARAMETER_ENCHANT_DATA>
{
	protected override void AddData( FieldReader reader )
	{
		PARAMETER_ENCHANT_DATA data = new PARAMETER_ENCHANT_DATA();
		data.code	  		 = reader.Read_int( "code" );
		data.rarity 		 = reader.Read_int( "rarity" );
		// The row's material type is read from the "enchant_material_type" column.
		data.enchant_material_type 	 = reader.Read_int( "enchant_material_type" );
		data.param_min_base  = reader.Read_int( "param_min_base" );
		data.param_max_base  = reader.Read_int( "param_max_base" );
		data.ratio 			 = reader.Read_int( "ratio" );
		Add( data );
	}
}

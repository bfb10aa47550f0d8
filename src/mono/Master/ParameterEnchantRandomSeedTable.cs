/*
 * Loads enchant seed rows keyed by code. Each row holds a rarity, an attach point, the resulting
 * parameter value and a ratio as integers, plus one float adjustment.
 */
using UnityEngine;

[System.Serializable]
public class PARAMETER_ENCHANT_RANDOM_SEED_DATA : DATA
{
	public int rarity;				//レアリティ
	public int attach_point;		//付与属性
	public int enchant_param;		//付与後の能力値
	public int ratio;				//確率
	/// <summary>
	/// Read with Read_float, unlike the integer columns above it.
	/// </summary>
	public float param_adjust_ratio;
}
public class ParameterEnchantRandomSeedTable : TableBase<ParameterEnchantRandomSeedTable, PARAMETER_ENCHANT_RANDOM_SEED_DATA>
{
	protected override void AddData( FieldReader reader )
	{
		PARAMETER_ENCHANT_RANDOM_SEED_DATA data = new PARAMETER_ENCHANT_RANDOM_SEED_DATA();
		data.code	  			 = reader.Read_int( "code" );
		data.rarity 			 = reader.Read_int( "rarity" );
		data.attach_point 	 	 = reader.Read_int( "attach_point" );
		data.enchant_param    	 = reader.Read_int( "enchant_param" );
		data.ratio 			 	 = reader.Read_int( "ratio" );
		data.param_adjust_ratio  = reader.Read_float( "param_adjust_ratio" );
		Add( data );
	}
}

/*
 * Per-rarity merge constants; MergeConstantTable stores the rarity as the code. Ratios are held as
 * integer thousandths. The float properties multiply them by 0.001, while GainBaseParam divides by
 * 1000 in integer arithmetic. Base and material costs come in five ten-level buckets, selected by
 * level.
 */
using System;

[System.Serializable]
public class MERGE_CONSTANT_DATA : DATA
{
	public int exp_base;
	public int exp_base_special_item;
	public int exp_base_sell_item;
	public int exp_inheritance_ratio;

    public int exp_bonus_ratio;
    public int base_param_gain_ratio;
	public int base_cost_ratio;
	public int material_cost_ratio;

	public int base_cost_level_1to10;
	public int base_cost_level_11to20;
	public int base_cost_level_21to30;
	public int base_cost_level_31to40;
	public int base_cost_level_41to50;

	public int material_cost_level_1to10;
	public int material_cost_level_11to20;
	public int material_cost_level_21to30;
	public int material_cost_level_31to40;
	public int material_cost_level_41to50;
	
	public float ExpInheritanceRatio
	{
		// Example: a stored 750 gives 0.75.
		get { return exp_inheritance_ratio * 0.001f; }
	}

    public float ExpBonusRatio
    {
        get { return exp_bonus_ratio * 0.001f; }
    }

	public float BaseCostRatio
	{
		get { return base_cost_ratio * 0.001f; }
	}
	
	public float MaterialCostRatio
	{
		get { return material_cost_ratio * 0.001f; }
	}
	
	public int GainBaseParam(int baseParam)
	{
		// Integer arithmetic truncates. Base 33 at ratio 150 gives 4950 / 1000 = 4. The product is
		// computed in int before the division.
		return baseParam * base_param_gain_ratio / 1000;
	}
	
	public int GetBaseCost(int level)
	{
		int[] costs = new []{
			base_cost_level_1to10,
			base_cost_level_11to20,
			base_cost_level_21to30,
			base_cost_level_31to40,
			base_cost_level_41to50,
		};
		// Levels 1–10 give 0, 11–20 give 1, and so on up to 41–50, which give 4. Level 51 and
		// above return 0. Because integer division truncates toward zero, level 0 still lands in
		// bucket 0, while level -9 gives -1 and returns 0.
		int i = (level - 1) / 10;
		if( i < 0 || costs.Length <= i )
			return 0;
		return costs[i];
	}
	
	public int GetMaterialCost(int level)
	{
		int[] costs = new []{
			material_cost_level_1to10,
			material_cost_level_11to20,
			material_cost_level_21to30,
			material_cost_level_31to40,
			material_cost_level_41to50,
		};
		// This uses the same ten-level buckets and bounds as GetBaseCost.
		int i = (level - 1) / 10;
		if( i < 0 || costs.Length <= i )
			return 0;
		return costs[i];
	}
}

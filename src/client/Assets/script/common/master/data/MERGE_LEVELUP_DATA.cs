/*
 * Per-rarity list of experience values, one per level up to the rarity's cap, filled by
 * MergeLevelupTable.
 */
using System;
using System.Collections.Generic;

[System.Serializable]
public class MERGE_LEVELUP_DATA : DATA
{
	public List<int> experience;
}

/*
 * Player level row holding required experience, stamina, equipment points and slot counts per body
 * part.
 */
using System;
using System.Collections.Generic;

[System.Serializable]
public class LEVEL_DATA : DATA
{
	public int level;
	public int experience;
	public int max_stamina;
	public int equipment_points;
	public int head_subslot_count;
	public int upper_body_subslot_count;
	public int lower_body_subslot_count;
	public int hands_subslot_count;
	public int feet_subslot_count;
	public int club_subslot_count;
	public int accessory_mainslot_count;
	public int accessory_subslot_count;

	/// <summary>
	/// Always eight entries in this order: head, upper body, lower body, hands, feet, club,
	/// accessory main, accessory sub. Anything indexing the list relies on these positions.
	/// </summary>
	public List<int> GetSlotCounts()
	{
		return new List<int>{
			head_subslot_count,
			upper_body_subslot_count,
			lower_body_subslot_count,
			hands_subslot_count,
			feet_subslot_count,
			club_subslot_count,
			accessory_mainslot_count,
			accessory_subslot_count,
		};
	}
	
	/// <summary>
	/// The accessory main-slot count is left out of the sum, so a level with only accessory main
	/// slots returns false.
	/// </summary>
	public bool HasSubSlot()
	{
		int slotCount =
					head_subslot_count +
					upper_body_subslot_count +
					lower_body_subslot_count +
					hands_subslot_count +
					feet_subslot_count +
					club_subslot_count +
					accessory_subslot_count
					;
		return slotCount > 0;
	}
}

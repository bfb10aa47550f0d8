/*
 * Holds six integer fields, each starting at zero, alongside the inherited code.
 */
using System;

[Serializable]
public class PLAYER_PARAMETER_PLAY_POINT_DATA : DATA
{
	public int magnification	=0;
	public int mp_recover		=0;
	public int shot_distance	=0;
	public int curve_type		=0;
	public int spin_count		=0;
	public int ground_param		=0;
}

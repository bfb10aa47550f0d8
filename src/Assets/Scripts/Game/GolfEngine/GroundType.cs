/// <summary>
/// Parses ground type names and sorts ground types into the groups the engine tests: fairway-like,
/// bunker, out of bounds, penalty, bounce and waterfall. Bunker_OB belongs to both the bunker group
/// and the out-of-bounds group.
/// </summary>
public static class GroundTypeHelper
{
	/// <summary>
	/// Accepts only an exact member name and throws for anything else.
	/// </summary>
	public static GroundType GetByName(string name)
	{
		if (System.Enum.IsDefined(typeof(GroundType), name))
		{
			return (GroundType)System.Enum.Parse(typeof(GroundType), name);
		}
		throw new System.Exception("GroundType [" + name + "] not found");
	}

	public static bool IsFairwayGround(this GroundType type)
	{
		return type == GroundType.Tee ||
				type == GroundType.Fairway ||
				type == GroundType.Green ||
		        type == GroundType.Collar;
	}
	
	public static bool IsBunkerGround(this GroundType type)
	{
		return type == GroundType.Bunker ||
				type == GroundType.WaterBunker ||
		        type == GroundType.Bunker_OB;
	}
	
	public static bool IsWaterBunkerGround(GroundType type)
	{
		return type == GroundType.WaterBunker;
	}
	
	public static bool IsOutObBoundGround(GroundType type)
	{
		return type == GroundType.OutOfBound ||
				type == GroundType.Stone_OB ||
				type == GroundType.Wood_OB ||
				type == GroundType.Iron_OB ||
		        type == GroundType.Bunker_OB;
	}

	/// <summary>
	/// A water hazard is a penalty but is not out of bounds.
	/// </summary>
	public static bool IsPenaltyGround(GroundType type)
	{
		return IsOutObBoundGround(type) || type == GroundType.WaterHazard;
	}

	public static bool IsBounceGround(GroundType type)
	{
		return type == GroundType.Bounce;
	}

	public static bool IsWaterfallGround(GroundType type)
	{
		return type == GroundType.Waterfall;
	}
}

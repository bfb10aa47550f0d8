/// <summary>
/// Per-ground shot tuning: the nice-shot range and the ranges from which shot power and torque
/// ratios are drawn, with one constructor taking values and another copying an existing instance
/// field by field.
/// </summary>
public class GolfCourseGroundParam 
{
	public float niceShotRange;
	public float shotPowerRatioMin;
	public float shotPowerRatioMax;
	public float shotTorqueRatioMin;
	public float shotTorqueRatioMax;
	
	
	public GolfCourseGroundParam(float  niceShotRange, float shotPowerRatioMin, 
	                             float shotPowerRatioMax, float shotTorqueRatioMin, 
	                             float shotTorqueRatioMax)
	{
		this.niceShotRange = niceShotRange;
		this.shotPowerRatioMin = shotPowerRatioMin;
		this.shotPowerRatioMax = shotPowerRatioMax;
		this.shotTorqueRatioMin = shotTorqueRatioMin;
		this.shotTorqueRatioMax = shotTorqueRatioMax;
	}
	
	/// <summary>
	/// CalculateGroundParam adjusts a copy made here, which leaves the course's shared entries
	/// unchanged.
	/// </summary>
	public GolfCourseGroundParam(GolfCourseGroundParam param)
	{
		niceShotRange = param.niceShotRange;
		shotPowerRatioMin = param.shotPowerRatioMin;
		shotPowerRatioMax = param.shotPowerRatioMax;
		shotTorqueRatioMin = param.shotTorqueRatioMin;
		shotTorqueRatioMax = param.shotTorqueRatioMax;
	}
}

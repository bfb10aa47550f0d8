/*
 * Holds one club's tuning values as set on a component, and works out which club it is from the
 * name of its GameObject. GolfClub reads these fields and does its own scaling of power and spin.
 */
using UnityEngine;

public class GolfClubParam : MonoBehaviour
{
	public ShotDistanceClubInfo shotDistanceClubInfo;
	public float power;
	public float loft;
	public float spin;
	public float niceShotRange;
	public float niceShotRangeOnBunker;
	public float powerReflectionRatio;
	public float highCurveReflectionRatio;
	public float lowCurveReflectionRatio;
	public float sideCurveReflectionRatio;

	/// <summary>
	/// The name must match one of the fixed codes exactly. Any other name throws, so a renamed
	/// object fails at the moment its club is built.
	/// </summary>
	public GolfClubEnum GetClubEnum()
	{
		switch (this.name) 
		{
			case "W1":
				return GolfClubEnum.Wood1;
			case "W2":
				return GolfClubEnum.Wood2;
			case "W3":
				return GolfClubEnum.Wood3;
			case "I2":
				return GolfClubEnum.Iron2;
			case "I3":
				return GolfClubEnum.Iron3;
			case "I4":
				return GolfClubEnum.Iron4;
			case "I5":
				return GolfClubEnum.Iron5;
			case "I6":
				return GolfClubEnum.Iron6;
			case "I7":
				return GolfClubEnum.Iron7;
			case "I8":
				return GolfClubEnum.Iron8;
			case "I9":
				return GolfClubEnum.Iron9;
			case "PW":
				return GolfClubEnum.PitchingWedge;
			case "SW":
				return GolfClubEnum.SandWedge;
			case "PT":
				return GolfClubEnum.Putter;
			default:
				throw new System.Exception("Unexpected golf club name");
		}
	}
}

/*
 * Holds a wind speed and direction angle set in the Inspector, readable and writable as Velocity
 * and Angle.
 */
using UnityEngine;

public class WindParameter : MonoBehaviour {

	[SerializeField]
	private float speed;

	[SerializeField]
	private float angle;

	public float Angle
	{
		get { return this.angle; }
		set { this.angle = value; }

	}

	public float Velocity
	{
		get { return this.speed; }
		set { this.speed = value; }
	}

}

using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Ball track of a shot: the points the ball passed, each with its time from the shot.
/// </summary>
public class RecordedShot
{
	public struct TrackPoint
	{
		public float time;
		public Vector3 point;

		public TrackPoint(float time, Vector3 point)
		{
			this.time = time;
			this.point = point;
		}
	}

	public RecordedShot() { PointList = new List<TrackPoint>(); }

	/// <summary>
	/// Gets the recorded points in time order.
	/// </summary>
	public List<TrackPoint> PointList { get; private set; }

	/// <summary>
	/// Gets or sets the time from the shot to the first landing.
	/// </summary>
	public float TimeToLanding { get; set; }

	public void AddPoint(float time, Vector3 point)
	{
		AddPoint(new TrackPoint(time, point));
	}

	public void AddPoint(TrackPoint point)
	{
		PointList.Add(point);
	}

	public TrackPoint GetFirst()
	{
		return PointList[0];
	}

	public TrackPoint GetLast()
	{
		return PointList[PointList.Count - 1];
	}
}

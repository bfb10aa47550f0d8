using UnityEngine;

public class RAMDisplay : MonoBehaviour
{
	/// <summary>
	/// Static, so it is shared by all instances and not shown in the inspector.
	/// </summary>
	public static float updateInterval = 0.5F;
	float timeLeft; // Left time for current interval
	[SerializeField]
	private UILabel RAMLabel;

	/// <summary>
	/// Start this instance.
	/// </summary>
	public void Start()
	{
		if( !RAMLabel )
		{
			RAMLabel = this.gameObject.GetComponent<UILabel>();
			if( !RAMLabel )
			{
				Eagle.Debug.Logger.Write("UILabel object not found!");
			}
		}
		
		timeLeft = updateInterval;
	}

	/// <summary>
	/// Update this instance.
	/// </summary>
	public void Update()
	{
		// The label refreshes once per interval, not every frame.
		timeLeft -= Time.deltaTime;
		
		// Interval ended - update GUI text and start new interval
		if( timeLeft <= 0.0 )
		{
			// Bytes to megabytes.
			RAMLabel.text = string.Format("RAM : {0:F2} MB", Profiler.usedHeapSize / 1024f / 1024f);
			timeLeft = updateInterval;
		}
	}
}
